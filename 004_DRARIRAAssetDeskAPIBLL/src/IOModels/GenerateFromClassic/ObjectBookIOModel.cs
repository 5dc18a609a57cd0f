/*
 * Carries one object book entry as a flat set of settable properties with no behaviour of its own.
 * It holds identifiers, optional vendor and budget links, pricing and tax figures, service and
 * invoice dates, cost center and counter-entry assignments, and last-update stamps. Every string
 * property starts as an empty string, so a new instance has no null strings until a caller assigns
 * one. Most numbers and dates are nullable, so an unset value stays distinct from zero.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class ObjectBookIOModel
    {
        public int ObjectBookID { get; set; }
        public int ServiceTypeID { get; set; }
        public int? VendorID { get; set; }
        public long? BudgetID { get; set; }
        public long? BudgetValueID { get; set; }
        public bool BudgetIsCostsReserved { get; set; }
        public int? RefID { get; set; }
        public int? RefType { get; set; }
        /// <summary>
        /// CurrentNumber is a non-nullable int, so it reads 0 when never assigned.
        /// </summary>
        public int CurrentNumber { get; set; }
        public string ObjectName { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public string InvoiceNo { get; set; } = string.Empty;
        public string Notice { get; set; } = string.Empty;
        public DateTime? DateService { get; set; }
        /// <summary>
        /// Unit price and costs each come as a deductible and a non-deductible nullable decimal.
        /// Nothing in this class derives one value from another.
        /// </summary>
        public decimal? UnitPrice { get; set; }
        public decimal? UnitPriceNotDeductible { get; set; }
        public double? QuantityObjectBook { get; set; }
        public int? UnitID { get; set; }
        public decimal? Costs { get; set; }
        public decimal? CostsNotDeductible { get; set; }
        public double? TaxRate { get; set; }
        /// <summary>
        /// The lock flags are plain booleans kept beside the values they name, and the class itself
        /// does not enforce them.
        /// </summary>
        public bool LockAutoTaxRate { get; set; }
        public DateTime? DateInvoice { get; set; }
        public int? CostCenterID { get; set; }
        public double? VATExemptionRate { get; set; }
        public bool LockVATExemptionRate { get; set; }
        public int? CompanyCodeID { get; set; }
        /// <summary>
        /// The counter-entry members mirror the cost center, company code and reference members.
        /// The descriptive strings further down are stored separately from these IDs and are not
        /// kept in step with them here.
        /// </summary>
        public int? CounterEntryCostCenterID { get; set; }
        public int? CounterEntryCompanyCodeID { get; set; }
        public int? CounterEntryRefID { get; set; }
        public int? CounterEntryRefType { get; set; }
        public string CostCenter { get; set; } = string.Empty;
        public string CostCenterDescription { get; set; } = string.Empty;
        public string CounterEntryCostCenter { get; set; } = string.Empty;
        public string CounterEntryCostCenterDescription { get; set; } = string.Empty;
        public int? ObjectBookType { get; set; }
        public int? ObjectBookTypeRefID { get; set; }
        public int? DeviceMDLogGroupID { get; set; }

        public int? InvoiceType { get; set; }
        public DateTime? StartService { get; set; }
        public DateTime? EndService { get; set; }
        public int? FromObjectBookID { get; set; }
        public int? CostPercent { get; set; }
        public int? CostsFromRefID { get; set; }
        public int? CostsFromRefType { get; set; }
        /// <summary>
        /// IsSplittedCosts is nullable but starts as false, so it is null only when a caller sets
        /// it to null.
        /// </summary>
        public bool? IsSplittedCosts { get; set; } = false;
        public int? ContractPaymentPlanPaymentMethod { get; set; }
        public double? DistributionKeyPercent { get; set; }
        public string DistributionKeyCaption { get; set; } = string.Empty;
        public string GroupSequence { get; set; } = string.Empty;
        /// <summary>
        /// LastUpdate is not nullable, so an unset value is DateTime.MinValue rather than null.
        /// </summary>
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; } = string.Empty;
        public string LastUpdateLogOnUser { get; set; } = string.Empty;
    }
}
