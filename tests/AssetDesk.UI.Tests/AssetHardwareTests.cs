using AssetManagerUI.Shared.Components.Details.Asset.Hardware;
using Bunit;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.Controls.Class;
using DRARIRA.Controls.Classes;
using Microsoft.AspNetCore.Components;
using Texts = AssetManagerUI.Shared.Components.Details.Resources.LocalizationDetailRESX;
using UiTexts = AssetManagerUI.Resources.LocalizationRESX;

namespace AssetDesk.UI.Tests;

/// <summary>
/// The asset detail's hardware tab (001) on a stored PC with scanned hardware rows, and the mobile hardware tab:
/// each sub-tab's tree lists the stored rows, and selecting one shows its stored values.
/// </summary>
public class AssetHardwareTests : UiTestContext
{
    private readonly string tag = Guid.NewGuid().ToString("N")[..8];

    public AssetHardwareTests(UiApi api) : base(api)
    {
        JSInterop.Setup<string>("localStorage.getItem", "accessToken").SetResult($"\"{api.TokenForStoredUser()}\"");
    }

    [Fact]
    public void BoardRamAndTpmNodesShowTheirDetails()
    {
        var device = Device();
        Seed(new HWBaseBoard { DeviceID = device.DeviceID, Product = $"Board {tag}", MemSlotsAvailable = 2 },
             new HWPhysMem { DeviceID = device.DeviceID, Slotnumber = 0, DeviceLocator = "DIMM-A", Capacity = 8192 },
             new HWPhysMem { DeviceID = device.DeviceID, Slotnumber = 1, DeviceLocator = "DIMM-B", Capacity = 4096, SerialNumber = $"SN {tag}" },
             new HWTPM { DeviceID = device.DeviceID, SpecVersion = $"2.0 {tag}", LastUpdate = DateTime.Now });
        var cut = RenderPc(device);

        Select(cut, Texts.Motherboard);
        cut.WaitForAssertion(() => Assert.Equal($"Board {tag}", Value(cut, "mainboard_Product")));
        Select(cut, "Slot 2DIMM-B");
        cut.WaitForAssertion(() => Assert.Equal($"SN {tag}", Value(cut, "ram_SerialNumber")));
        Assert.Equal(["12288", "4096"], cut.FindAll("#ram_Capacity").Select(x => x.GetAttribute("value")));
        Select(cut, "Trusted Platform Module (TPM)");
        cut.WaitForAssertion(() => Assert.Equal($"2.0 {tag}", Value(cut, "tpm_SpecVersion")));
    }

    [Fact]
    public void TwoModulesReportingTheSameSlotStillLetTheTreeLoad()
    {
        var device = Device();
        Seed(new HWBaseBoard { DeviceID = device.DeviceID, Product = $"Board {tag}", MemSlotsAvailable = 2 },
             new HWPhysMem { DeviceID = device.DeviceID, Slotnumber = 0, DeviceLocator = "DIMM-A" },
             new HWPhysMem { DeviceID = device.DeviceID, Slotnumber = 0, DeviceLocator = "DIMM-B" });
        var cut = RenderPc(device);

        Select(cut, Texts.Motherboard);
        cut.WaitForAssertion(() => Assert.Equal($"Board {tag}", Value(cut, "mainboard_Product")));
        Assert.Contains(cut.FindAll(".ant-tree-node-content-wrapper"), x => x.TextContent.Trim() == "Slot 2");
    }

