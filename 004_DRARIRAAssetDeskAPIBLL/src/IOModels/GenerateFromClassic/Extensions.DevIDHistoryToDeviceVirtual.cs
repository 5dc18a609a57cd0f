using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

/// <summary>
/// Field by field copies between entities and their models, as the services call them; list forms map each item.
/// </summary>
public static partial class Extensions
{
    public static DevIDHistoryIOModel ToDevIDHistoryIOModel(this DevIDHistory entity) => new()
    {
        DevIDHistoryID = entity.DevIDHistoryID,
        OldName = entity.OldName,
        OldDomain = entity.OldDomain,
        NewName = entity.NewName,
        NewDomain = entity.NewDomain,
        DevSubstituteID = entity.DevSubstituteID,
        LastUpdate = entity.LastUpdate,
        LastUpdateUser = entity.LastUpdateUser,
        LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
    };

    public static List<DevIDHistoryIOModel> ToDevIDHistoryIOModel(this List<DevIDHistory> entity) => entity.Select(x => x.ToDevIDHistoryIOModel()).ToList();

    public static DevIDHistory ToDevIDHistory(this DevIDHistoryIOModel model) => new()
    {
        DevIDHistoryID = model.DevIDHistoryID,
        OldName = model.OldName,
        OldDomain = model.OldDomain,
        NewName = model.NewName,
        NewDomain = model.NewDomain,
        DevSubstituteID = model.DevSubstituteID,
        LastUpdate = model.LastUpdate,
        LastUpdateUser = model.LastUpdateUser,
        LastUpdateLogOnUser = model.LastUpdateLogOnUser,
    };

    public static DeviceIOModel ToDeviceIOModel(this Device entity) => new()
    {
        DeviceID = entity.DeviceID,
        DomainName = entity.DomainName,
        HostName = entity.HostName,
        DeviceName = entity.DeviceName,
        DeviceTypeID = entity.DeviceTypeID,
        DeviceScannerID = entity.DeviceScannerID,
        IsVirtual = entity.IsVirtual,
        PhysMem = entity.PhysMem,
        OS = entity.OS,
        OSVersion = entity.OSVersion,
        OSInstDate = entity.OSInstDate,
        SerialNo = entity.SerialNo,
        SerialNoChassis = entity.SerialNoChassis,
        Descr = entity.Descr,
        Model = entity.Model,
        Manufacturer = entity.Manufacturer,
        PROM = entity.PROM,
        PrimOwner = entity.PrimOwner,
        IPAddress = entity.IPAddress,
        IPAddressForSearch = entity.IPAddressForSearch,
        MACAddress = entity.MACAddress,
        IPAddressV6 = entity.IPAddressV6,
        IPv6PrefixLength = entity.IPv6PrefixLength,
        UpTime = entity.UpTime,
        DNS1 = entity.DNS1,
        DNS2 = entity.DNS2,
        WINS1 = entity.WINS1,
        WINS2 = entity.WINS2,
        DefGateway = entity.DefGateway,
        Monitor = entity.Monitor,
        CPUName = entity.CPUName,
        ScanTime = entity.ScanTime,
        ScanStatus = entity.ScanStatus,
        ScanError = entity.ScanError,
        FirstAudit = entity.FirstAudit,
        LastMove = entity.LastMove,
        ManualInput = entity.ManualInput,
        UserName = entity.UserName,
        Configuration = entity.Configuration,
        Equipment = entity.Equipment,
        Connection = entity.Connection,
        PowerMngmt = entity.PowerMngmt,
        Type = entity.Type,
        Notice = entity.Notice,
        SumObjectBookCosts = entity.SumObjectBookCosts,
        SumObjectBookCostsWithTax = entity.SumObjectBookCostsWithTax,
        DeviceUsageID1 = entity.DeviceUsageID1,
        DeviceUsageID2 = entity.DeviceUsageID2,
        LockModel = entity.LockModel,
        LockManufacturer = entity.LockManufacturer,
        LockOS = entity.LockOS,
        LockPhysMem = entity.LockPhysMem,
        LockDesc = entity.LockDesc,
        LockSerialNo = entity.LockSerialNo,
        LockSerialNoChassis = entity.LockSerialNoChassis,
        LockPROM = entity.LockPROM,
        LockPrimOwner = entity.LockPrimOwner,
        LockMonitor = entity.LockMonitor,
        LockDeviceName = entity.LockDeviceName,
        LockCPUName = entity.LockCPUName,
        LockIsVirtual = entity.LockIsVirtual,
        LockObjectType = entity.LockObjectType,
        ImportDate = entity.ImportDate,
        SubnetMask = entity.SubnetMask,
        Dimension = entity.Dimension,
        Resolution = entity.Resolution,
        InternalMemory = entity.InternalMemory,
        ExternalMemory = entity.ExternalMemory,
        RAMThreshold = entity.RAMThreshold,
        RAMAvailable = entity.RAMAvailable,
        Kernel = entity.Kernel,
        Hardware = entity.Hardware,
        FreeInternalMemory = entity.FreeInternalMemory,
        FreeExternalMemory = entity.FreeExternalMemory,
        NumberOfNetworkcard = entity.NumberOfNetworkcard,
        NumberOfHostBusAdapter = entity.NumberOfHostBusAdapter,
        ScannedBy = entity.ScannedBy,
        ServiceCreateDate = entity.ServiceCreateDate,
        ServiceVersion = entity.ServiceVersion,
        ServiceProfileName = entity.ServiceProfileName,
        InspectionMethodID = entity.InspectionMethodID,
        LastInventoryDate = entity.LastInventoryDate,
        IsPrivate = entity.IsPrivate,
        HeightCM = entity.HeightCM,
        WidthCM = entity.WidthCM,
        LengthCM = entity.LengthCM,
        CreateDate = entity.CreateDate,
        CreateUser = entity.CreateUser,
        CreateLogOnUser = entity.CreateLogOnUser,
        LastUpdate = entity.LastUpdate,
        LastUpdateUser = entity.LastUpdateUser,
        LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
        ADguid = entity.ADguid,
        old_Height = entity.old_Height,
        old_Width = entity.old_Width,
        old_Depth = entity.old_Depth,
        AssetLifeStatus = entity.AssetLifeStatus,
        MonPlugAndPlayID = entity.MonPlugAndPlayID,
    };

