/*
 * Persistable row with much of ObjectBook's cost, tax, invoice, budget, cost center and
 * counter-entry data, identified by a required InventoryNo plus object name and type, and adding
 * price list, department, status and processing fields. Navigations reach Budget, CompanyCode,
 * Department, PriceList, ServiceType and Unit, and ObjectBookTempEmployees links employees by ID.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class ObjectBookTemp : IEntity
{
    public ObjectBookTemp()
    {
        // Created here, so a new row can take employee links without a null check.
        ObjectBookTempEmployees = new HashSet<ObjectBookTempEmployee>();
    }

    [Key]
    public int ObjectBookTempID { get; set; }
    public string? ObjectName { get; set; }
    public string? ObjectType { get; set; }
    /// <summary>
    /// InventoryNo and ServiceTypeID are the only required values besides the key and LastUpdate;
    /// every other column may be null.
    /// </summary>
    public string InventoryNo { get; set; } = null!;
    public int ServiceTypeID { get; set; }
    public int? DepartmentID { get; set; }
    public int? VendorID { get; set; }
    public DateTime? DateService { get; set; }
    public string? Description { get; set; }
    public decimal? Costs { get; set; }
    public decimal? CostsNotDeductible { get; set; }
    public decimal? UnitPrice { get; set; }
    public decimal? UnitPriceNotDeductible { get; set; }
    public double? TaxRate { get; set; }
    public double? QuantityObjectBook { get; set; }
    public int? UnitID { get; set; }
    public DateTime? DateInvoice { get; set; }
    public string? InvoiceNo { get; set; }
    public string? Notice { get; set; }
    public long? BudgetID { get; set; }
    public int? CostCenterID { get; set; }
    public string? CostCenter { get; set; }
    public string? CostCenterDescription { get; set; }
    public double? VATExemptionRate { get; set; }
    public int? CompanyCodeID { get; set; }
    public int? ObjectBookType { get; set; }
    public int? ObjectBookTypeRefID { get; set; }
    public DateTime? StartService { get; set; }
    public DateTime? EndService { get; set; }
    public int? FromObjectBookID { get; set; }
    public int? PriceListID { get; set; }
    public int? CounterEntryCostCenterID { get; set; }
    public string? CounterEntryCostCenter { get; set; }
    public string? CounterEntryCostCenterDescription { get; set; }
    /// <summary>
    /// Unlike ObjectBook, the counter-entry side here has its own CounterEntryBudgetID, and a
    /// PriceListID is added.
    /// </summary>
    public long? CounterEntryBudgetID { get; set; }
    public int? CounterEntryCompanyCodeID { get; set; }
    public int? CounterEntryRefType { get; set; }
    public int? CounterEntryRefID { get; set; }
    /// <summary>
    /// ObjectBookTempStatus and ObjectBookTempStatusText hold the status as a number and as text;
    /// both may be null.
    /// </summary>
    public int? ObjectBookTempStatus { get; set; }
    public string? ObjectBookTempStatusText { get; set; }
    /// <summary>
    /// IsProcessed is bool?, so it can be true, false or unset, and nothing in this class ties
    /// ProcessDate to it.
    /// </summary>
    public bool? IsProcessed { get; set; }
    public DateTime? ProcessDate { get; set; }
    public bool? IsPhys { get; set; }
    public int? DevicePercent { get; set; }
    public string? Mandator { get; set; }
    public string? Location { get; set; }
    public int? RefID { get; set; }
    public int? RefType { get; set; }
    public int? UserAdminID { get; set; }
    public DateTime? OutDate { get; set; }
    public DateTime LastUpdate { get; set; }
    public string? LastUpdateUser { get; set; }
    public string? LastUpdateLogOnUser { get; set; }

    public virtual Budget? Budget { get; set; }
    public virtual CompanyCode? CompanyCode { get; set; }
    public virtual Department? Department { get; set; }
    public virtual PriceList? PriceList { get; set; }
    public virtual ServiceType ServiceType { get; set; } = null!;
    public virtual Unit? Unit { get; set; }
    public virtual ICollection<ObjectBookTempEmployee> ObjectBookTempEmployees { get; set; }
}
