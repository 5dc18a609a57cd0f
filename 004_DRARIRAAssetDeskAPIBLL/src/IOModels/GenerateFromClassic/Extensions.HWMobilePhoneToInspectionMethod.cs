using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

/// <summary>
/// Field by field copies between entities and their models, as the services call them; list forms map each item.
/// </summary>
public static partial class Extensions
{
    public static HWMobilePhoneIOModel ToHWMobilePhoneIOModel(this HWMobilePhone entity) => new()
    {
        HWMobilePhoneID = entity.HWMobilePhoneID,
        DeviceID = entity.DeviceID,
        PhoneID = entity.PhoneID,
        Softwareversion = entity.Softwareversion,
        PhoneNumber = entity.PhoneNumber,
        Country = entity.Country,
        OperatorName = entity.OperatorName,
        Phonetype = entity.Phonetype,
        SerialNoSimCard = entity.SerialNoSimCard,
        SubscriberID = entity.SubscriberID,
        VoiceMailNumber = entity.VoiceMailNumber,
        IsMobileDataActive = entity.IsMobileDataActive,
        IsRoamingActive = entity.IsRoamingActive,
        IPAddress = entity.IPAddress,
        WLANMAC = entity.WLANMAC,
        BluetoothAddress = entity.BluetoothAddress,
        IsManualInput = entity.IsManualInput,
        BatteryHealth = entity.BatteryHealth,
        BatteryTechnology = entity.BatteryTechnology,
        BatteryLevelPercent = entity.BatteryLevelPercent,
        BatteryTempCels = entity.BatteryTempCels,
        BatteryVoltage = entity.BatteryVoltage,
        JavaVM = entity.JavaVM,
        OpenGLES = entity.OpenGLES,
        GPUVendor = entity.GPUVendor,
        GPURenderer = entity.GPURenderer,
        Hardware = entity.Hardware,
        LastUpdate = entity.LastUpdate,
        LastUpdateUser = entity.LastUpdateUser,
        LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
    };

    public static List<HWMobilePhoneIOModel> ToHWMobilePhoneIOModel(this List<HWMobilePhone> entity) => entity.Select(x => x.ToHWMobilePhoneIOModel()).ToList();

    public static HWMobilePhone ToHWMobilePhone(this HWMobilePhoneIOModel model) => new()
    {
        HWMobilePhoneID = model.HWMobilePhoneID,
        DeviceID = model.DeviceID,
        PhoneID = model.PhoneID,
        Softwareversion = model.Softwareversion,
        PhoneNumber = model.PhoneNumber,
        Country = model.Country,
        OperatorName = model.OperatorName,
        Phonetype = model.Phonetype,
        SerialNoSimCard = model.SerialNoSimCard,
        SubscriberID = model.SubscriberID,
        VoiceMailNumber = model.VoiceMailNumber,
        IsMobileDataActive = model.IsMobileDataActive,
        IsRoamingActive = model.IsRoamingActive,
        IPAddress = model.IPAddress,
        WLANMAC = model.WLANMAC,
        BluetoothAddress = model.BluetoothAddress,
        IsManualInput = model.IsManualInput,
        BatteryHealth = model.BatteryHealth,
        BatteryTechnology = model.BatteryTechnology,
        BatteryLevelPercent = model.BatteryLevelPercent,
        BatteryTempCels = model.BatteryTempCels,
        BatteryVoltage = model.BatteryVoltage,
        JavaVM = model.JavaVM,
        OpenGLES = model.OpenGLES,
        GPUVendor = model.GPUVendor,
        GPURenderer = model.GPURenderer,
        Hardware = model.Hardware,
        LastUpdate = model.LastUpdate,
        LastUpdateUser = model.LastUpdateUser,
        LastUpdateLogOnUser = model.LastUpdateLogOnUser,
    };

