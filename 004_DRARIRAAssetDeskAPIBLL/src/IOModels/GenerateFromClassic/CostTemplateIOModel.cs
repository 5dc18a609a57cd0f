/*
 * Carries a cost template, copied field for field to and from CostTemplate by the Extensions
 * methods with no defaults or derived values, so model and entity keep one field list.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using System;

public class CostTemplateIOModel
{
	public int CostTemplateID { get; set; }

	public int RefID { get; set; }

	public int RefType { get; set; }

	public int ServiceTypeID { get; set; }

	public int VendorID { get; set; }

	public int UnitID { get; set; }

	public double CurrentNumber { get; set; }

	public string? Description { get; set; }

	/// <summary>
	/// Costs is decimal while CostsNotDeductible and TaxRate are double, so arithmetic that
	/// combines them needs an explicit conversion.
	/// </summary>
	public decimal Costs { get; set; }

	public double CostsNotDeductible { get; set; }

	/// <summary>
	/// Not nullable here, so unlike the contract and payment plan models there is no null-to-0
	/// step; an unset value is already 0.
	/// </summary>
	public double TaxRate { get; set; }

	public bool LockAutoTaxRate { get; set; }

	public string? InvoiceNo { get; set; }

	public string? Notice { get; set; }

	public bool IsCostCenterFromRefID { get; set; }

	public bool QuantityCostTemp { get; set; }

	public int DueType { get; set; }

	public int CalculationType { get; set; }

	public int DueDay { get; set; }

	public bool LastOfMonth { get; set; }

	public DateTime? DueDateNext { get; set; }

	public DateTime? StartMonth { get; set; }

	public DateTime? EndMonth { get; set; }

	public DateTime? StartService { get; set; }

	public DateTime? EndService { get; set; }

	public bool IsCounterEntryActive { get; set; }

	public int CounterEntryCostCenterID { get; set; }

	public int CounterEntryBudgetID { get; set; }

	public int CounterEntryDeviceID { get; set; }

	public DateTime? OutDate { get; set; }

	public DateTime LastUpdate { get; set; }

	public string? LastUpdateUser { get; set; }

	public string? LastUpdateLogOnUser { get; set; }

	public string? SWCatalogToObjectID { get; set; }
}