    public static List<DeviceIOModel> ToDeviceIOModel(this List<Device> entity) => entity.Select(x => x.ToDeviceIOModel()).ToList();

    public static Device ToDevice(this DeviceIOModel model) => new()
    {
        DeviceID = model.DeviceID,
        DomainName = model.DomainName,
        HostName = model.HostName,
        DeviceName = model.DeviceName,
        DeviceTypeID = model.DeviceTypeID,
        DeviceScannerID = model.DeviceScannerID,
        IsVirtual = model.IsVirtual,
        PhysMem = model.PhysMem,
        OS = model.OS,
        OSVersion = model.OSVersion,
        OSInstDate = model.OSInstDate,
        SerialNo = model.SerialNo,
        SerialNoChassis = model.SerialNoChassis,
        Descr = model.Descr,
        Model = model.Model,
        Manufacturer = model.Manufacturer,
        PROM = model.PROM,
        PrimOwner = model.PrimOwner,
        IPAddress = model.IPAddress,
        IPAddressForSearch = model.IPAddressForSearch,
        MACAddress = model.MACAddress,
        IPAddressV6 = model.IPAddressV6,
        IPv6PrefixLength = model.IPv6PrefixLength,
        UpTime = model.UpTime,
        DNS1 = model.DNS1,
        DNS2 = model.DNS2,
        WINS1 = model.WINS1,
        WINS2 = model.WINS2,
        DefGateway = model.DefGateway,
        Monitor = model.Monitor,
        CPUName = model.CPUName,
        ScanTime = model.ScanTime,
        ScanStatus = model.ScanStatus,
        ScanError = model.ScanError,
        FirstAudit = model.FirstAudit,
        LastMove = model.LastMove,
        ManualInput = model.ManualInput,
        UserName = model.UserName,
        Configuration = model.Configuration,
        Equipment = model.Equipment,
        Connection = model.Connection,
        PowerMngmt = model.PowerMngmt,
        Type = model.Type,
        Notice = model.Notice,
        SumObjectBookCosts = model.SumObjectBookCosts,
        SumObjectBookCostsWithTax = model.SumObjectBookCostsWithTax,
        DeviceUsageID1 = model.DeviceUsageID1,
        DeviceUsageID2 = model.DeviceUsageID2,
        LockModel = model.LockModel,
        LockManufacturer = model.LockManufacturer,
        LockOS = model.LockOS,
        LockPhysMem = model.LockPhysMem,
        LockDesc = model.LockDesc,
        LockSerialNo = model.LockSerialNo,
        LockSerialNoChassis = model.LockSerialNoChassis,
        LockPROM = model.LockPROM,
        LockPrimOwner = model.LockPrimOwner,
        LockMonitor = model.LockMonitor,
        LockDeviceName = model.LockDeviceName,
        LockCPUName = model.LockCPUName,
        LockIsVirtual = model.LockIsVirtual,
        LockObjectType = model.LockObjectType,
        ImportDate = model.ImportDate,
        SubnetMask = model.SubnetMask,
        Dimension = model.Dimension,
        Resolution = model.Resolution,
        InternalMemory = model.InternalMemory,
        ExternalMemory = model.ExternalMemory,
        RAMThreshold = model.RAMThreshold,
        RAMAvailable = model.RAMAvailable,
        Kernel = model.Kernel,
        Hardware = model.Hardware,
        FreeInternalMemory = model.FreeInternalMemory,
        FreeExternalMemory = model.FreeExternalMemory,
        NumberOfNetworkcard = model.NumberOfNetworkcard,
        NumberOfHostBusAdapter = model.NumberOfHostBusAdapter,
        ScannedBy = model.ScannedBy,
        ServiceCreateDate = model.ServiceCreateDate,
        ServiceVersion = model.ServiceVersion,
        ServiceProfileName = model.ServiceProfileName,
        InspectionMethodID = model.InspectionMethodID,
        LastInventoryDate = model.LastInventoryDate,
        IsPrivate = model.IsPrivate,
        HeightCM = model.HeightCM,
        WidthCM = model.WidthCM,
        LengthCM = model.LengthCM,
        CreateDate = model.CreateDate,
        CreateUser = model.CreateUser,
        CreateLogOnUser = model.CreateLogOnUser,
        LastUpdate = model.LastUpdate,
        LastUpdateUser = model.LastUpdateUser,
        LastUpdateLogOnUser = model.LastUpdateLogOnUser,
        ADguid = model.ADguid,
        old_Height = model.old_Height,
        old_Width = model.old_Width,
        old_Depth = model.old_Depth,
        AssetLifeStatus = model.AssetLifeStatus,
        MonPlugAndPlayID = model.MonPlugAndPlayID,
    };