    public static HWMobileSensorIOModel ToHWMobileSensorIOModel(this HWMobileSensor entity) => new()
    {
        HWMobileSensorID = entity.HWMobileSensorID,
        DeviceID = entity.DeviceID,
        Name = entity.Name,
        Manufacturer = entity.Manufacturer,
        Version = entity.Version,
        IsManualInput = entity.IsManualInput,
        LastUpdate = entity.LastUpdate,
        LastUpdateUser = entity.LastUpdateUser,
        LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
    };

    public static List<HWMobileSensorIOModel> ToHWMobileSensorIOModel(this List<HWMobileSensor> entity) => entity.Select(x => x.ToHWMobileSensorIOModel()).ToList();

    public static HWMobileSensor ToHWMobileSensor(this HWMobileSensorIOModel model) => new()
    {
        HWMobileSensorID = model.HWMobileSensorID,
        DeviceID = model.DeviceID,
        Name = model.Name,
        Manufacturer = model.Manufacturer,
        Version = model.Version,
        IsManualInput = model.IsManualInput,
        LastUpdate = model.LastUpdate,
        LastUpdateUser = model.LastUpdateUser,
        LastUpdateLogOnUser = model.LastUpdateLogOnUser,
    };

    public static HWMonManufactIOModel ToHWMonManufactIOModel(this HWMonManufact entity) => new()
    {
        HWMonManufactID = entity.HWMonManufactID,
        ManufacturerID = entity.ManufacturerID,
        Description = entity.Description,
    };

    public static List<HWMonManufactIOModel> ToHWMonManufactIOModel(this List<HWMonManufact> entity) => entity.Select(x => x.ToHWMonManufactIOModel()).ToList();

    public static HWMonManufact ToHWMonManufact(this HWMonManufactIOModel model) => new()
    {
        HWMonManufactID = model.HWMonManufactID,
        ManufacturerID = model.ManufacturerID,
        Description = model.Description,
    };

    public static HWMonitorIOModel ToHWMonitorIOModel(this HWMonitor entity) => new()
    {
        HWMonitorID = entity.HWMonitorID,
        DeviceID = entity.DeviceID,
        HWMonManufactID = entity.HWMonManufactID,
        Description = entity.Description,
        ManuDescr = entity.ManuDescr,
        PlugAndPlayID = entity.PlugAndPlayID,
        SerialNo = entity.SerialNo,
        ManuDate = entity.ManuDate,
        PowerMngmt = entity.PowerMngmt,
        ScreenSize = entity.ScreenSize,
        TimingRecom = entity.TimingRecom,
        DisplayAdapter = entity.DisplayAdapter,
        DisplaySettings = entity.DisplaySettings,
        AdapterDeviceID = entity.AdapterDeviceID,
        DisplayType = entity.DisplayType,
        InputSignal = entity.InputSignal,
        PNPDeviceID = entity.PNPDeviceID,
        HWMonManufacturer = entity.HWMonManufact?.Description ?? string.Empty,
    };

    public static List<HWMonitorIOModel> ToHWMonitorIOModel(this List<HWMonitor> entity) => entity.Select(x => x.ToHWMonitorIOModel()).ToList();

    public static HWMonitor ToHWMonitor(this HWMonitorIOModel model) => new()
    {
        HWMonitorID = model.HWMonitorID,
        DeviceID = model.DeviceID,
        HWMonManufactID = model.HWMonManufactID,
        Description = model.Description,
        ManuDescr = model.ManuDescr,
        PlugAndPlayID = model.PlugAndPlayID,
        SerialNo = model.SerialNo,
        ManuDate = model.ManuDate,
        PowerMngmt = model.PowerMngmt,
        ScreenSize = model.ScreenSize,
        TimingRecom = model.TimingRecom,
        DisplayAdapter = model.DisplayAdapter,
        DisplaySettings = model.DisplaySettings,
        AdapterDeviceID = model.AdapterDeviceID,
        DisplayType = model.DisplayType,
        InputSignal = model.InputSignal,
        PNPDeviceID = model.PNPDeviceID,
    };

