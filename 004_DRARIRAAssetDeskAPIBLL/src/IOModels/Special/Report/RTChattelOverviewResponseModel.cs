/*
 * Holds one row of the chattel overview report as auto-properties added to the base report model.
 * It covers asset identity, dimensions, purchase and finance data, location, company code and cost
 * center. No member computes or checks anything, so each value reads back exactly as the code that
 * fills it set it. Nullable fields can show that a value is absent, while plain bools, ints and
 * decimals default to false or 0.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;
/// <summary>
/// Rückgabe Modell Report Übersicht Mobiliar
/// </summary>
public class RtChattelOverviewResponseModel : RtReportBranchToTargetResponseModel
{
    #region [public]
    #region [properties]
    // Asset-Data
    public long AssetID { get; set; }
    public string AssetName { get; set; }

    public string SerialNo { get; set; }
    public string Model { get; set; }
    public string Manufacturer { get; set; }

    public string Description { get; set; }
    public string Notice { get; set; }

    /// <summary>
    /// Only the status ID is nullable. An unset group or type ID reads as 0, which cannot be told
    /// apart from a real ID of 0.
    /// </summary>
    public int? AssetStatusID { get; set; }
    public int AssetGroupID { get; set; }
    public string AssetGroupName { get; set; }
    public int AssetTypeID { get; set; }
    public string AssetTypeName { get; set; }

    // Asset-Data
    public string Equipment { get; set; }
    public string ChattelModel { get; set; }
    /// <summary>
    /// The three dimensions are nullable doubles, so a missing measurement is null and distinct
    /// from 0.
    /// </summary>
    public double? HeightCM { get; set; }
    public double? WidthCM { get; set; }
    public double? LengthCM { get; set; }
    public string ResponsibleEmployee { get; set; }
    public string InventoryNo { get; set; }
    public string CommercialDescription { get; set; }
    public string Vendor { get; set; }
    public long? FinanceTypeID { get; set; }
    public string ServiceTypeName { get; set; }
    public DateTime? PurchaseAt { get; set; }
    /// <summary>
    /// The age is stored as given. Nothing here computes it from PurchaseAt, so the two can
    /// disagree unless the code that fills them aligns them.
    /// </summary>
    public int? AgeInMonth { get; set; }
    public string ManuPartNumber { get; set; }
    public float TaxRate { get; set; }
    public decimal PurchasePrice { get; set; }
    public decimal PurchasePriceWithTax { get; set; }
    /// <summary>
    /// Both monthly cost values are non-nullable decimals, so an asset whose costs were never set
    /// reports 0.
    /// </summary>
    public decimal MonthlyCosts { get; set; }
    public decimal MonthlyCostsWithTax { get; set; }
    public DateTime? WarrantyEndAt { get; set; }
    public DateTime? WarrantyEndRemindAt { get; set; }
    public DateTime? MaintenanceEndAt { get; set; }
    public DateTime? MaintenanceEndRemindAt { get; set; }
    public string AssetNo { get; set; }
    public string ExternalNo { get; set; }
    public DateTime? OutAt { get; set; }
    public bool AfAIsActive { get; set; }
    public bool LeasingIsActive { get; set; }
    public string LeasingVendor { get; set; }
    public string OrderNumber { get; set; }
    public DateTime? DeliveryDate { get; set; }
    public string DeliveryNote { get; set; }
    public string InvoiceNo { get; set; }
    public DateTime? InvoiceAt { get; set; }
    public string ExtOrderNumber { get; set; }
    public string SaleOrderNumber { get; set; }

    // Location-Data
    public string Location { get; set; }
    public string Building { get; set; }
    public string Floor { get; set; }
    public string Room { get; set; }
    public string RoomType { get; set; }
    public string Department { get; set; }
    public string Employee { get; set; }
    /// <summary>
    /// IsPhysical is a plain bool in this model, so an unset value reads as false. Percent is
    /// nullable, which keeps null distinct from 0.
    /// </summary>
    public bool IsPhysical { get; set; }
    public int? Percent { get; set; }
    public string CostUnit { get; set; }

    // CompanyCode-Data
    public string CompanyCodeCode { get; set; }
    public string CompanyCodeName { get; set; }
    public string CompanyCodeDescription { get; set; }

    // CostCenter-Data
    public string CostCenterName { get; set; }
    public string CostCenterDescription { get; set; }

    // SpecialRight
    public int? ObjectRight { get; set; }
    #endregion [properties]
    #endregion [public]
}
