/*
 * Ties one purchase order item to a required budget and cost center, with an optional budget value
 * ID and reserved and used quantities. The cost center and company code are also kept as display
 * strings.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class PurchaseOrderItemBudgetIOModel
    {
        public long PurchaseOrderItemBudgetID { get; set; }
        public int PurchaseOrderItemID { get; set; }
        public long BudgetID { get; set; }
        public long? BudgetValueID { get; set; }
        public int CostCenterID { get; set; }
        /// <summary>
        /// The two quantities are independent nullable doubles, and nothing here checks one against
        /// the other.
        /// </summary>
        public double? QuantityReserved { get; set; }
        public double? QuantityUsed { get; set; }
        public string CostCenter { get; set; } = string.Empty;
        public string CompanyCode { get; set; } = string.Empty;
        public string CompanyCodeName { get; set; } = string.Empty;
    }
}