    public static HWMonitorDesktopIOModel ToHWMonitorDesktopIOModel(this HWMonitorDesktop entity) => new()
    {
        HWMonitorDesktopID = entity.HWMonitorDesktopID,
        DeviceID = entity.DeviceID,
        Caption = entity.Caption,
        Description = entity.Description,
        MonitorManufacturer = entity.MonitorManufacturer,
        MonitorType = entity.MonitorType,
        PNPDeviceID = entity.PNPDeviceID,
        ScreenHeight = entity.ScreenHeight,
        ScreenWidth = entity.ScreenWidth,
        PixelsPerXLogicalInch = entity.PixelsPerXLogicalInch,
        PixelsPerYLogicalInch = entity.PixelsPerYLogicalInch,
        LastUpdate = entity.LastUpdate,
        LastUpdateUser = entity.LastUpdateUser,
        LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
    };

    public static List<HWMonitorDesktopIOModel> ToHWMonitorDesktopIOModel(this List<HWMonitorDesktop> entity) => entity.Select(x => x.ToHWMonitorDesktopIOModel()).ToList();

    public static HWMonitorDesktop ToHWMonitorDesktop(this HWMonitorDesktopIOModel model) => new()
    {
        HWMonitorDesktopID = model.HWMonitorDesktopID,
        DeviceID = model.DeviceID,
        Caption = model.Caption,
        Description = model.Description,
        MonitorManufacturer = model.MonitorManufacturer,
        MonitorType = model.MonitorType,
        PNPDeviceID = model.PNPDeviceID,
        ScreenHeight = model.ScreenHeight,
        ScreenWidth = model.ScreenWidth,
        PixelsPerXLogicalInch = model.PixelsPerXLogicalInch,
        PixelsPerYLogicalInch = model.PixelsPerYLogicalInch,
        LastUpdate = model.LastUpdate,
        LastUpdateUser = model.LastUpdateUser,
        LastUpdateLogOnUser = model.LastUpdateLogOnUser,
    };

    public static HWPeripherieIOModel ToHWPeripherieIOModel(this HWPeripherie entity) => new()
    {
        HWPeripherieID = entity.HWPeripherieID,
        DeviceID = entity.DeviceID,
        Product = entity.Product,
        PeripherieName = entity.PeripherieName,
        Manufacturer = entity.Manufacturer,
        DeviceInterface = entity.DeviceInterface,
        HardwareType = entity.HardwareType,
        PointingType = entity.PointingType,
        NumberBK = entity.NumberBK,
        Descr = entity.Descr,
        Status = entity.Status,
    };

    public static List<HWPeripherieIOModel> ToHWPeripherieIOModel(this List<HWPeripherie> entity) => entity.Select(x => x.ToHWPeripherieIOModel()).ToList();

    public static HWPeripherie ToHWPeripherie(this HWPeripherieIOModel model) => new()
    {
        HWPeripherieID = model.HWPeripherieID,
        DeviceID = model.DeviceID,
        Product = model.Product,
        PeripherieName = model.PeripherieName,
        Manufacturer = model.Manufacturer,
        DeviceInterface = model.DeviceInterface,
        HardwareType = model.HardwareType,
        PointingType = model.PointingType,
        NumberBK = model.NumberBK,
        Descr = model.Descr,
        Status = model.Status,
    };

    public static HWPhysMemIOModel ToHWPhysMemIOModel(this HWPhysMem entity) => new()
    {
        HWPhysMemID = entity.HWPhysMemID,
        DeviceID = entity.DeviceID,
        DeviceLocator = entity.DeviceLocator,
        BankLabel = entity.BankLabel,
        Capacity = entity.Capacity,
        DataWidth = entity.DataWidth,
        FormFactor = entity.FormFactor,
        MemoryType = entity.MemoryType,
        Tag = entity.Tag,
        TypeDetail = entity.TypeDetail,
        Speed = entity.Speed,
        Manufacturer = entity.Manufacturer,
        Status = entity.Status,
        Slotnumber = entity.Slotnumber,
        PartNumber = entity.PartNumber,
        SerialNumber = entity.SerialNumber,
    };

    public static List<HWPhysMemIOModel> ToHWPhysMemIOModel(this List<HWPhysMem> entity) => entity.Select(x => x.ToHWPhysMemIOModel()).ToList();