    public static DeviceMDLogGroupIOModel ToDeviceMDLogGroupIOModel(this DeviceMDLogGroup entity) => new()
    {
        DeviceMDLogGroupID = entity.DeviceMDLogGroupID,
        DeviceID = entity.DeviceID,
        LocationID = entity.LocationID,
        BuildingID = entity.BuildingID,
        FloorID = entity.FloorID,
        RoomID = entity.RoomID,
        DepartmentID = entity.DepartmentID,
        EmployeeID = entity.EmployeeID,
        ResponsibleEmployeeID = entity.ResponsibleEmployeeID,
        CostCenterID = entity.CostCenterID,
        BudgetID = entity.BudgetID,
        CostUnit = entity.CostUnit,
        LastUpdate = entity.LastUpdate,
    };

    public static DeviceMDLogGroup ToDeviceMDLogGroup(this DeviceMDLogGroupIOModel model) => new()
    {
        DeviceMDLogGroupID = model.DeviceMDLogGroupID,
        DeviceID = model.DeviceID,
        LocationID = model.LocationID,
        BuildingID = model.BuildingID,
        FloorID = model.FloorID,
        RoomID = model.RoomID,
        DepartmentID = model.DepartmentID,
        EmployeeID = model.EmployeeID,
        ResponsibleEmployeeID = model.ResponsibleEmployeeID,
        CostCenterID = model.CostCenterID,
        BudgetID = model.BudgetID,
        CostUnit = model.CostUnit,
        LastUpdate = model.LastUpdate,
    };

    public static DeviceNWConfigIOModel ToDeviceNWConfigIOModel(this DeviceNWConfig entity) => new()
    {
        DeviceNWConfigID = entity.DeviceNWConfigID,
        DeviceID = entity.DeviceID,
        PlugSocketNo = entity.PlugSocketNo,
        PortNo = entity.PortNo,
        LastUpdate = entity.LastUpdate,
        LastUpdateUser = entity.LastUpdateUser,
        LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
    };

    public static List<DeviceNWConfigIOModel> ToDeviceNWConfigIOModel(this List<DeviceNWConfig> entity) => entity.Select(x => x.ToDeviceNWConfigIOModel()).ToList();

    public static DeviceNWConfig ToDeviceNWConfig(this DeviceNWConfigIOModel model) => new()
    {
        DeviceNWConfigID = model.DeviceNWConfigID,
        DeviceID = model.DeviceID,
        PlugSocketNo = model.PlugSocketNo,
        PortNo = model.PortNo,
        LastUpdate = model.LastUpdate,
        LastUpdateUser = model.LastUpdateUser,
        LastUpdateLogOnUser = model.LastUpdateLogOnUser,
    };

