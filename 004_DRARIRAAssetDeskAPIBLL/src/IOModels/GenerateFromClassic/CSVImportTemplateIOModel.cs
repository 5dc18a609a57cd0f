using System;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// 
    /// </summary>
    public class CSVImportTemplateIOModel
    {
        #region Properties

        /// <summary>
        /// 
        /// </summary>
        public long CSVImportTemplateID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string TemplateName { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string TemplateDescription { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public int CSVImportTemplateType { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int MenuSortNo { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string FileDelimiter { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public int FileFirstDataLineNumber { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string FormatShortDatePattern { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string FormatDateSeparator { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string FormatTimeSeparator { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string FormatNumberDecimalSeparator { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public bool OperationInsert { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public bool OperationUpdate { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public bool IsDisplayInMenu { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public bool ScheduleIsActive { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string ScheduleFilePath { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string ScheduleFileName { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string ScheduleHour { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string ScheduleMinute { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string ScheduleDay { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string ScheduleMonth { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string ScheduleWeekday { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string CreateUser { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string CreateLogOnUser { get; set; } = String.Empty;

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