    public static HWPhysMem ToHWPhysMem(this HWPhysMemIOModel model) => new()
    {
        HWPhysMemID = model.HWPhysMemID,
        DeviceID = model.DeviceID,
        DeviceLocator = model.DeviceLocator,
        BankLabel = model.BankLabel,
        Capacity = model.Capacity,
        DataWidth = model.DataWidth,
        FormFactor = model.FormFactor,
        MemoryType = model.MemoryType,
        Tag = model.Tag,
        TypeDetail = model.TypeDetail,
        Speed = model.Speed,
        Manufacturer = model.Manufacturer,
        Status = model.Status,
        Slotnumber = model.Slotnumber,
        PartNumber = model.PartNumber,
        SerialNumber = model.SerialNumber,
    };

    public static HWPrinterIOModel ToHWPrinterIOModel(this HWPrinter entity) => new()
    {
        HWPrinterID = entity.HWPrinterID,
        DeviceID = entity.DeviceID,
        PrinterName = entity.PrinterName,
        Description = entity.Description,
        Driver = entity.Driver,
        Horizontal = entity.Horizontal,
        Vertical = entity.Vertical,
        InstallDate = entity.InstallDate,
        Location = entity.Location,
        PortName = entity.PortName,
        Status = entity.Status,
        PrintJobDataTyp = entity.PrintJobDataTyp,
        SpoolEnabled = entity.SpoolEnabled,
        ShareName = entity.ShareName,
        IsNetworkPrinter = entity.IsNetworkPrinter,
        Printer_Resolution = entity.Horizontal == null || entity.Vertical == null ? string.Empty : $"{entity.Horizontal} x {entity.Vertical}",
        Printer_DisplayAsNetworkPrinter = entity.IsNetworkPrinter == true,
    };

    public static List<HWPrinterIOModel> ToHWPrinterIOModel(this List<HWPrinter> entity) => entity.Select(x => x.ToHWPrinterIOModel()).ToList();

    public static HWPrinter ToHWPrinter(this HWPrinterIOModel model) => new()
    {
        HWPrinterID = model.HWPrinterID,
        DeviceID = model.DeviceID,
        PrinterName = model.PrinterName,
        Description = model.Description,
        Driver = model.Driver,
        Horizontal = model.Horizontal,
        Vertical = model.Vertical,
        InstallDate = model.InstallDate,
        Location = model.Location,
        PortName = model.PortName,
        Status = model.Status,
        PrintJobDataTyp = model.PrintJobDataTyp,
        SpoolEnabled = model.SpoolEnabled,
        ShareName = model.ShareName,
        IsNetworkPrinter = model.IsNetworkPrinter,
    };

    public static HWStorageIOModel ToHWStorageIOModel(this HWStorage entity) => new()
    {
        HWStorageID = entity.HWStorageID,
        DeviceID = entity.DeviceID,
        HWControllerChannelID = entity.HWControllerChannelID,
        Category = entity.Category,
        Type = entity.Type,
        Model = entity.Model,
        Manufacturer = entity.Manufacturer,
        Version = entity.Version,
        Location = entity.Location,
        Descr = entity.Descr,
        Driver = entity.Driver,
        Capacity = entity.Capacity,
        Unit = entity.Unit,
        Cylinders = entity.Cylinders,
        Heads = entity.Heads,
        Sectors = entity.Sectors,
        InterfaceType = entity.InterfaceType,
        ControllerID = entity.ControllerID,
        SCSIID = entity.SCSIID,
        Description = entity.Description,
        SerialNumber = entity.SerialNumber,
        Tracks = entity.Tracks,
        TracksPerCylinder = entity.TracksPerCylinder,
        CountPartitions = entity.CountPartitions,
        SectorsPerTrack = entity.SectorsPerTrack,
        BytesPerSector = entity.BytesPerSector,
        MaxBaudRate = entity.MaxBaudRate,
        PNPDeviceID = entity.PNPDeviceID,
        Status = entity.Status,
        SMARTStatus = entity.SMARTStatus,
        NVMETrimSupport = entity.NVMETrimSupport,
    };

