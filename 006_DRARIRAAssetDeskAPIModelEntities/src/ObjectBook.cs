/*
 * Persistable cost entry for some referenced object: service type, vendor, budget, quantity, unit
 * and total prices, tax and VAT exemption rates, invoice data, a cost center with an optional
 * counter-entry cost center, a service period and distribution-key details. Navigations point to
 * Budget, BudgetValue, CompanyCode, DeviceMDLogGroup, ServiceType, Unit and Vendor, and
 * ObjectBookEmployees lists the employees attached to the entry.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class ObjectBook : IEntity
{
    /// <summary>
    /// The employee collection is created here, so a new entry can take employees without a null
    /// check.
    /// </summary>
    public ObjectBook()
    {
        ObjectBookEmployees = new HashSet<ObjectBookEmployee>();
    }

    [Key]
    public int ObjectBookID { get; set; }
    /// <summary>
    /// ServiceTypeID is the only required ID besides the key, matching the required ServiceType
    /// navigation; every other link may be absent.
    /// </summary>
    public int ServiceTypeID { get; set; }
    public int? VendorID { get; set; }
    public long? BudgetID { get; set; }
    public long? BudgetValueID { get; set; }
    public bool BudgetIsCostsReserved { get; set; }
    public int? RefID { get; set; }
    public int? RefType { get; set; }
    public string? ObjectName { get; set; }
    public int CurrentNumber { get; set; }
    public DateTime? DateService { get; set; }
    public string? Description { get; set; }
    /// <summary>
    /// Prices and costs are decimal while quantities and rates are double, so multiplying one by
    /// the other needs an explicit conversion.
    /// </summary>
    public decimal? UnitPrice { get; set; }
    public decimal? UnitPriceNotDeductible { get; set; }
    public double? QuantityObjectBook { get; set; }
    public int? UnitID { get; set; }
    public decimal? Costs { get; set; }
    public decimal? CostsNotDeductible { get; set; }
    public double? TaxRate { get; set; }
    public bool LockAutoTaxRate { get; set; }
    public DateTime? DateInvoice { get; set; }
    public string? InvoiceNo { get; set; }
    public string? Notice { get; set; }
    public int? CostCenterID { get; set; }
    /// <summary>
    /// The cost center appears as an ID plus name and description strings; no CostCenter navigation
    /// is declared in this class.
    /// </summary>
    public string? CostCenter { get; set; }
    public string? CostCenterDescription { get; set; }
    public double? VATExemptionRate { get; set; }
    public bool LockVATExemptionRate { get; set; }
    public int? CompanyCodeID { get; set; }
    public int? CounterEntryCostCenterID { get; set; }
    public string? CounterEntryCostCenter { get; set; }
    public string? CounterEntryCostCenterDescription { get; set; }
    public int? CounterEntryCompanyCodeID { get; set; }
    public int? CounterEntryRefID { get; set; }
    public int? CounterEntryRefType { get; set; }
    public int? ObjectBookType { get; set; }
    public int? ObjectBookTypeRefID { get; set; }
    public int? DeviceMDLogGroupID { get; set; }
    public int? InvoiceType { get; set; }
    public DateTime? StartService { get; set; }
    public DateTime? EndService { get; set; }
    public int? FromObjectBookID { get; set; }
    public int? CostPercent { get; set; }
    public string? GroupSequence { get; set; }
    public int? CostsFromRefID { get; set; }
    public int? CostsFromRefType { get; set; }
    public int? ContractPaymentPlanPaymentMethod { get; set; }
    public bool? IsSplittedCosts { get; set; }
    public string? DistributionKeyCaption { get; set; }
    public double? DistributionKeyPercent { get; set; }
    public DateTime LastUpdate { get; set; }
    public string? LastUpdateUser { get; set; }
    public string? LastUpdateLogOnUser { get; set; }

    public virtual Budget? Budget { get; set; }
    public virtual BudgetValue? BudgetValue { get; set; }
    public virtual CompanyCode? CompanyCode { get; set; }
    public virtual DeviceMDLogGroup? DeviceMDLogGroup { get; set; }
    public virtual ServiceType ServiceType { get; set; } = null!;
    public virtual Unit? Unit { get; set; }
    public virtual Vendor? Vendor { get; set; }
    public virtual ICollection<ObjectBookEmployee> ObjectBookEmployees { get; set; }
}
