namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// 
    /// </summary>
    public class ContractMemoIOModel
    {
        #region Properties

        /// <summary>
        /// 
        /// </summary>
        public int ContractMemoID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int ContractID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string Title { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string Notice { get; set; } = String.Empty;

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
