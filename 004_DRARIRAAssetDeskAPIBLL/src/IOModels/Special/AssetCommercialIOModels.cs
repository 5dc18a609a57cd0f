/*
 * Defines the data shapes the asset desk layer passes in and out for assets, with no behaviour of
 * their own. Seven composite models each pair a BaseInfo section and an AssetCommercialInfo
 * section with a varying set of per-category sections. The other classes are plain property bags:
 * asset sections, hardware, network and software rows, contract-assignment list rows, and a few
 * parameter and lookup shapes. AssetCommercialIOModel nests procurement and cost-center tree data,
 * so commercial data travels as one object graph. Defaults differ by class: some strings start
 * empty, some start null behind null!, and nullable sections stay null until assigned.
 */
using System;
using System.Collections.Generic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special
{
    /// <summary>
    /// Carries one asset's link to a connected asset. AssetID names the asset itself, while
    /// ConnectedAssetID and ConnectedPhysicalHostAssetName describe the other side; nothing in the
    /// class keeps that ID and that name in step.
    /// </summary>
    public class AssetVirtualIOModel
    {
        public long? AssetVirtualID { get; set; }
        public long? AssetID { get; set; }
        public long? ConnectedAssetID { get; set; }
        public string? AssetName { get; set; }
        public string? ConnectedPhysicalHostAssetName { get; set; }
        /// <summary>
        /// Starts false on every new instance, so null appears only when something assigns it;
        /// readers must still handle null because the type allows it.
        /// </summary>
        public bool? IsVirtual { get; set; } = false;
    }
    /// <summary>
    /// Smallest composite, holding only the shared base section and the commercial section, both
    /// null until assigned.
    /// </summary>
    public class AbstractIOModel
    {
        public AssetIOModel? BaseInfo { get; set; }
        public AssetCommercialIOModel? AssetCommercialInfo { get; set; }
    }
    /// <summary>
    /// Flattened form data for one asset. The nested GenerateFromClassic models and name strings
    /// copied from related records sit side by side, and nothing here keeps a name string in step
    /// with the nested object it belongs to.
    /// </summary>
    public class AssetFormDesignIOModel
    {
        public string AssetType_Name { get; set; } = string.Empty;
        /// <summary>
        /// These eight nested models are declared non-nullable but initialised with null!, so a new
        /// instance holds null in each. They must be filled before they are dereferenced, or a
        /// NullReferenceException follows.
        /// </summary>
        public GenerateFromClassic.DeviceIOModel DeviceInfo { get; set; } = null!;
        public GenerateFromClassic.DeviceTypeIOModel DeviceTypeInfo { get; set; } = null!;
        public GenerateFromClassic.CommercialDevDataIOModel CommercialDevDataInfo { get; set; } = null!;
        public GenerateFromClassic.DeviceMDLogGroupIOModel DeviceMDLogGroupInfo { get; set; } = null!;
        public GenerateFromClassic.HWMobilePhoneIOModel HWMobilePhoneInfo { get; set; } = null!;
        public GenerateFromClassic.CostCenterIOModel CostCenterInfo { get; set; } = null!;
        public GenerateFromClassic.CompanyCodeIOModel CompanyCodeInfo { get; set; } = null!;
        public GenerateFromClassic.DeviceNWNumberOfPortIOModel DeviceNWNumberOfPortInfo { get; set; } = null!;
        public string? Vendor_VendorName { get; set; }
        public string? ServiceType_Name { get; set; }
        public string? FinanceType_Name { get; set; }
        public string? CostCenterFullName { get; set; }
        public string? CompanyCodeFullName { get; set; }
        /// <summary>
        /// A nullable double, unlike the decimal money fields elsewhere in this namespace, so
        /// combining it with a decimal amount needs an explicit conversion.
        /// </summary>
        public double? CostCenterVATExemptionRate { get; set; }
    }
    /// <summary>
    /// Composite for chattel assets: a base section, a chattel-specific section and a commercial
    /// section, each null until assigned.
    /// </summary>
    public class ChattelIOModel
    {
        public AssetIOModel? BaseInfo { get; set; }
        public AssetChattelIOModel? AssetChattelInfo { get; set; }
        public AssetCommercialIOModel? AssetCommercialInfo { get; set; }
    }
    /// <summary>
    /// Physical description of a chattel item. The three dimensions are independent nullable
    /// doubles, so a partly measured item can leave any of them null.
    /// </summary>
    public class AssetChattelIOModel
    {
        public long? AssetID { get; set; }
        public string? ChattelModel { get; set; }
        public string? Equipment { get; set; }
        public double? HeightCM { get; set; }
        public double? WidthCM { get; set; }
        public double? LengthCM { get; set; }
        public string? OtherInfo { get; set; }
    }

    /// <summary>
    /// Widest composite and the only one that carries all six sections besides BaseInfo. It holds
    /// monitor and mobile data alongside network, scan, commercial and virtual data.
    /// </summary>
    public class ManagedAssetIOModel
    {
        public AssetIOModel? BaseInfo { get; set; }
        public AssetNetworkIOModel? AssetNetworkInfo { get; set; }
        public AssetScannedDataIOModel? AssetScannedInfo { get; set; }
        public AssetMonitorIOModel? AssetMonitorInfo { get; set; }
        public AssetMobileIOModel? AssetMobileInfo { get; set; }
        public AssetCommercialIOModel? AssetCommercialInfo { get; set; }
        public AssetVirtualIOModel? AssetVirtualInfo { get; set; }
    }
    /// <summary>
    /// Same shape as ManagedAssetIOModel, but without the network and virtual sections.
    /// </summary>
    public class MobileIOModel
    {
        public AssetIOModel? BaseInfo { get; set; }
        public AssetScannedDataIOModel? AssetScannedInfo { get; set; }
        public AssetMobileIOModel? AssetMobileInfo { get; set; }
        public AssetMonitorIOModel? AssetMonitorInfo { get; set; }
        public AssetCommercialIOModel? AssetCommercialInfo { get; set; }
    }
    /// <summary>
    /// Has exactly the same five sections as SNMPIOModel. The two differ only by class, so the
    /// category is decided by whoever builds the object, not by which sections are filled.
    /// </summary>
    public class PcAndServerIOModel
    {
        public AssetIOModel? BaseInfo { get; set; }
        public AssetNetworkIOModel? AssetNetworkInfo { get; set; }
        public AssetScannedDataIOModel? AssetScannedInfo { get; set; }
        public AssetCommercialIOModel? AssetCommercialInfo { get; set; }
        public AssetVirtualIOModel? AssetVirtualInfo { get; set; }
    }
    public class SNMPIOModel
    {
        public AssetIOModel? BaseInfo { get; set; }
        public AssetNetworkIOModel? AssetNetworkInfo { get; set; }
        public AssetScannedDataIOModel? AssetScannedInfo { get; set; }
        public AssetCommercialIOModel? AssetCommercialInfo { get; set; }
        public AssetVirtualIOModel? AssetVirtualInfo { get; set; }
    }
    /// <summary>
    /// Composite without network, scan or virtual sections; only base, monitor and commercial data
    /// can be carried.
    /// </summary>
    public class UnmanagedIOModel
    {
        public AssetIOModel? BaseInfo { get; set; }
        public AssetMonitorIOModel? AssetMonitorInfo { get; set; }
        public AssetCommercialIOModel? AssetCommercialInfo { get; set; }
    }
    /// <summary>
    /// Groups the board-level hardware of one asset: a single mainboard and TPM, a list of CPUs,
    /// and RAM wrapped in HWPhysMemListIOModel so the module list travels together with a stored
    /// total.
    /// </summary>
    public class HwCpuMainboardRamTreeIOModel
    {
        public GenerateFromClassic.HWBaseBoardIOModel? MainBoard { get; set; }
        /// <summary>
        /// A null list and an empty list stay distinguishable here, so readers must check for null
        /// before iterating.
        /// </summary>
        public List<GenerateFromClassic.HWCPUIOModel>? CPU { get; set; }
        public HWPhysMemListIOModel? RAM { get; set; }
        public GenerateFromClassic.HWTPMIOModel? TPM { get; set; }
        
    }
    /// <summary>
    /// Three independent nullable lists for storage, USB storage and logical disks. Any of them may
    /// be null on its own, so code that walks them must null-check each one.
    /// </summary>
    public class HwDriveIOModel
    {
        public List<GenerateFromClassic.HWStorageIOModel>? Storage { get; set; }
        public List<GenerateFromClassic.HWUSBIOModel>? UsbStorage { get; set; }
        public List<GenerateFromClassic.HWLogicalDiskIOModel>? LogicalDisk { get; set; }
    }
    /// <summary>
    /// Flat row that ties a controller, one of its channels and a storage device together. Every ID
    /// is nullable, so a controller without a channel, or a channel without storage, can still be
    /// carried with the later fields null.
    /// </summary>
    public class HWIdeScsiPortIOModel
    {
        public long? ControllerID { get; set; }
        public string? ControllerName { get; set; }
        public long? ControllerChannelID { get; set; }
        public string? ChannelName { get; set; }
        public long? StorageID { get; set; }
        public string? Category { get; set; }
        public string? Model { get; set; }
        public long? AssetID { get; set; }
        public string? InterfaceType { get; set; }
    }
    public class HWPhysMemListIOModel
    {
        public List<GenerateFromClassic.HWPhysMemIOModel>? RamList { get; set; }
        /// <summary>
        /// Non-nullable, so it reads 0 both when it was never set and when the total really is
        /// zero. It is stored apart from RamList and nothing here recomputes it, so whoever edits
        /// RamList has to update SumMem too.
        /// </summary>
        public long SumMem { get; set; }
    }

    /// <summary>
    /// Mobile-device section. The memory figures are nullable ints whose units this class does not
    /// fix, while Kernel and Hardware start empty and IsPrivate starts false.
    /// </summary>
    public class AssetMobileIOModel
    {
        public long? AssetID { get; set; }
        public string Kernel { get; set; } = string.Empty;
        public int? InternalMemory { get; set; }
        public int? ExternalMemory { get; set; }
        public string Hardware { get; set; } = string.Empty;
        public int? RAMThreshold { get; set; }
        public int? RAMAvailable { get; set; }
        public int? PhysMem { get; set; }
        public int? FreeInternalMemory { get; set; }
        public int? FreeExternalMemory { get; set; }
        public bool IsPrivate { get; set; }
    }
    /// <summary>
    /// Monitor section kept entirely as text. Every field starts as an empty string, so none is
    /// null on a new instance.
    /// </summary>
    public class AssetMonitorIOModel
    {
        public long? AssetID { get; set; }
        public string Dimension { get; set; } = string.Empty;
        public string Resolution { get; set; } = string.Empty;
        public string Configuration { get; set; } = string.Empty;
        public string Connection { get; set; } = string.Empty;
        public string PowerMngmt { get; set; } = string.Empty;
    }
    public class AssetNetworkIOModel
    {
        public long? AssetID { get; set; }
        public string? DomainName { get; set; }
        public string? IPAddress { get; set; }
        /// <summary>
        /// Held apart from IPAddress, and nothing in this class derives one from the other, so
        /// whoever fills the model has to set both.
        /// </summary>
        public string? IPAddressForSearch { get; set; }
        public string? MACAddress { get; set; }
        public string? SubnetMask { get; set; }
        public string? IPAddressV6 { get; set; }
        public int? IPv6PrefixLength { get; set; }
        /// <summary>
        /// Declared float here, while AssetScannedDataIOModel.UpTime is long?, so copying between
        /// them needs a conversion. A float keeps exact whole numbers only up to 16,777,216; for
        /// example, 16,777,217 stored here reads back as 16,777,216.
        /// </summary>
        public float? UpTime { get; set; }

        public string? DNS1 { get; set; }
        public string? DNS2 { get; set; }
        public string? WINS1 { get; set; }
        public string? WINS2 { get; set; }
        public string? DefGateway { get; set; }
    }

    /// <summary>
    /// One network access record of an asset together with its addresses. IPAddresses and
    /// IPAddressesV6 hold all entries, and nWAccess_IPAddress and nWAccess_IPAddressV6 each hold
    /// one entry. Nothing in the class ties a single entry to its list.
    /// </summary>
    public class NWAccess_IPAddressDataIOModel
    {
        public long NWAccessID { get; set; }
        public long AssetID { get; set; }
        /// <summary>
        /// These strings are typed nullable yet start empty, so a new instance reads an empty
        /// string and null appears only when assigned.
        /// </summary>
        public string? MACAddress { get; set; } = string.Empty;

        public string? DNSHost { get; set; } = string.Empty;
        public string? DNSDomain { get; set; } = string.Empty;
        public string? WINS1 { get; set; } = string.Empty;
        public string? WINS2 { get; set; } = string.Empty;
        public string? Gateway { get; set; } = string.Empty;

        public string? Descr { get; set; } = string.Empty;
        /// <summary>
        /// Starts false rather than null, so an unset DHCP state reads as disabled unless null is
        /// assigned.
        /// </summary>
        public bool? DHCPEnabled { get; set; } = false;
        /// <summary>
        /// Lease times are kept as strings, not DateTime, so no parsing or checking happens in this
        /// class.
        /// </summary>
        public string? DHCPLeaseExpires { get; set; } = string.Empty;
        public string? DHCPLeaseObtained { get; set; } = string.Empty;
        public string? DHCPServer { get; set; } = string.Empty;
        public string? NodeType { get; set; } = string.Empty;

        public string? DNSSuffixlist { get; set; } = string.Empty;
        public string? DNSServerlist { get; set; } = string.Empty;
        public string? DHCPClassID { get; set; } = string.Empty;
        public string? WINSlist { get; set; } = string.Empty;

        /// <summary>
        /// Both lists start null despite their non-nullable type, so calling Add on a fresh
        /// instance throws until a list is assigned.
        /// </summary>
        public List<NWAccess_IPAddressIOModel> IPAddresses { get; set; } = null!;
        public List<NWAccess_IPAddressV6IOModel> IPAddressesV6 { get; set; } = null!;
        /// <summary>
        /// The single-address properties are nullable types that also start null; for a nullable
        /// type the null! initialiser changes nothing.
        /// </summary>
        public NWAccess_IPAddressIOModel? nWAccess_IPAddress { get; set; } = null!;
        public NWAccess_IPAddressV6IOModel? nWAccess_IPAddressV6 { get; set; } = null!;
    }
    public class NWAccess_IPAddressIOModel
    {
        public string IPAddress { get; set; } = string.Empty;
        public string SubnetMask { get; set; } = string.Empty;
    }
    public class NWAccess_IPAddressV6IOModel
    {
        /// <summary>
        /// PrefixLength is nullable, so an IPv6 address can be carried without a prefix, whereas
        /// the IPv4 row keeps its SubnetMask as a non-nullable string.
        /// </summary>
        public int? PrefixLength { get; set; }
        public string IPAddress { get; set; } = string.Empty;
    }
    /// <summary>
    /// Snapshot of scan results for one asset. ScannedAt, ImportAt, ServiceCreatedAt and OSInstDate
    /// are separate nullable DateTimes, and all text fields start empty.
    /// </summary>
    public class AssetScannedDataIOModel
    {
        public long? AssetID { get; set; }
        public int? PhysMem { get; set; }
        public DateTime? OSInstDate { get; set; }
        public long? UpTime { get; set; }
        public string OS { get; set; } = string.Empty;
        public string OSVersion { get; set; } = string.Empty;
        public string SerialNoChassis { get; set; } = string.Empty;
        public string PROM { get; set; } = string.Empty;
        public string PrimOwner { get; set; } = string.Empty;
        public string CPUName { get; set; } = string.Empty;
        public DateTime? ScannedAt { get; set; }
        public DateTime? ImportAt { get; set; }
        public string ScanError { get; set; } = string.Empty;
        public string Monitor { get; set; } = string.Empty;
        public string ScannedBy { get; set; } = string.Empty;
        public string LastLogOnUser { get; set; } = string.Empty;
        public string ServiceVersion { get; set; } = string.Empty;
        public string ServiceProfileName { get; set; } = string.Empty;
        public DateTime? ServiceCreatedAt { get; set; }
        public int? NumberOfNetworkcard { get; set; }
        public int? NumberOfHostBusAdapter { get; set; }
    }
    /// <summary>
    /// Operating-system product row. The catalog data is flattened in through the SWProductCatalog_
    /// prefixed strings next to the installation fields, so the row carries the catalog names
    /// itself.
    /// </summary>
    public class SWProductOSIOModel
    {
        public long SWProductID { get; set; }
        public long AssetID { get; set; }
        public long SWProductCatalogID { get; set; }
        public string ProductKey { get; set; } = string.Empty;
        public string BuildNo { get; set; } = string.Empty;
        public string SerialNo { get; set; } = string.Empty;
        public string IDNumber { get; set; } = string.Empty;
        public string InstDir { get; set; } = string.Empty;
        public string UninstallString { get; set; } = string.Empty;
        public DateTime? InstDate { get; set; }
        public string ProductID { get; set; } = string.Empty;
        public string OSArchitecture { get; set; } = string.Empty;
        public string OSReleaseID { get; set; } = string.Empty;
        /// <summary>
        /// Starts false, so null appears only when assigned.
        /// </summary>
        public bool? OSDataExecutionProtection { get; set; } = false;
        public string TimeZone { get; set; } = string.Empty;
        public string CountryName { get; set; } = string.Empty;
        public string CodeSet { get; set; } = string.Empty;
        public string Linux_Firmware { get; set; } = string.Empty;
        public string Linux_FirmwareVersion { get; set; } = string.Empty;
        public string Linux_FirmwareDescription { get; set; } = string.Empty;
        public string Linux_Kernel { get; set; } = string.Empty;
        public string Linux_KernelVersion { get; set; } = string.Empty;
        public string SQLCollation { get; set; } = string.Empty;
        public string SQLInstanceName { get; set; } = string.Empty;
        public long? FileSize { get; set; }
        public string SWProductCatalog_ProductName { get; set; } = string.Empty;
        public string SWProductCatalog_ProductVersion { get; set; } = string.Empty;
        public string SWProductCatalog_ProductLanguage { get; set; } = string.Empty;
        public string SWProductCatalog_ProductVendor { get; set; } = string.Empty;
        public string SWProductCatalog_DescrAsServicePack { get; set; } = string.Empty;

    }
    /// <summary>
    /// Shares its identity and catalog fields with SWProductOSIOModel and adds category data. Its
    /// strings, however, start null behind null! rather than empty, so string methods called on an
    /// unfilled instance throw.
    /// </summary>
    public class SWProductSWIOModel
    {
        public long SWProductID { get; set; }
        public long AssetID { get; set; }
        public long SWProductCatalogID { get; set; }
        public string ProductKey { get; set; } = null!;
        public string InstDir { get; set; } = null!;
        public string UninstallString { get; set; } = null!;
        public DateTime? InstDate { get; set; }
        public string ProductID { get; set; } = null!;
        public DateTime? LastUpdate { get; set; }
        public string SQLCollation { get; set; } = null!;
        public string SQLInstanceName { get; set; } = null!;
        public long? FileSize { get; set; }
        public string SWProductCatalog_ProductName { get; set; } = null!;
        public string SWProductCatalog_ProductVersion { get; set; } = null!;
        public string SWProductCatalog_ProductLanguage { get; set; } = null!;
        public string SWProductCatalog_ProductVendor { get; set; } = null!;
        public string SWProductCatalog_Descr { get; set; } = null!;
        /// <summary>
        /// The two category fields are the only plainly nullable reference-or-value members of this
        /// class besides the dates and FileSize.
        /// </summary>
        public string? SWCategory_CategoryName { get; set; }
        public int? SWCategory_Color { get; set; }
    }

    /// <summary>
    /// Service type record with cost and tax data. The amounts are decimal? while TaxRate is
    /// double?, so combining them needs an explicit conversion. CostsWithTax is stored, not
    /// computed here.
    /// </summary>
    public class CommercialServiceTypeResponseModel
    {
        public int ServiceTypeID { get; set; }
        public int? DeviceTypeID { get; set; }
        public string ServiceTypeName { get; set; } = null!;
        public string? Description { get; set; }
        public decimal? Costs { get; set; }
        public decimal? CostsNotDeductible { get; set; }
        public double? TaxRate { get; set; }
        public int? RefType { get; set; }
        public bool SystemEntry { get; set; }
        /// <summary>
        /// Non-nullable, so an unset value reads as default(DateTime) rather than null.
        /// </summary>
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; } = null!;
        public string? LastUpdateLogOnUser { get; set; }
        public decimal? CostsWithTax { get; set; }
        public string? AssetTypeName { get; set; }
    }

    /// <summary>
    /// One employee row in a contract-assignment list, keyed by ContractAssignmentID and
    /// EmployeeID.
    /// </summary>
    public class ContractAssignEmployeeSelectListItem
    {
        public int ContractAssignmentID { get; set; }
        public int EmployeeID { get; set; }
        public string? Name { get; set; }
        public string? Prename { get; set; }
        public string? Phone { get; set; }
        public string? Mobile { get; set; }
        public string? EMail { get; set; }
        /// <summary>
        /// Non-nullable, so a row built without this value reads false.
        /// </summary>
        public bool IsADDeactivated { get; set; }
        public string? Department { get; set; }
        public string? CompanyCodeCode { get; set; }
        public int? SortNo { get; set; }
    }
    /// <summary>
    /// One asset row in a contract-assignment list. AssetID is int here, while the asset section
    /// classes use long?, so moving an ID across needs an explicit cast, and IDs above
    /// 2,147,483,647 don't fit.
    /// </summary>
    public class ContractAssignObjectSelectListItem
    {
        public int ContractAssignmentID { get; set; }
        public int AssetID { get; set; }
        public string? AssetName { get; set; }
        public int? AssetTypeID { get; set; }
        public string? AssetTypeName { get; set; }
        public string? Model { get; set; }
        public string? Manufacturer { get; set; }
        public string? SerialNo { get; set; }
        public string? Type { get; set; }
        public string? InventoryNo { get; set; }
        public string? DeliveryNote { get; set; }
        public DateTime? PurchaseDate { get; set; }
        public decimal? PurchasePrice { get; set; }
        public decimal? PurchasePriceWithTax { get; set; }
        public string? Employee { get; set; }
    }
    /// <summary>
    /// One contract row in a contract-assignment list. ContractType, RiskClass and ContractStatus
    /// are non-nullable ints paired with nullable display names, so a missing number reads 0 while
    /// its name stays null.
    /// </summary>
    public class ContractAssignContractSelectListItem
    {
        public int ContractAssignmentID { get; set; }
        public int ContractID { get; set; }

        public string? InventoryNo { get; set; }
        public string? ContractNo { get; set; }
        public int? ContractGroupID { get; set; }
        public string? ContractGroupName { get; set; }
        public string? Description { get; set; }
        public string? Partner { get; set; }
        public int ContractType { get; set; }
        public string? ContractTypeName { get; set; }
        public int RiskClass { get; set; }
        public string? ContractRiskClassName { get; set; }
        public int ContractStatus { get; set; }
        public string? ContractStatusName { get; set; }
        public decimal? ContractValue { get; set; }
        public decimal? ContractValueWithTax { get; set; }
        public double? TaxRate { get; set; }

        public string? CompanyCodeCode { get; set; }
        public string? CompanyCodeName { get; set; }
        public string? CompanyCodeDescription { get; set; }
        public int? AbstractRight { get; set; }
    }
    /// <summary>
    /// One software licence row in a contract-assignment list, flattening catalog, category,
    /// licence, cost-center and purchase data into a single object.
    /// </summary>
    public class ContractAssignSWLicenseSelectListItem
    {
        public int ContractAssignmentID { get; set; }
        public int SWLicensesID { get; set; }
        //Catalog
        public string? CatCatalogNo { get; set; }
        public string? CatProdName { get; set; }
        public string? CatProdVersion { get; set; }
        public string? CatProdLanguage { get; set; }
        public string? CatProdVendor { get; set; }
        public bool CatIsLicenseRequired { get; set; }
        public DateTime? CatSupportTo { get; set; }
        //Category
        public string? CategoryName { get; set; }
        public int? SWCategoryID { get; set; }
        public int? Color { get; set; }
        //License
        public string? InventoryNo { get; set; }
        public string? Descr { get; set; }
        public string? LicenseNo { get; set; }
        public int? LicenseGroupID { get; set; }
        public string? LicenseGroupName { get; set; }
        public int? SWLicenseMetricID { get; set; }
        public string? SWLicenseMetricName { get; set; }
        public int? AllocationPeriod { get; set; }
        public string? Setupmedia { get; set; }
        public bool IsActivated { get; set; }
        /// <summary>
        /// Quantity, Usable and AllocatedLicenses are independent nullable ints, and nothing here
        /// enforces any relation between them.
        /// </summary>
        public int? Quantity { get; set; }
        public int? Usable { get; set; }
        public int? AllocatedLicenses { get; set; }
        //COST CENTER DEPARTMENT
        public string? Department { get; set; }
        //CostCenter
        public string? CostCenterName { get; set; }
        public string? CostCenterDescription { get; set; }
        public string? CompanyCodeCode { get; set; }
        public string? CompanyCodeName { get; set; }
        public string? CompanyCodeDescription { get; set; }
        public string? RegionName { get; set; }
        public string? ResponsibleEmployee { get; set; }
        public string? Vendor { get; set; }
        /// <summary>
        /// PurchaseDate is a string in this row while InvoiceDate is DateTime?, so only InvoiceDate
        /// can be compared or sorted as a date without parsing.
        /// </summary>
        public string? PurchaseDate { get; set; }
        public decimal? SWValue { get; set; }
        public decimal? SWValueWithTax { get; set; }
        public double? TaxRate { get; set; }
        public String? OrderNumber { get; set; }
        public String? ExtOrderNumber { get; set; }
        public String? DeliveryNote { get; set; }
        public String? InvoiceNo { get; set; }
        public DateTime? InvoiceDate { get; set; }
        public int? AbstractRight { get; set; }
    }

    /// <summary>
    /// Parameter bag for a contract query. AssignRefType is non-nullable and reads 0 when unset,
    /// while the reference ID, the contract number and the two filter strings are optional; the
    /// format of the filter strings is set by the code that consumes them.
    /// </summary>
    public class ContractSqlParamsIOModel
    {
        public int AssignRefType { get; set; }
        public long? AssignRefID { get; set; }
        public string? ContractNo { get; set; }
        public string? ValidContractGroupTypes { get; set; }
        public string? ValidContractStatus { get; set; }
    }

    /// <summary>
    /// Commercial section carried by every composite model. It nests AssetCommercialProcurementInfo
    /// and TreeNodeToCostCenterInfo, both null until assigned, so readers must null-check before
    /// following them. It also carries Asset_AssetName, ServiceType_Name and FinanceType_Name next
    /// to the matching IDs.
    /// </summary>
    public class AssetCommercialIOModel
    {
        public int? AssetCommercialDataID { get; set; }
        /// <summary>
        /// AssetID is int? here but long? in most asset sections, so copying an ID in needs an
        /// explicit cast.
        /// </summary>
        public int? AssetID { get; set; }
        public DateTime? OutAt { get; set; }
        public string InventoryNo { get; set; } = string.Empty;
        public int? PriceListID { get; set; }
        public int? ServiceTypeID { get; set; }
        public int? FinanceTypeID { get; set; }
        public string? Description { get; set; } = string.Empty;
        public DateTime? WarrantyEndAt { get; set; }
        public DateTime? WarrantyEndRemindAt { get; set; }
        /// <summary>
        /// Each reminder flag starts false next to its nullable end and remind dates, and the class
        /// does not check that a remind date lies before its end date.
        /// </summary>
        public bool? WarrantyEndReminding { get; set; } = false;
        public DateTime? MaintenanceEndAt { get; set; }
        public DateTime? MaintenanceEndRemindAt { get; set; }
        public bool? MaintenanceEndReminding { get; set; } = false;
        /// <summary>
        /// The net and taxed monthly amounts are stored separately, and nothing here derives one
        /// from the other.
        /// </summary>
        public decimal? MonthlyCosts { get; set; }
        public decimal? MonthlyCostsWithTax { get; set; }
        public AssetCommercialProcurementDataIOModel? AssetCommercialProcurementInfo { get; set; }
        public Special.Tree.TreeNodeToCostCenterIOModel? TreeNodeToCostCenterInfo { get; set; }
        public string AssetNo { get; set; } = string.Empty;
        public string ExternalNo { get; set; } = string.Empty;
        public string Asset_AssetName { get; set; } = string.Empty;
        public string ServiceType_Name { get; set; } = string.Empty;
        public string FinanceType_Name { get; set; } = string.Empty;
    }
    /// <summary>
    /// Procurement details of an asset, reached through
    /// AssetCommercialIOModel.AssetCommercialProcurementInfo; its strings start empty and its IDs
    /// and dates are nullable.
    /// </summary>
    public class AssetCommercialProcurementDataIOModel
    {
        public int? VendorID { get; set; }
        public int? VendorContactPersonID { get; set; }
        public int? ArticleID { get; set; }
        public string ManuPartNumber { get; set; } = string.Empty;
        public string OrderNumber { get; set; } = string.Empty;
        public string ExtOrderNumber { get; set; } = string.Empty;
        public DateTime? PurchaseAt { get; set; }
        public string SaleOrderNumber { get; set; } = string.Empty;
        public DateTime? DeliveryDate { get; set; }
        public string DeliveryNote { get; set; } = string.Empty;
        public decimal? PurchasePrice { get; set; }
        public double? TaxRate { get; set; }
        /// <summary>
        /// Non-nullable, so it starts false and reads false when omitted.
        /// </summary>
        public bool LockAutoTaxRate { get; set; }
        public string InvoiceNo { get; set; } = string.Empty;
        public int? PurchaseOrderID { get; set; }
        public int? SaleOrderID { get; set; }
        public DateTime? InvoiceAt { get; set; }
        /// <summary>
        /// Stored next to PurchasePrice and TaxRate but not computed from them, so a change to
        /// either leaves this value as it was until it is reassigned.
        /// </summary>
        public decimal? PurchasePriceWithTax { get; set; }
        /// <summary>
        /// Kept as its own nullable value, and nothing in the class derives it from PurchaseAt.
        /// </summary>
        public int? AgeInMonth { get; set; }
        public string Vendor_VendorName { get; set; } = string.Empty;
        public string Article_ArticleNo { get; set; } = string.Empty;
    }

    /// <summary>
    /// Cost-center record holding both CompanyCodeID and a nullable CompanyCodeInfo, and nothing
    /// here keeps the ID equal to the one inside the nested object.
    /// </summary>
    public class CostCenterFullInfoIOModel
    {
        public int? CostCenterID { get; set; }
        public string CostCenterName { get; set; } = string.Empty;
        public string? CostCenterDescription { get; set; }
        public int? CompanyCodeID { get; set; }
        public GenerateFromClassic.CompanyCodeIOModel? CompanyCodeInfo { get; set; }
        public string? Leader { get; set; }
        public int? LeaderID { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public double? VATExemptionRate { get; set; }
    }
    /// <summary>
    /// Pairs one asset with one tree node. Both IDs are non-nullable longs, so an unset one reads
    /// 0.
    /// </summary>
    public class GetEnBlocIOModel
    {
        public long AssetID { get; set; }
        public long TreeNodeID { get; set; }
    }
}
