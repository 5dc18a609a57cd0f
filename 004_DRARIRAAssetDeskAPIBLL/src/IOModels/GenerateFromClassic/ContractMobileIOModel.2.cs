namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// 
    /// </summary>
    public class ContractMobileIOModel
    {
        #region Properties

        /// <summary>
        /// 
        /// </summary>
        public int ContractMobileID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int ContractID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string CardNo { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string MobileNo { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string Tariff { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string Provider { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string ContractType { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string PIN { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string PUK { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string PIN2 { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string PUK2 { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public int? EmployeeID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string ApplicationArea { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string MasterCard { get; set; } = String.Empty;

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
        public string LastUpdateLogonUser { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string? Employee_FullName { get; set; } // DTO

        #endregion
    }
}
