using System;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// 
    /// </summary>
    public class CSVImportTemplateSettingIOModel
    {
        #region Properties

        /// <summary>
        /// 
        /// </summary>
        public long CSVImportTemplateSettingID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public long CSVImportTemplateID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int FileColumnNumber { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string FileColumnCaption { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public bool IsSpecifiedForUpdate { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string TableName { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string ColumnName { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public DateTime LastUpdate { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string LastUpdateUser { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string LastUpdateLogOnUser { get; set; } = String.Empty;



        #endregion

    }
}
