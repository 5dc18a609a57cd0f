/*
 * Carries a staging object book record with several groups of data. These are the object and
 * service description, vendor and department links, pricing, tax and quantity values, cost center
 * and counter-entry assignments, processing status, and audit stamps. It is a plain data holder
 * whose settable properties do no validation. String members start as empty, and most scalar
 * members are nullable, so missing values stay null rather than zero.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class ObjectBookTempIOModel
    {
        public int ObjectBookTempID { get; set; }
        public int ServiceTypeID { get; set; }
        public int? DepartmentID { get; set; }
        public int? VendorID { get; set; }
        public string ObjectName { get; set; } = string.Empty;
        public string ObjectType { get; set; } = string.Empty;
        public string InventoryNo { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public string InvoiceNo { get; set; } = string.Empty;
        public string Notice { get; set; } = string.Empty;
        public DateTime? DateService { get; set; }
        public decimal? Costs { get; set; }
        public decimal? CostsNotDeductible { get; set; }
        public decimal? UnitPrice { get; set; }
        public decimal? UnitPriceNotDeductible { get; set; }
        public double? TaxRate { get; set; }
        public double? QuantityObjectBook { get; set; }
        public int? UnitID { get; set; }
        public DateTime? DateInvoice { get; set; }
        public long? BudgetID { get; set; }
        public int? CostCenterID { get; set; }
        public double? VATExemptionRate { get; set; }
        public int? CompanyCodeID { get; set; }
        public int? ObjectBookType { get; set; }
        public int? ObjectBookTypeRefID { get; set; }
        public DateTime? StartService { get; set; }
        public DateTime? EndService { get; set; }
        public int? FromObjectBookID { get; set; }
        /// <summary>
        /// PriceListID has no matching property on ObjectBookIOModel, and neither do DepartmentID
        /// and CounterEntryBudgetID.
        /// </summary>
        public int? PriceListID { get; set; }
        public int? CounterEntryCostCenterID { get; set; }
        public long? CounterEntryBudgetID { get; set; }
        public int? CounterEntryCompanyCodeID { get; set; }
        public int? CounterEntryRefType { get; set; }
        public int? CounterEntryRefID { get; set; }
        public string CostCenter { get; set; } = string.Empty;
        public string CostCenterDescription { get; set; } = string.Empty;
        public string CounterEntryCostCenter { get; set; } = string.Empty;
        public string CounterEntryCostCenterDescription { get; set; } = string.Empty;
        /// <summary>
        /// The status is a nullable int with a separate text, and nothing here derives the text
        /// from the number.
        /// </summary>
        public int? ObjectBookTempStatus { get; set; }
        public string ObjectBookTempStatusText { get; set; } = string.Empty;
        /// <summary>
        /// ProcessDate is independent of IsProcessed, and no code here keeps the two consistent.
        /// </summary>
        public DateTime? ProcessDate { get; set; }
        /// <summary>
        /// DevicePercent is a nullable int, so only whole-number percentages can be stored.
        /// </summary>
        public int? DevicePercent { get; set; }
        /// <summary>
        /// Both flags are nullable but start as false, so they are null only if a caller assigns
        /// null.
        /// </summary>
        public bool? IsProcessed { get; set; } = false;
        public bool? IsPhys { get; set; } = false;
        public string Mandator { get; set; } = string.Empty;
        public string Location { get; set; } = string.Empty;
        public int? RefID { get; set; }
        public int? RefType { get; set; }

        public int? UserAdminID { get; set; }
        public DateTime? OutDate { get; set; }

        /// <summary>
        /// LastUpdate is not nullable and defaults to DateTime.MinValue.
        /// </summary>
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; } = string.Empty;
        public string LastUpdateLogOnUser { get; set; } = string.Empty;
    }
}