    public static DeviceNWConfigToVLANIOModel ToDeviceNWConfigToVLANIOModel(this DeviceNWConfigToVLAN entity) => new()
    {
        DeviceNWConfigToVLANID = entity.DeviceNWConfigToVLANID,
        DeviceNWConfigID = entity.DeviceNWConfigID,
        VLANID = entity.VLANID,
        IsTagged = entity.IsTagged,
        LastUpdate = entity.LastUpdate,
        LastUpdateUser = entity.LastUpdateUser,
        LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
    };

    public static List<DeviceNWConfigToVLANIOModel> ToDeviceNWConfigToVLANIOModel(this List<DeviceNWConfigToVLAN> entity) => entity.Select(x => x.ToDeviceNWConfigToVLANIOModel()).ToList();

    public static DeviceNWConfigToVLAN ToDeviceNWConfigToVLAN(this DeviceNWConfigToVLANIOModel model) => new()
    {
        DeviceNWConfigToVLANID = model.DeviceNWConfigToVLANID,
        DeviceNWConfigID = model.DeviceNWConfigID,
        VLANID = model.VLANID,
        IsTagged = model.IsTagged,
        LastUpdate = model.LastUpdate,
        LastUpdateUser = model.LastUpdateUser,
        LastUpdateLogOnUser = model.LastUpdateLogOnUser,
    };

    public static DeviceNWConnectionIOModel ToDeviceNWConnectionIOModel(this DeviceNWConnection entity) => new()
    {
        DeviceNWConnectionID = entity.DeviceNWConnectionID,
        FromDeviceNWConfigID = entity.FromDeviceNWConfigID,
        ToDeviceNWConfigID = entity.ToDeviceNWConfigID,
        Cabling = entity.Cabling,
        Bandwidth = entity.Bandwidth,
        Remark = entity.Remark,
        LastUpdate = entity.LastUpdate,
        LastUpdateUser = entity.LastUpdateUser,
        LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
    };

    public static List<DeviceNWConnectionIOModel> ToDeviceNWConnectionIOModel(this List<DeviceNWConnection> entity) => entity.Select(x => x.ToDeviceNWConnectionIOModel()).ToList();

    public static DeviceNWConnection ToDeviceNWConnection(this DeviceNWConnectionIOModel model) => new()
    {
        DeviceNWConnectionID = model.DeviceNWConnectionID,
        FromDeviceNWConfigID = model.FromDeviceNWConfigID,
        ToDeviceNWConfigID = model.ToDeviceNWConfigID,
        Cabling = model.Cabling,
        Bandwidth = model.Bandwidth,
        Remark = model.Remark,
        LastUpdate = model.LastUpdate,
        LastUpdateUser = model.LastUpdateUser,
        LastUpdateLogOnUser = model.LastUpdateLogOnUser,
    };

    public static DeviceNWNumberOfPortIOModel ToDeviceNWNumberOfPortIOModel(this DeviceNWNumberOfPort entity) => new()
    {
        DeviceNWNumberOfPortID = entity.DeviceNWNumberOfPortID,
        RefType = entity.RefType,
        RefID = entity.RefID,
        NumberOfPorts = entity.NumberOfPorts,
    };

    public static List<DeviceNWNumberOfPortIOModel> ToDeviceNWNumberOfPortIOModel(this List<DeviceNWNumberOfPort> entity) => entity.Select(x => x.ToDeviceNWNumberOfPortIOModel()).ToList();

    public static DeviceNWNumberOfPort ToDeviceNWNumberOfPort(this DeviceNWNumberOfPortIOModel model) => new()
    {
        DeviceNWNumberOfPortID = model.DeviceNWNumberOfPortID,
        RefType = model.RefType,
        RefID = model.RefID,
        NumberOfPorts = model.NumberOfPorts,
    };

    public static DeviceNWPortIOModel ToDeviceNWPortIOModel(this DeviceNWPort entity) => new()
    {
        DeviceNWPortID = entity.DeviceNWPortID,
        RefType = entity.RefType,
        RefID = entity.RefID,
        PortNo = entity.PortNo,
    };

    public static List<DeviceNWPortIOModel> ToDeviceNWPortIOModel(this List<DeviceNWPort> entity) => entity.Select(x => x.ToDeviceNWPortIOModel()).ToList();

    public static DeviceNWPort ToDeviceNWPort(this DeviceNWPortIOModel model) => new()
    {
        DeviceNWPortID = model.DeviceNWPortID,
        RefType = model.RefType,
        RefID = model.RefID,
        PortNo = model.PortNo,
    };