    [Fact]
    public void IdeScsiPortNodesShowTheControllerChannelDiskCdRomAndPortDetails()
    {
        var device = Device();
        var controller = new HWController { DeviceID = device.DeviceID, ControllerName = $"SCSI ctl {tag}", Manufacturer = $"Ctl maker {tag}", InterfaceType = "SCSI", LastUpdate = DateTime.Now };
        Seed(controller);
        var channel = new HWControllerChannel { DeviceID = device.DeviceID, HWControllerID = controller.HWControllerID, ChannelName = $"Bus 0 {tag}", Manufacturer = $"Bus maker {tag}", LastUpdate = DateTime.Now };
        Seed(channel);
        Seed(new HWStorage { DeviceID = device.DeviceID, HWControllerChannelID = channel.HWControllerChannelID, Category = "HDD", Model = $"Disk {tag}", SerialNumber = $"HDD-SN {tag}" },
             new HWStorage { DeviceID = device.DeviceID, HWControllerChannelID = channel.HWControllerChannelID, Category = "CDROM", Model = $"DVD {tag}", Manufacturer = $"DVD maker {tag}" },
             new HWStorage { DeviceID = device.DeviceID, Category = "PORT", Model = $"USB port {tag}", Descr = $"Port descr {tag}" },
             new HWStorage { DeviceID = device.DeviceID, Category = "COM", Model = $"COM1 {tag}", Descr = $"Com descr {tag}" });
        var cut = RenderPc(device, "IDE/SCSI/Ports");

        Select(cut, $"SCSI ctl {tag}");
        cut.WaitForAssertion(() => Assert.Equal($"Ctl maker {tag}", Value(cut, "controller_Manufacturer")));
        Select(cut, $"Bus 0 {tag}");
        cut.WaitForAssertion(() => Assert.Equal($"Bus maker {tag}", Value(cut, "channel_Manufacturer")));
        Select(cut, $"Disk {tag}");
        cut.WaitForAssertion(() => Assert.Equal($"HDD-SN {tag}", Value(cut, "Hdd_SerialNumber")));
        Select(cut, $"DVD {tag}");
        cut.WaitForAssertion(() => Assert.Equal($"DVD maker {tag}", Value(cut, "CdRom_Manufacturer")));
        Select(cut, $"USB port {tag}");
        cut.WaitForAssertion(() => Assert.Equal($"Port descr {tag}", Value(cut, "port_Descr")));
        Select(cut, $"COM1 {tag}");
        cut.WaitForAssertion(() => Assert.Equal($"Com descr {tag}", Value(cut, "comLpt_Descr")));
    }

    /// <summary>A disk on a controller but on no channel goes under a "???" channel; drives with no category are left out.</summary>
    [Fact]
    public void IdeScsiPortTreeShowsADiskWithoutChannelAndLeavesOutDrivesWithoutCategory()
    {
        var device = Device();
        var controller = new HWController { DeviceID = device.DeviceID, ControllerName = $"IDE ctl {tag}", InterfaceType = "IDE", LastUpdate = DateTime.Now };
        Seed(controller);
        Seed(new HWStorage { DeviceID = device.DeviceID, ControllerID = controller.HWControllerID, Category = "HDD", Model = $"Disk {tag}", SerialNumber = $"HDD-SN {tag}" },
             new HWStorage { DeviceID = device.DeviceID, ControllerID = controller.HWControllerID, Model = $"Unknown {tag}" },
             new HWStorage { DeviceID = device.DeviceID, Model = $"Loose {tag}" });
        var cut = RenderPc(device, "IDE/SCSI/Ports");

        Select(cut, $"Disk {tag}");
        cut.WaitForAssertion(() => Assert.Equal($"HDD-SN {tag}", Value(cut, "Hdd_SerialNumber")));
        Assert.Single(cut.FindAll(".ant-tree-node-content-wrapper"), x => x.TextContent.Trim() == "???");
    }

    [Fact]
    public void DrivesTabListsLogicalDisksFloppyAndUsbStorageWithTheirDetails()
    {
        var device = Device();
        Seed(new HWLogicalDisk { DeviceID = device.DeviceID, LogName = "C:", VolumeLabel = "System", FileSystem = $"NTFS {tag}" },
             new HWLogicalDisk { DeviceID = device.DeviceID, LogName = "D:", VolumeLabel = "Data", FileSystem = $"ReFS {tag}" },
             new HWStorage { DeviceID = device.DeviceID, Category = "FLOPPY", Model = $"Floppy {tag}", Manufacturer = $"Floppy maker {tag}", Capacity = 1440 },
             new HWUSB { DeviceID = device.DeviceID, Service = "disk", Caption = $"Stick {tag}", DriveLetter = "E:" });
        var cut = RenderPc(device, UiTexts.TabHardwareDrives);

        Select(cut, "D: [Data]");
        cut.WaitForAssertion(() => Assert.Equal($"ReFS {tag}", Value(cut, "logicalDisk_FileSystem")));
        Assert.Contains(cut.FindAll(".ant-tree-node-content-wrapper"), x => x.TextContent.Trim() == "C: [System]");
        Select(cut, $"Floppy {tag}");
        cut.WaitForAssertion(() => Assert.Equal($"Floppy maker {tag}", Value(cut, "storage_Manufacturer")));
        Assert.Equal("1440", Value(cut, "storage_Capacity"));
        Select(cut, $"Stick {tag}");
        cut.WaitForAssertion(() => Assert.Equal("E:", Value(cut, "usbStorage_DriveLetter")));
    }

