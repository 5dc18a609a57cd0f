using System;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// 
    /// </summary>
    public class CurrencyIOModel
    {
        #region Properties

        /// <summary>
        /// 
        /// </summary>
        public int CurrencyID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string CurrencyKey { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string CurrencyName { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public DateTime LastUpdate { get; set; }

        #endregion
    }
}
