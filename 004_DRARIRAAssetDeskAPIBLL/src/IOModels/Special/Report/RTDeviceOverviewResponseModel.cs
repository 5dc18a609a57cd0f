/*
 * Holds one row of the device overview report as a flat set of auto-properties extending the base
 * report model, with no methods or validation. The row combines network addresses, hardware and
 * scan details, purchase and finance values, location, company code and cost center. Every field
 * is set from outside and read back as given. Nullable types mark where a value may be absent,
 * while plain bools, ints and decimals fall back to false or 0 when unset and so cannot show that
 * the source had no value.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;
/// <summary>
/// Rückgabe Modell Report Übersicht Geräte
/// </summary>
public class RtDeviceOverviewResponseModel : RtReportBranchToTargetResponseModel
{
    #region [public]
    #region [properties]
    //Device-Data
    public string Domain { get; set; }

    public string IPAddress { get; set; }
    /// <summary>
    /// A separate string, not derived here from IPAddress, so both must be set by the code that
    /// fills the row.
    /// </summary>
    public string IPAddressForSearch { get; set; }
    public string MACAddress { get; set; }

    /* Neuer Wert IPv6*/
    public string IPAddressV6 { get; set; }
    public string SubnetMask { get; set; }
    /// <summary>
    /// The prefix length is kept as a string, not a number, so sorting or comparing it uses text
    /// order: "64" sorts before "8".
    /// </summary>
    public string IPv6PrefixLength { get; set; }

    // Asset-Data
    public long AssetID { get; set; }
    public string AssetName { get; set; }

    public string Model { get; set; }
    public string SerialNo { get; set; }
    public string Manufacturer { get; set; }

    public string Description { get; set; }
    public string Notice { get; set; }

    public string PhoneID { get; set; }
    public int? AssetStatusID { get; set; }
    public int AssetGroupID { get; set; }
    public string AssetGroupName { get; set; }
    public int AssetTypeID { get; set; }
    public string AssetTypeName { get; set; }

    // Device-Data
    public bool? IsNWElement { get; set; }
    public string PrimOwner { get; set; }
    public string LastLogOnUser { get; set; }
    /// <summary>
    /// A non-nullable int, so an unset value reads as 0. Values are capped at int.MaxValue
    /// (2,147,483,647), so whatever unit the filler uses must stay below that.
    /// </summary>
    public int PhysMem { get; set; }

    public string SerialNoChassis { get; set; }

    public string OS { get; set; }
    public DateTime? OSInstDate { get; set; }
    public string CPUName { get; set; }
    public DateTime? ScannedAt { get; set; }
    public string ScannedBy { get; set; }
    public DateTime? ServiceCreatedAt { get; set; }
    public string ServiceVersion { get; set; }
    public string ServiceProfileName { get; set; }

    // Special-Device-Data
    public string Dimension { get; set; }
    public string Resolution { get; set; }
    public string Configuration { get; set; }
    public string Connection { get; set; }
    public string Monitor { get; set; }
    public string MonPlugAndPlayID { get; set; }

    /// <summary>
    /// The core, CPU and thread counts are nullable, so a device with no reported count keeps null
    /// rather than 0.
    /// </summary>
    public int? Count_Cores { get; set; }
    public int? Count_CPUs { get; set; }
    public int? Count_Threads { get; set; }
    /// <summary>
    /// Unlike IsNWElement, this is a plain bool and reads as false when not set.
    /// </summary>
    public bool IsVirtual { get; set; }
    public long? EmployeeID { get; set; }
    public string ResponsibleEmployee { get; set; }

    // Asset-Data
    public string InventoryNo { get; set; }
    public string CommercialDescription { get; set; }
    public string Vendor { get; set; }
    public long? FinanceTypeID { get; set; }
    public string ServiceTypeName { get; set; }
    public DateTime? PurchaseAt { get; set; }
    public int? AgeInMonth { get; set; }
    /// <summary>
    /// The two ages are independent values. Neither is computed here from PurchaseAt or
    /// ManufacturerDate.
    /// </summary>
    public int? AgeHardwareInMonth { get; set; }

    public DateTime? ManufacturerDate { get; set; }

    //Neuer SMBios Property
    public string SMBiosVersion { get; set; }
    public string ManuPartNumber { get; set; }
    public float TaxRate { get; set; }
    public decimal PurchasePrice { get; set; }
    public decimal PurchasePriceWithTax { get; set; }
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
    public string EmployeePersonalNumber { get; set; }
    /// <summary>
    /// IsPhysical is nullable here, unlike in the chattel model, so null can occur alongside true
    /// and false.
    /// </summary>
    public bool? IsPhysical { get; set; }
    public string PhysicalAssetName { get; set; }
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