    [Fact]
    public void MonitorPrinterAndPeripheralTabsListTheDevicesRowsAndShowTheSelectedOne()
    {
        var device = Device();
        Seed(new HWMonitor { DeviceID = device.DeviceID, Description = $"Left {tag}", SerialNo = "M1" },
             new HWMonitor { DeviceID = device.DeviceID, Description = $"Right {tag}", SerialNo = $"M2 {tag}" },
             new HWPrinter { DeviceID = device.DeviceID, PrinterName = $"Laser {tag}", PortName = "LPT1", IsNetworkPrinter = false },
             new HWPrinter { DeviceID = device.DeviceID, PrinterName = $"Floor {tag}", Location = $"Floor 2 {tag}", IsNetworkPrinter = true },
             new HWPeripherie { DeviceID = device.DeviceID, Descr = $"Mouse {tag}", Manufacturer = "Logi" },
             new HWPeripherie { DeviceID = device.DeviceID, Descr = $"Keyboard {tag}", Manufacturer = $"Cherry {tag}" });
        var cut = RenderPc(device, UiTexts.TabHardwareMonitor);

        Select(cut, $"Right {tag}");
        cut.WaitForAssertion(() => Assert.Equal($"M2 {tag}", Value(cut, "monitor_SerialNo")));
        Assert.Contains(cut.FindAll(".ant-tree-node-content-wrapper"), x => x.TextContent.Trim() == $"Left {tag}");

        AssetDetailTests.Tab(cut, UiTexts.TabHardwarePrinter);
        Select(cut, $"Floor {tag}");
        cut.WaitForAssertion(() => Assert.Equal($"Floor 2 {tag}", Value(cut, "printer_Location")));
        Assert.Contains(Texts.NetworkPrinter, cut.Markup);
        Assert.Contains(cut.FindAll(".ant-tree-node-content-wrapper"), x => x.TextContent.Trim() == $"Laser {tag}");

        AssetDetailTests.Tab(cut, UiTexts.TabHardwarePeripherie);
        Select(cut, $"Keyboard {tag}");
        cut.WaitForAssertion(() => Assert.Equal($"Cherry {tag}", Value(cut, "peripherie_Manufacturer")));
        Assert.Contains(cut.FindAll(".ant-tree-node-content-wrapper"), x => x.TextContent.Trim() == $"Mouse {tag}");
    }

    [Fact]
    public void AdapterTabGroupsNetworkAudioAndVideoCardsAndShowsTheSelectedCard()
    {
        var device = Device();
        Seed(new HWCard { DeviceID = device.DeviceID, Type = "NET", Model = $"Ethernet {tag}", MACAddress = "00:11:22:33:44:55" },
             new HWCard { DeviceID = device.DeviceID, Type = "SOUND", Model = $"Sound {tag}", Manufacturer = $"Sound maker {tag}" },
             new HWCard { DeviceID = device.DeviceID, Type = "VIDEO", Model = $"Graphics {tag}", Manufacturer = $"GPU maker {tag}" });
        var cut = RenderPc(device, UiTexts.TabHardwareAdapter);

        Select(cut, $"Ethernet {tag}");
        cut.WaitForAssertion(() => Assert.Equal("00:11:22:33:44:55", Value(cut, "network_MACAddress")));
        Assert.Equal([Texts.Network, Texts.Audio, Texts.Video], cut.FindAll(".ant-tree-node-content-wrapper").Select(x => x.TextContent.Trim()).Where(x => !x.Contains(tag)));
        Select(cut, $"Sound {tag}");
        cut.WaitForAssertion(() => Assert.Equal($"Sound maker {tag}", Value(cut, "network_Manufacturer")));
        Select(cut, $"Graphics {tag}");
        cut.WaitForAssertion(() => Assert.Equal($"GPU maker {tag}", Value(cut, "network_Manufacturer")));
    }

