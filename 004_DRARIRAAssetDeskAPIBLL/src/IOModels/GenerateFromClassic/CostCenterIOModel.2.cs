namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// 
    /// </summary>
    public class CostCenterIOModel
    {
        #region Properties

        /// <summary>
        /// 
        /// </summary>
        public int CostCenterID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string CostCenterName { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string CostCenterDescription { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public int? CompanyCodeID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string UserDefDKHMNo { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string UserDefDKHMBez { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public int? EmployeeID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public double? VATExemptionRate { get; set; }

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

        /// <summary>
        /// CostCenter.Leader? replacement
        /// </summary>
        public Special.SelectBox.EmployeeSelectListItem LeaderSelectInfo { get; set; }

        #endregion
    }
}
