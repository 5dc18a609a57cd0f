/*
 * Holds one row of the disposed-assets report as a flat set of auto-properties added to the base
 * report model, with no logic of its own. Code outside the class sets every value, and nothing
 * here checks or derives a field. Related pairs, such as a net price and its with-tax price,
 * therefore agree only if the code that fills them makes them agree.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;
/// <summary>
/// Rückgabe Modell Report Ausgemusterte Vermögenswerte Daten
/// </summary>
public class RtAssetDisposedDataResponseModel : RtReportBranchToTargetResponseModel
{
    #region [public]
    #region [properties]
    // Asset-Data
    public long AssetID { get; set; }
    public string AssetName { get; set; }

    // Asset-Type
    public string AssetTypeName { get; set; }

    // Device
    public string LastUsage { get; set; }
    public string Model { get; set; }
    public string Manufacturer { get; set; }
    public string SerialNo { get; set; }
    public string SerialNoChassis { get; set; }
    public string Description { get; set; }

    // Informationen zur Ausmusterung
    public string DisposalReason { get; set; }
    public string Consumer { get; set; }
    /// <summary>
    /// A nullable date, so a row with no recorded disposal date stays null and does not fall back
    /// to DateTime.MinValue.
    /// </summary>
    public DateTime? DisposalDate { get; set; }
    public string EmployeeDisposed { get; set; }
    /// <summary>
    /// A plain bool, so an unset value reads as false and cannot be told apart from an explicit
    /// false.
    /// </summary>
    public bool ReceiptPrinted { get; set; }

    // Last-Decommission-Protocol
    public DateTime? LastUpdate { get; set; }
    public string LastUpdateUser { get; set; }

    // Chattel/Device-Data
    public string InventoryNo { get; set; }
    public string CommercialDescription { get; set; }
    public long? FinanceTypeID { get; set; }
    public string FinanceTypeName { get; set; }
    public string Vendor { get; set; }
    public string ServiceTypeName { get; set; }
    public DateTime? PurchaseAt { get; set; }
    /// <summary>
    /// The tax rate is a float while the prices are decimal, so any calculation that combines them
    /// needs an explicit cast. The class itself computes nothing from it.
    /// </summary>
    public float TaxRate { get; set; }
    public decimal PurchasePrice { get; set; }
    public decimal PurchasePriceWithTax { get; set; }
    public string CostUnit { get; set; }
    public string ExternalNo { get; set; }
    public string AssetNo { get; set; }
    public string PurchaseProcessNumber { get; set; }
    public string PurchaseOrderNumber { get; set; }
    public DateTime? DeliveryDate { get; set; }
    public string DeliveryNote { get; set; }
    public string InvoiceNo { get; set; }
    public DateTime? InvoiceAt { get; set; }
    /// <summary>
    /// Unlike the purchase prices, these two values are nullable, so a missing value stays null
    /// instead of reading as 0.
    /// </summary>
    public decimal? AssetValue { get; set; }
    public decimal? AssetValueWithTax { get; set; }

    // Location-Data
    public string LastLocation { get; set; }
    public string LastBuilding { get; set; }
    public string LastFloor { get; set; }
    public string LastRoom { get; set; }
    public string LastDepartment { get; set; }
    public string LastEmployee { get; set; }

    // CompanyCode-Data
    public string CompanyCodeCode { get; set; }
    public string CompanyCodeName { get; set; }
    public string CompanyCodeDescription { get; set; }

    // CostCenter-Data
    public string CostCenter { get; set; }
    #endregion [properties]
    #endregion [public]
}