    public static List<HWStorageIOModel> ToHWStorageIOModel(this List<HWStorage> entity) => entity.Select(x => x.ToHWStorageIOModel()).ToList();

    public static HWStorage ToHWStorage(this HWStorageIOModel model) => new()
    {
        HWStorageID = model.HWStorageID,
        DeviceID = model.DeviceID,
        HWControllerChannelID = model.HWControllerChannelID,
        Category = model.Category,
        Type = model.Type,
        Model = model.Model,
        Manufacturer = model.Manufacturer,
        Version = model.Version,
        Location = model.Location,
        Descr = model.Descr,
        Driver = model.Driver,
        Capacity = model.Capacity,
        Unit = model.Unit,
        Cylinders = model.Cylinders,
        Heads = model.Heads,
        Sectors = model.Sectors,
        InterfaceType = model.InterfaceType,
        ControllerID = model.ControllerID,
        SCSIID = model.SCSIID,
        Description = model.Description,
        SerialNumber = model.SerialNumber,
        Tracks = model.Tracks,
        TracksPerCylinder = model.TracksPerCylinder,
        CountPartitions = model.CountPartitions,
        SectorsPerTrack = model.SectorsPerTrack,
        BytesPerSector = model.BytesPerSector,
        MaxBaudRate = model.MaxBaudRate,
        PNPDeviceID = model.PNPDeviceID,
        Status = model.Status,
        SMARTStatus = model.SMARTStatus,
        NVMETrimSupport = model.NVMETrimSupport,
    };

    public static HWSystemInfoIOModel ToHWSystemInfoIOModel(this HWSystemInfo entity) => new()
    {
        HWSystemInfoID = entity.HWSystemInfoID,
        DeviceID = entity.DeviceID,
        SystemManufacturer = entity.SystemManufacturer,
        ProductName = entity.ProductName,
        Version = entity.Version,
        SerialNo = entity.SerialNo,
        UUID = entity.UUID,
    };

    public static List<HWSystemInfoIOModel> ToHWSystemInfoIOModel(this List<HWSystemInfo> entity) => entity.Select(x => x.ToHWSystemInfoIOModel()).ToList();

    public static HWSystemInfo ToHWSystemInfo(this HWSystemInfoIOModel model) => new()
    {
        HWSystemInfoID = model.HWSystemInfoID,
        DeviceID = model.DeviceID,
        SystemManufacturer = model.SystemManufacturer,
        ProductName = model.ProductName,
        Version = model.Version,
        SerialNo = model.SerialNo,
        UUID = model.UUID,
    };

    public static HWTPMIOModel ToHWTPMIOModel(this HWTPM entity) => new()
    {
        HWTPMID = entity.HWTPMID,
        DeviceID = entity.DeviceID,
        HWTPMManufactID = entity.HWTPMManufactID,
        SpecVersion = entity.SpecVersion,
        PhysicalPresenceVersionInfo = entity.PhysicalPresenceVersionInfo,
        ManufacturerVersionFull20 = entity.ManufacturerVersionFull20,
        ManufacturerVersion = entity.ManufacturerVersion,
        ManufacturerIdTxt = entity.ManufacturerIdTxt,
        ManufacturerId = entity.ManufacturerId,
        IsActivated = entity.IsActivated,
        IsEnabled = entity.IsEnabled,
        IsOwned = entity.IsOwned,
        LastUpdate = entity.LastUpdate,
    };

    public static List<HWTPMIOModel> ToHWTPMIOModel(this List<HWTPM> entity) => entity.Select(x => x.ToHWTPMIOModel()).ToList();

