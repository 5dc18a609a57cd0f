using System;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// !! Richtig ist: ISO-3166-1-Alpha-2
    /// 
    /// 
    /// </summary>
    public class CountryIOModel
    {
        #region Properties

        /// <summary>
        /// 
        /// </summary>
        public int CountryID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string CountryKey { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string CountryName { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public DateTime LastUpdate { get; set; }

        #endregion
    }
}
