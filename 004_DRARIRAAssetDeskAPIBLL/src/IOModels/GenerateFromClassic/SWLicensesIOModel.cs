/*
 * Carries one software license record: its catalog entry and metric, and optional links to an
 * employee, cost center, department and vendor. It also holds quantities, settings under the AFA
 * prefix, value and tax rates, purchase and invoice data, create and update audit stamps, and
 * optional cloud product IDs. It has only properties with defaults, so any validation or
 * calculation happens in the code that fills or reads it.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

public class SWLicensesIOModel
{
    public int SWLicensesID { get; set; }
    public int SWCatalogID { get; set; }
    public int? EmployeeID { get; set; }
    public int? CostCenterID { get; set; }
    public int? LicenseGroupID { get; set; }
    public int SWLicenseMetricID { get; set; }
    public int? DepartmentID { get; set; }
    public int? VendorID { get; set; }
    public bool InvNoByGenerator { get; set; }
    public string InventoryNo { get; set; } = string.Empty;
    /// <summary>
    /// Quantity and Usable are both nullable, so a missing count stays distinct from zero.
    /// </summary>
    public int? Quantity { get; set; }
    public int? Usable { get; set; }
    public string Descr { get; set; } = string.Empty;
    public bool AFAActiv { get; set; }
    /// <summary>
    /// Money amounts use decimal for exact base-10 values, while the tax rates further down are
    /// double.
    /// </summary>
    public decimal? AFABasicprice { get; set; }
    public int? AFAUsingPeriod { get; set; }
    public DateTime? AFAStartDate { get; set; }
    public DateTime? AFAEndDate { get; set; }
    public string AFAAccount { get; set; } = string.Empty;
    public int? AFADifferingCostCenterID { get; set; }
    public int? AFADifferingRefID { get; set; }
    public int? AFADifferingRefType { get; set; }
    /// <summary>
    /// Several flags here are bool? defaulting to false. New instances read false, but null can
    /// still be assigned and readers must handle it.
    /// </summary>
    public bool? AFAIsBookDiffering { get; set; } = false;
    public decimal? SWValue { get; set; }
    public double? TaxRate { get; set; }
    public bool LockAutoTaxRate { get; set; }
    public string Setupmedia { get; set; } = string.Empty;
    public DateTime? PurchaseDate { get; set; }
    public DateTime? ExpDate { get; set; }
    public string ExtOrderNumber { get; set; } = string.Empty;
    public string DeliveryNote { get; set; } = string.Empty;
    public string AssetNo { get; set; } = string.Empty;
    public int? AllocationPeriod { get; set; }
    public string ExternalNo { get; set; } = string.Empty;
    public string InvoiceNo { get; set; } = string.Empty;
    public DateTime? InvoiceDate { get; set; }
    public decimal? InvoicingUnitPrice { get; set; }
    public double? InvoicingTaxRate { get; set; }
    public bool? IsInvoicingCosts { get; set; } = false;
    /// <summary>
    /// InvoicingCalculationType and InvoicingDueType are non-nullable ints, so a new instance holds
    /// 0 for both.
    /// </summary>
    public int InvoicingCalculationType { get; set; }
    public int InvoicingDueType { get; set; }
    public int? InvoicingDueDay { get; set; }
    public bool? InvoicingLastOfMonth { get; set; } = false;
    public string Notice { get; set; } = string.Empty;
    public bool? IsDeactivated { get; set; } = false;
    public DateTime LastUpdate { get; set; }
    public string LastUpdateUser { get; set; } = string.Empty;
    public string LastUpdateLogOnUser { get; set; } = string.Empty;
    public DateTime CreateDate { get; set; }
    public string CreateUser { get; set; } = string.Empty;
    public string CreateLogOnUser { get; set; } = string.Empty;
    public long? CloudO365AccountSKUID { get; set; }
    public long? CloudAdobeProductID { get; set; }
    public long? CloudGSuiteSKUID { get; set; }
}