    public static HWTPM ToHWTPM(this HWTPMIOModel model) => new()
    {
        HWTPMID = model.HWTPMID,
        DeviceID = model.DeviceID,
        HWTPMManufactID = model.HWTPMManufactID,
        SpecVersion = model.SpecVersion,
        PhysicalPresenceVersionInfo = model.PhysicalPresenceVersionInfo,
        ManufacturerVersionFull20 = model.ManufacturerVersionFull20,
        ManufacturerVersion = model.ManufacturerVersion,
        ManufacturerIdTxt = model.ManufacturerIdTxt,
        ManufacturerId = model.ManufacturerId,
        IsActivated = model.IsActivated,
        IsEnabled = model.IsEnabled,
        IsOwned = model.IsOwned,
        LastUpdate = model.LastUpdate,
    };

    public static HWTPMManufactIOModel ToHWTPMManufactIOModel(this HWTPMManufact entity) => new()
    {
        HWTPMManufactID = entity.HWTPMManufactID,
        ManufacturerID = entity.ManufacturerID,
        Description = entity.Description,
    };

    public static List<HWTPMManufactIOModel> ToHWTPMManufactIOModel(this List<HWTPMManufact> entity) => entity.Select(x => x.ToHWTPMManufactIOModel()).ToList();

    public static HWTPMManufact ToHWTPMManufact(this HWTPMManufactIOModel model) => new()
    {
        HWTPMManufactID = model.HWTPMManufactID,
        ManufacturerID = model.ManufacturerID,
        Description = model.Description,
    };

    public static HWUSBIOModel ToHWUSBIOModel(this HWUSB entity) => new()
    {
        HWUSBID = entity.HWUSBID,
        DeviceID = entity.DeviceID,
        Caption = entity.Caption,
        Description = entity.Description,
        Manufacturer = entity.Manufacturer,
        Service = entity.Service,
        DriveLetter = entity.DriveLetter,
        FreeSpace = entity.FreeSpace,
        Capacity = entity.Capacity,
    };

    public static List<HWUSBIOModel> ToHWUSBIOModel(this List<HWUSB> entity) => entity.Select(x => x.ToHWUSBIOModel()).ToList();

    public static HWUSB ToHWUSB(this HWUSBIOModel model) => new()
    {
        HWUSBID = model.HWUSBID,
        DeviceID = model.DeviceID,
        Caption = model.Caption,
        Description = model.Description,
        Manufacturer = model.Manufacturer,
        Service = model.Service,
        DriveLetter = model.DriveLetter,
        FreeSpace = model.FreeSpace,
        Capacity = model.Capacity,
    };

    public static InspectionLabelIOModel ToInspectionLabelIOModel(this InspectionLabel entity) => new()
    {
        InspectionLabelID = entity.InspectionLabelID,
        DeviceID = entity.DeviceID,
        LastInspection = entity.LastInspection,
        NextInspection = entity.NextInspection,
        InspectionMethod = entity.InspectionMethod,
        Deadline = entity.Deadline,
        Notice = entity.Notice,
        InspectedBy = entity.InspectedBy,
        IsActive = entity.IsActive,
        LastUpdate = entity.LastUpdate,
        LastUpdateUser = entity.LastUpdateUser,
        LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
    };

    public static List<InspectionLabelIOModel> ToInspectionLabelIOModel(this List<InspectionLabel> entity) => entity.Select(x => x.ToInspectionLabelIOModel()).ToList();

    public static InspectionLabel ToInspectionLabel(this InspectionLabelIOModel model) => new()
    {
        InspectionLabelID = model.InspectionLabelID,
        DeviceID = model.DeviceID,
        LastInspection = model.LastInspection,
        NextInspection = model.NextInspection,
        InspectionMethod = model.InspectionMethod,
        Deadline = model.Deadline,
        Notice = model.Notice,
        InspectedBy = model.InspectedBy,
        IsActive = model.IsActive,
        LastUpdate = model.LastUpdate,
        LastUpdateUser = model.LastUpdateUser,
        LastUpdateLogOnUser = model.LastUpdateLogOnUser,
    };

    public static InspectionMethodIOModel ToInspectionMethodIOModel(this InspectionMethod entity) => new()
    {
        InspectionMethodID = entity.InspectionMethodID,
        InspectionMethodText = entity.InspectionMethodText,
        Deadline = entity.Deadline,
    };
}
