using System;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// 
    /// </summary>
    public class DepartmentIOModel
    {
        #region Properties

        /// <summary>
        /// 
        /// </summary>
        public int DepartmentID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string DepartmentName { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string Description { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public int? CostCenterID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int? EmployeeID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string VATRegistrationNo { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string CustomerNo { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string RevenueAccount { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string RevenueTaxKey { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string RevenueCostUnit { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string VendorNo { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string ExpenseAccount { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string ExpenseTaxKey { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string ExpenseCostUnit { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public int? ValueAddedTextID { get; set; }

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
