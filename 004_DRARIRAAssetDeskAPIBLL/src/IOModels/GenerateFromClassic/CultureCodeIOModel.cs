using System;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// 
    /// </summary>
    public class CultureCodeIOModel
    {
        #region Properties

        /// <summary>
        /// 
        /// </summary>
        public int CultureCodeID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string CultureCodeCode { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public DateTime LastUpdate { get; set; }

        #endregion
    }
}
