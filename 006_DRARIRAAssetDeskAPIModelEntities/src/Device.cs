/*
 * Device holds everything stored about one machine: a flat set of scalar columns keyed by
 * DeviceID, three optional single references, and 58 child collections. Several of the child types
 * in this document, such as DeviceComp, DeviceInv, DeviceMDLogGroup and DeviceNWConfig, point back
 * to it through their own DeviceID and Device members. The class holds data only. No member
 * computes, validates or synchronises anything, so each ID and its matching navigation are set
 * independently by whoever fills the object. The constructor gives each collection an empty
 * HashSet, so a fresh instance can be walked or appended to without null checks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using DRARIRA.AssetDesk.API.Core.Models;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class Device : IEntity
    {
        /// <summary>
        /// Every one of the 58 collection properties declared below is assigned here and nowhere
        /// else in the class, so a collection property added without a line here would start as
        /// null. A HashSet ignores an item already present under the element type's equality, so
        /// adding the same child object twice keeps one copy.
        /// </summary>
        public Device()
        {
            ApplicationMeteringEvents = new HashSet<ApplicationMeteringEvent>();
            CommercialDevDatas = new HashSet<CommercialDevData>();
            Complaints = new HashSet<Complaint>();
            DeviceComps = new HashSet<DeviceComp>();
            DeviceInvs = new HashSet<DeviceInv>();
            DeviceMDLogGroups = new HashSet<DeviceMDLogGroup>();
            DeviceNWConfigs = new HashSet<DeviceNWConfig>();
            DeviceVirtuals = new HashSet<DeviceVirtual>();
            HWBaseBoards = new HashSet<HWBaseBoard>();
            HWBatterys = new HashSet<HWBattery>();
            HWCards = new HashSet<HWCard>();
            HWChassiss = new HashSet<HWChassis>();
            HWControllers = new HashSet<HWController>();
            HWControllerChannels = new HashSet<HWControllerChannel>();
            HWCPUs = new HashSet<HWCPU>();
            HWDeviceVMs = new HashSet<HWDeviceVM>();
            HWHistories = new HashSet<HWHistorie>();
            HWLogicalDisks = new HashSet<HWLogicalDisk>();
            HWMobileCameras = new HashSet<HWMobileCamera>();
            HWMobileDisplays = new HashSet<HWMobileDisplay>();
            HWMobilePhones = new HashSet<HWMobilePhone>();
            HWMobileSensors = new HashSet<HWMobileSensor>();
            HWMonitors = new HashSet<HWMonitor>();
            HWMonitorDesktops = new HashSet<HWMonitorDesktop>();
            HWPeripheries = new HashSet<HWPeripherie>();
            HWPhysMems = new HashSet<HWPhysMem>();
            HWPrinters = new HashSet<HWPrinter>();
            HWStorages = new HashSet<HWStorage>();
            HWSystemInfos = new HashSet<HWSystemInfo>();
            HWTPMs = new HashSet<HWTPM>();
            HWUSBs = new HashSet<HWUSB>();
            InspectionLabels = new HashSet<InspectionLabel>();
            LocalDevInfos = new HashSet<LocalDevInfo>();
            NWAccesss = new HashSet<NWAccess>();
            NWAccessIPAddresss = new HashSet<NWAccessIPAddress>();
            NWAccessIPAddressV6s = new HashSet<NWAccessIPAddressV6>();
            NWConnections = new HashSet<NWConnection>();
            NWShares = new HashSet<NWShare>();
            RoomPlanObjects = new HashSet<RoomPlanObject>();
            SNMPPRIVATEs = new HashSet<SNMPPRIVATE>();
            SNMPSYSTEMs = new HashSet<SNMPSYSTEM>();
            SWBioss = new HashSet<SWBios>();
            SWEnvironmentServices = new HashSet<SWEnvironmentService>();
            SWFeatures = new HashSet<SWFeature>();
            SWHistories = new HashSet<SWHistorie>();
            SWHotfixs = new HashSet<SWHotfix>();
            SWMobileApps = new HashSet<SWMobileApp>();
            SWMobileOSs = new HashSet<SWMobileOS>();
            SWOSAdminGroupMembers = new HashSet<SWOSAdminGroupMember>();
            SWOSLocalUsers = new HashSet<SWOSLocalUser>();
            SWPageFileUsages = new HashSet<SWPageFileUsage>();
            SWProducts = new HashSet<SWProduct>();
            SWServerFeatures = new HashSet<SWServerFeature>();
            SWWindowsUpdates = new HashSet<SWWindowsUpdate>();
            UserDefInfosChattels = new HashSet<UserDefInfosChattel>();
            UserDefInfosDevices = new HashSet<UserDefInfosDevice>();
            UserDefInfosGenerals = new HashSet<UserDefInfosGeneral>();
            UserDefInfosObjectAbstracts = new HashSet<UserDefInfosObjectAbstract>();
        }

        /// <summary>
        /// [Key] from System.ComponentModel.DataAnnotations marks DeviceID as the primary key. As a
        /// plain int it reads 0 until a value is assigned.
        /// </summary>
        [Key]
        public int DeviceID { get; set; }
        public string? DomainName { get; set; }
        public string? HostName { get; set; }
        public string? DeviceName { get; set; }
        /// <summary>
        /// DeviceTypeID, DeviceScannerID and InspectionMethodID sit beside the DeviceType,
        /// DeviceScanner and InspectionMethod navigations at the end of the class. All are plain
        /// auto-properties, so setting an ID neither fetches nor changes the object, and setting
        /// the object leaves the ID untouched.
        /// </summary>
        public int? DeviceTypeID { get; set; }
        public int? DeviceScannerID { get; set; }
        /// <summary>
        /// bool? gives three states: true, false and null when nothing was recorded. Readers must
        /// handle null, for example with IsVirtual == true, which treats null the same as false.
        /// </summary>
        public bool? IsVirtual { get; set; }
        public int? PhysMem { get; set; }
        public string? OS { get; set; }
        public string? OSVersion { get; set; }
        public DateTime? OSInstDate { get; set; }
        public string? SerialNo { get; set; }
        public string? SerialNoChassis { get; set; }
        public string? Descr { get; set; }
        public string? Model { get; set; }
        public string? Manufacturer { get; set; }
        public string? PROM { get; set; }
        public string? PrimOwner { get; set; }
        /// <summary>
        /// The address fields are free text that nothing here parses or validates, so IPv4 and IPv6
        /// values are kept exactly as written. IPAddressForSearch is a separate string and is not
        /// derived from IPAddress by this class.
        /// </summary>
        public string? IPAddress { get; set; }
        public string? IPAddressForSearch { get; set; }
        public string? MACAddress { get; set; }
        public string? IPAddressV6 { get; set; }
        /// <summary>
        /// IPv6PrefixLength has no range check, so values outside the 0 to 128 that IPv6 allows are
        /// not rejected here.
        /// </summary>
        public int? IPv6PrefixLength { get; set; }
        public long? UpTime { get; set; }
        public string? DNS1 { get; set; }
        public string? DNS2 { get; set; }
        public string? WINS1 { get; set; }
        public string? WINS2 { get; set; }
        public string? DefGateway { get; set; }
        public string? Monitor { get; set; }
        public string? CPUName { get; set; }
        public DateTime? ScanTime { get; set; }
        public string? ScanStatus { get; set; }
        public string? ScanError { get; set; }
        public DateTime? FirstAudit { get; set; }
        public DateTime? LastMove { get; set; }
        public int? ManualInput { get; set; }
        public string? UserName { get; set; }
        public string? Configuration { get; set; }
        public string? Equipment { get; set; }
        public string? Connection { get; set; }
        public string? PowerMngmt { get; set; }
        public string? Type { get; set; }
        public string? Notice { get; set; }
        /// <summary>
        /// Both cost sums are decimal?, so amounts keep exact base-10 digits. This class does not
        /// compute either sum from any collection, so each holds whatever was last written to it.
        /// </summary>
        public decimal? SumObjectBookCosts { get; set; }
        public decimal? SumObjectBookCostsWithTax { get; set; }
        /// <summary>
        /// These two usage IDs have no navigation property in this class, so resolving them takes a
        /// separate lookup by number.
        /// </summary>
        public int? DeviceUsageID1 { get; set; }
        public int? DeviceUsageID2 { get; set; }
        /// <summary>
        /// The Lock flags are bool? like IsVirtual, and nothing in this class reads them. Setting a
        /// flag does not stop its neighbour from changing; for example, Model can still be assigned
        /// while LockModel is true.
        /// </summary>
        public bool? LockModel { get; set; }
        public bool? LockManufacturer { get; set; }
        public bool? LockOS { get; set; }
        public bool? LockPhysMem { get; set; }
        public bool? LockDesc { get; set; }
        public bool? LockSerialNo { get; set; }
        public bool? LockSerialNoChassis { get; set; }
        public bool? LockPROM { get; set; }
        public bool? LockPrimOwner { get; set; }
        public bool? LockMonitor { get; set; }
        public bool? LockDeviceName { get; set; }
        public bool? LockCPUName { get; set; }
        public bool? LockIsVirtual { get; set; }
        public bool? LockObjectType { get; set; }
        public DateTime? ImportDate { get; set; }
        public string? SubnetMask { get; set; }
        public string? Dimension { get; set; }
        public string? Resolution { get; set; }
        /// <summary>
        /// The memory and count fields are independent int? values. The type does not keep
        /// FreeInternalMemory at or below InternalMemory, nor RAMAvailable in any relation to
        /// RAMThreshold.
        /// </summary>
        public int? InternalMemory { get; set; }
        public int? ExternalMemory { get; set; }
        public int? RAMThreshold { get; set; }
        public int? RAMAvailable { get; set; }
        public string? Kernel { get; set; }
        public string? Hardware { get; set; }
        public int? FreeInternalMemory { get; set; }
        public int? FreeExternalMemory { get; set; }
        public int? NumberOfNetworkcard { get; set; }
        public int? NumberOfHostBusAdapter { get; set; }
        public string? ScannedBy { get; set; }
        public DateTime? ServiceCreateDate { get; set; }
        public string? ServiceVersion { get; set; }
        public string? ServiceProfileName { get; set; }
        public int? InspectionMethodID { get; set; }
        public DateTime? LastInventoryDate { get; set; }
        public bool? IsPrivate { get; set; }
        /// <summary>
        /// The dimensions are double?, which cannot hold every decimal fraction exactly; 0.1 + 0.2
        /// == 0.3 is false for doubles, which matters if these are compared for equality.
        /// </summary>
        public double? HeightCM { get; set; }
        public double? WidthCM { get; set; }
        public double? LengthCM { get; set; }
        public DateTime? CreateDate { get; set; }
        public string? CreateUser { get; set; }
        public string? CreateLogOnUser { get; set; }
        /// <summary>
        /// Unlike most timestamps here, LastUpdate is a non-nullable DateTime, so it never reads
        /// null and holds DateTime.MinValue until it is set.
        /// </summary>
        public DateTime LastUpdate { get; set; }
        public string? LastUpdateUser { get; set; }
        public string? LastUpdateLogOnUser { get; set; }
        public string? ADguid { get; set; }
        /// <summary>
        /// old_Height, old_Width and old_Depth are plain strings, and nothing in this class
        /// converts them to or from the double size fields.
        /// </summary>
        public string? old_Height { get; set; }
        public string? old_Width { get; set; }
        public string? old_Depth { get; set; }
        /// <summary>
        /// AssetLifeStatus is a non-nullable int, so a new Device reads 0 here until one is
        /// assigned. The meaning of each number is not defined in this class.
        /// </summary>
        public int AssetLifeStatus { get; set; }
        public string? MonPlugAndPlayID { get; set; }

        /// <summary>
        /// The three single references are nullable and virtual. Virtual lets a derived type
        /// override their accessors, and null is the normal state whenever the related object has
        /// not been assigned.
        /// </summary>
        public virtual DeviceScanner? DeviceScanner { get; set; }
        public virtual DeviceType? DeviceType { get; set; }
        public virtual InspectionMethod? InspectionMethod { get; set; }
        /// <summary>
        /// The collections are typed as ICollection but start as HashSet from the constructor. Any
        /// other ICollection can be put in through the public setter, so set behaviour is only
        /// certain until a collection is replaced.
        /// </summary>
        public virtual ICollection<ApplicationMeteringEvent> ApplicationMeteringEvents { get; set; }
        public virtual ICollection<CommercialDevData> CommercialDevDatas { get; set; }
        public virtual ICollection<Complaint> Complaints { get; set; }
        public virtual ICollection<DeviceComp> DeviceComps { get; set; }
        public virtual ICollection<DeviceInv> DeviceInvs { get; set; }
        public virtual ICollection<DeviceMDLogGroup> DeviceMDLogGroups { get; set; }
        public virtual ICollection<DeviceNWConfig> DeviceNWConfigs { get; set; }
        public virtual ICollection<DeviceVirtual> DeviceVirtuals { get; set; }
        public virtual ICollection<HWBaseBoard> HWBaseBoards { get; set; }
        public virtual ICollection<HWBattery> HWBatterys { get; set; }
        public virtual ICollection<HWCard> HWCards { get; set; }
        public virtual ICollection<HWChassis> HWChassiss { get; set; }
        public virtual ICollection<HWController> HWControllers { get; set; }
        public virtual ICollection<HWControllerChannel> HWControllerChannels { get; set; }
        public virtual ICollection<HWCPU> HWCPUs { get; set; }
        public virtual ICollection<HWDeviceVM> HWDeviceVMs { get; set; }
        public virtual ICollection<HWHistorie> HWHistories { get; set; }
        public virtual ICollection<HWLogicalDisk> HWLogicalDisks { get; set; }
        public virtual ICollection<HWMobileCamera> HWMobileCameras { get; set; }
        public virtual ICollection<HWMobileDisplay> HWMobileDisplays { get; set; }
        public virtual ICollection<HWMobilePhone> HWMobilePhones { get; set; }
        public virtual ICollection<HWMobileSensor> HWMobileSensors { get; set; }
        public virtual ICollection<HWMonitor> HWMonitors { get; set; }
        public virtual ICollection<HWMonitorDesktop> HWMonitorDesktops { get; set; }
        public virtual ICollection<HWPeripherie> HWPeripheries { get; set; }
        public virtual ICollection<HWPhysMem> HWPhysMems { get; set; }
        public virtual ICollection<HWPrinter> HWPrinters { get; set; }
        public virtual ICollection<HWStorage> HWStorages { get; set; }
        public virtual ICollection<HWSystemInfo> HWSystemInfos { get; set; }
        public virtual ICollection<HWTPM> HWTPMs { get; set; }
        public virtual ICollection<HWUSB> HWUSBs { get; set; }
        public virtual ICollection<InspectionLabel> InspectionLabels { get; set; }
        public virtual ICollection<LocalDevInfo> LocalDevInfos { get; set; }
        public virtual ICollection<NWAccess> NWAccesss { get; set; }
        public virtual ICollection<NWAccessIPAddress> NWAccessIPAddresss { get; set; }
        public virtual ICollection<NWAccessIPAddressV6> NWAccessIPAddressV6s { get; set; }
        public virtual ICollection<NWConnection> NWConnections { get; set; }
        public virtual ICollection<NWShare> NWShares { get; set; }
        public virtual ICollection<RoomPlanObject> RoomPlanObjects { get; set; }
        public virtual ICollection<SNMPPRIVATE> SNMPPRIVATEs { get; set; }
        public virtual ICollection<SNMPSYSTEM> SNMPSYSTEMs { get; set; }
        public virtual ICollection<SWBios> SWBioss { get; set; }
        public virtual ICollection<SWEnvironmentService> SWEnvironmentServices { get; set; }
        public virtual ICollection<SWFeature> SWFeatures { get; set; }
        public virtual ICollection<SWHistorie> SWHistories { get; set; }
        public virtual ICollection<SWHotfix> SWHotfixs { get; set; }
        public virtual ICollection<SWMobileApp> SWMobileApps { get; set; }
        public virtual ICollection<SWMobileOS> SWMobileOSs { get; set; }
        public virtual ICollection<SWOSAdminGroupMember> SWOSAdminGroupMembers { get; set; }
        public virtual ICollection<SWOSLocalUser> SWOSLocalUsers { get; set; }
        public virtual ICollection<SWPageFileUsage> SWPageFileUsages { get; set; }
        public virtual ICollection<SWProduct> SWProducts { get; set; }
        public virtual ICollection<SWServerFeature> SWServerFeatures { get; set; }
        public virtual ICollection<SWWindowsUpdate> SWWindowsUpdates { get; set; }
        public virtual ICollection<UserDefInfosChattel> UserDefInfosChattels { get; set; }
        public virtual ICollection<UserDefInfosDevice> UserDefInfosDevices { get; set; }
        public virtual ICollection<UserDefInfosGeneral> UserDefInfosGenerals { get; set; }
        public virtual ICollection<UserDefInfosObjectAbstract> UserDefInfosObjectAbstracts { get; set; }
    }
}