    public static DeviceScannerIOModel ToDeviceScannerIOModel(this DeviceScanner entity) => new()
    {
        DeviceScannerID = entity.DeviceScannerID,
        DeviceGroupID = entity.DeviceGroupID,
        ScannerName = entity.ScannerName,
    };

    public static List<DeviceScannerIOModel> ToDeviceScannerIOModel(this List<DeviceScanner> entity) => entity.Select(x => x.ToDeviceScannerIOModel()).ToList();

    public static DeviceScanner ToDeviceScanner(this DeviceScannerIOModel model) => new()
    {
        DeviceScannerID = model.DeviceScannerID,
        DeviceGroupID = model.DeviceGroupID,
        ScannerName = model.ScannerName,
    };

    public static DeviceTypeIOModel ToDeviceTypeIOModel(this DeviceType entity) => new()
    {
        DeviceTypeID = entity.DeviceTypeID,
        DeviceGroupID = entity.DeviceGroupID,
        TypeName = entity.TypeName,
        IconOK = entity.IconOK,
        IconErr = entity.IconErr,
        IsDefaultOfObjectGroup = entity.IsDefaultOfObjectGroup,
        IsNWElementByDefault = entity.IsNWElementByDefault,
        IsSystemEntry = entity.IsSystemEntry,
        RefType = entity.RefType,
        RoomObjectType = entity.RoomObjectType,
        LastUpdate = entity.LastUpdate,
        LastUpdateUser = entity.LastUpdateUser,
        LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
    };

    public static List<DeviceTypeIOModel> ToDeviceTypeIOModel(this List<DeviceType> entity) => entity.Select(x => x.ToDeviceTypeIOModel()).ToList();

    public static DeviceType ToDeviceType(this DeviceTypeIOModel model) => new()
    {
        DeviceTypeID = model.DeviceTypeID,
        DeviceGroupID = model.DeviceGroupID,
        TypeName = model.TypeName,
        IconOK = model.IconOK,
        IconErr = model.IconErr,
        IsDefaultOfObjectGroup = model.IsDefaultOfObjectGroup,
        IsNWElementByDefault = model.IsNWElementByDefault,
        IsSystemEntry = model.IsSystemEntry,
        RefType = model.RefType,
        RoomObjectType = model.RoomObjectType,
        LastUpdate = model.LastUpdate,
        LastUpdateUser = model.LastUpdateUser,
        LastUpdateLogOnUser = model.LastUpdateLogOnUser,
    };

    public static DeviceUsageIOModel ToDeviceUsageIOModel(this DeviceUsage entity) => new()
    {
        DeviceUsageID = entity.DeviceUsageID,
        Groupname = entity.Groupname,
        Description = entity.Description,
        TreeIcon = entity.TreeIcon,
        LastUpdate = entity.LastUpdate,
        LastUpdateUser = entity.LastUpdateUser,
        LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
    };

    public static List<DeviceUsageIOModel> ToDeviceUsageIOModel(this List<DeviceUsage> entity) => entity.Select(x => x.ToDeviceUsageIOModel()).ToList();

    public static DeviceUsage ToDeviceUsage(this DeviceUsageIOModel model) => new()
    {
        DeviceUsageID = model.DeviceUsageID,
        Groupname = model.Groupname,
        Description = model.Description,
        TreeIcon = model.TreeIcon,
        LastUpdate = model.LastUpdate,
        LastUpdateUser = model.LastUpdateUser,
        LastUpdateLogOnUser = model.LastUpdateLogOnUser,
    };

    public static DeviceVirtualIOModel ToDeviceVirtualIOModel(this DeviceVirtual entity) => new()
    {
        DeviceVirtualID = entity.DeviceVirtualID,
        DeviceID = entity.DeviceID,
        ConnectedDeviceID = entity.ConnectedDeviceID,
        LastUpdate = entity.LastUpdate,
        LastUpdateUser = entity.LastUpdateUser,
        LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
    };

    public static List<DeviceVirtualIOModel> ToDeviceVirtualIOModel(this List<DeviceVirtual> entity) => entity.Select(x => x.ToDeviceVirtualIOModel()).ToList();

    public static DeviceVirtual ToDeviceVirtual(this DeviceVirtualIOModel model) => new()
    {
        DeviceVirtualID = model.DeviceVirtualID,
        DeviceID = model.DeviceID,
        ConnectedDeviceID = model.ConnectedDeviceID,
        LastUpdate = model.LastUpdate,
        LastUpdateUser = model.LastUpdateUser,
        LastUpdateLogOnUser = model.LastUpdateLogOnUser,
    };
}