    [Fact]
    public void MobileHardwareTabShowsTheDisplayTheCamerasAndTheSensors()
    {
        var device = Device(AssetDetailTests.Group(api, (int)TypeOfAssetGroup.Mobile));
        Seed(new HWMobileDisplay { DeviceID = device.DeviceID, Resolution = $"1080x2400 {tag}", PixelPerInchX = 411, LastUpdate = DateTime.Now },
             new HWMobileCamera { DeviceID = device.DeviceID, PictureSize = "4000x3000", MegaPixel = 12, LastUpdate = DateTime.Now },
             new HWMobileCamera { DeviceID = device.DeviceID, PictureSize = $"3264x2448 {tag}", MegaPixel = 8, LastUpdate = DateTime.Now },
             new HWMobileSensor { DeviceID = device.DeviceID, Name = $"Gyro {tag}", Manufacturer = "Bosch", LastUpdate = DateTime.Now },
             new HWMobileSensor { DeviceID = device.DeviceID, Name = $"Light {tag}", Manufacturer = $"AMS {tag}", LastUpdate = DateTime.Now });
        // The asset detail offers a mobile's hardware tab with the mobile sub-tabs.
        var cut = Render<AssetManagerUI.Shared.Components.Details.Asset.Asset>(p => p.Add(x => x.NodeDetailInfo, new NodeDetailData { PKID = device.DeviceID })
            .AddCascadingValue(new List<int> { (int)ModulePermission.TabAssetHardware }));
        cut.WaitForAssertion(() => AssetDetailTests.Tab(cut, UiTexts.TabHardware));
        AssetDetailTests.Tab(cut, UiTexts.TabHardwareDisplay);
        cut.WaitForAssertion(() => Assert.Equal($"1080x2400 {tag}", Value(cut, "display_Resolution")));
        Assert.Equal("411", Value(cut, "display_PixelPerInchX"));

        AssetDetailTests.Tab(cut, UiTexts.TabHardwarePeripherie);
        Select(cut, Texts.Camera + 2);
        cut.WaitForAssertion(() => Assert.Equal($"3264x2448 {tag}", Value(cut, "camera_PictureSize")));
        Assert.Contains(cut.FindAll(".ant-tree-node-content-wrapper"), x => x.TextContent.Trim() == Texts.Camera + 1);

        AssetDetailTests.Tab(cut, UiTexts.TabHardwareSensor);
        Select(cut, $"Light {tag}");
        cut.WaitForAssertion(() => Assert.Equal($"AMS {tag}", Value(cut, "sensor_Manufacturer")));
        Assert.Contains(cut.FindAll(".ant-tree-node-content-wrapper"), x => x.TextContent.Trim() == $"Gyro {tag}");
    }

    /// <summary>The PC's hardware tab, on the sub-tab with this caption.</summary>
    private IRenderedComponent<AssetHardware> RenderPc(Device device, string tab = null)
    {
        var cut = Render<AssetHardware>(p => p.Add(x => x.DetailDataInfo, new FormDetailBaseData { PKID = device.DeviceID }));
        if (tab != null)
            AssetDetailTests.Tab(cut, tab);
        return cut;
    }

    private static void Select(IRenderedComponent<IComponent> cut, string node) => AssetDetailTests.InfoNode(cut, node);

    private static string Value(IRenderedComponent<IComponent> cut, string id) => cut.Find("#" + id).GetAttribute("value");

    private Device Device(int group = 0) => Add(new Device { HostName = $"pc-{tag}", LastUpdate = DateTime.Now,
        DeviceType = new DeviceType { TypeName = $"T{tag}", DeviceGroupID = group, DeviceGroup = group == 0 ? new DeviceGroup { DeviceGroupName = $"G{tag}" } : null, LastUpdate = DateTime.Now } });
}
