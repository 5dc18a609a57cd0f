using AssetManagerUI.Shared.Components.Details.Asset;
using AssetManagerUI.Shared.Components.Details.Asset.Hardware;
using AssetManagerUI.Shared.Components.Details.Asset.Overview._01_TabOverviewByAssetGroup;
using AssetManagerUI.Shared.Components.Details.Asset.Overview._03_TabCommercial;
using AssetManagerUI.Shared.Components.Details.Asset.Overview;
using AssetManagerUI.Shared.Components.Details.Asset.Overview._02_TabInfo;
using AssetManagerUI.Shared.Components.Details.Asset.Overview._04_TabLocalization;
using AssetManagerUI.Shared.Components.Details.Asset.Overview._05_TabLocalizationHistory;
using DRARIRA.AssetDesk.API.Core.Enums;
using AssetManagerUI.Shared.Components.Details.Asset.Mobile.HW_Mobile;
using AssetManagerUI.Shared.Components.Details.Asset.Network;
using AssetManagerUI.Shared.Components.Details.Asset.Software;
using DRARIRA.AssetDesk.Controls.Class;
using Bunit;
using Bunit.TestDoubles;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.Controls.Classes;
using Microsoft.Extensions.DependencyInjection;

using UiTexts = AssetManagerUI.Resources.LocalizationRESX;

namespace AssetDesk.UI.Tests;

/// <summary>
/// The asset detail's tabs (001) on a stored device with scanned hardware rows, against the real API.
/// </summary>
public class AssetDetailTests : UiTestContext
{
    private readonly string tag = Guid.NewGuid().ToString("N")[..8];

    public AssetDetailTests(UiApi api) : base(api)
    {
        JSInterop.Setup<string>("localStorage.getItem", "accessToken").SetResult($"\"{api.TokenForStoredUser()}\"");
    }

    [Fact]
    public void HardwareTabShowsTheCpuTreeAndTheIdeScsiPortsTreeOfTheDevice()
    {
        var device = Device();
        var controller = new HWController { DeviceID = device.DeviceID, ControllerName = $"IDE ctl {tag}", InterfaceType = "IDE", LastUpdate = DateTime.Now };
        Seed(new HWCPU { DeviceID = device.DeviceID, CPUName = $"Xeon {tag}" }, controller);
        var channel = new HWControllerChannel { DeviceID = device.DeviceID, HWControllerID = controller.HWControllerID, ChannelName = $"Primary {tag}", LastUpdate = DateTime.Now };
        Seed(channel);
        Seed(new HWStorage { DeviceID = device.DeviceID, HWControllerChannelID = channel.HWControllerChannelID, Category = "HDD", Model = $"Disk {tag}" },
             new HWStorage { DeviceID = device.DeviceID, Category = "COM", Model = $"COM1 {tag}" },
             new HWStorage { DeviceID = device.DeviceID, Category = "FLOPPY", Model = $"Floppy {tag}" });

        var cut = Render<AssetHardware>(p => p.Add(x => x.DetailDataInfo, new FormDetailBaseData { PKID = device.DeviceID }));

        cut.WaitForAssertion(() => Assert.Contains($"Xeon {tag}", cut.Markup));
        Tab(cut, "IDE/SCSI/Ports");
        cut.WaitForAssertion(() => Assert.Contains($"Disk {tag}", cut.Markup));
        Assert.Contains($"IDE ctl {tag}", cut.Markup);
        Assert.Contains($"Primary {tag}", cut.Markup);
        Assert.Contains($"COM1 {tag}", cut.Markup);
        Assert.DoesNotContain($"Floppy {tag}", cut.Markup);
    }

    [Fact]
    public void MobileHardwareTabShowsCpuMemoryPhoneAndBattery()
    {
        var device = Device(d => d.InternalMemory = 64123);
        Seed(new HWCPU { DeviceID = device.DeviceID, CPUName = $"Snapdragon {tag}" },
             new HWMobilePhone { DeviceID = device.DeviceID, PhoneNumber = $"+49 {tag}" },
             new HWBattery { DeviceID = device.DeviceID, DeviceName = $"Cell {tag}", Chemistry = "LiPo" });

        var cut = Render<AssetMobileHardware>(p => p.Add(x => x.DetailDataInfo, new FormDetailBaseData { PKID = device.DeviceID }));

        cut.WaitForAssertion(() => Assert.Contains($"Snapdragon {tag}", cut.Markup));
        Tab(cut, AssetManagerUI.Resources.LocalizationRESX.TabHardwareMemory);
        cut.WaitForAssertion(() => Assert.Contains("64123", cut.Markup));
        Tab(cut, AssetManagerUI.Resources.LocalizationRESX.TabHardwarePhone);
        cut.WaitForAssertion(() => Assert.Contains($"+49 {tag}", cut.Markup));
        Tab(cut, AssetManagerUI.Resources.LocalizationRESX.TabHardwareBattery);
        cut.WaitForAssertion(() => Assert.Contains($"Cell {tag}", cut.Markup));
        Assert.Contains("LiPo", cut.Markup);
    }

    [Fact]
    public void SoftwareTabShowsTheBiosTheOperatingSystemAndTheInstalledSoftware()
    {
        var device = Device();
        var os = new SWProductCatalog { ProdName = $"Windows {tag}", ProdVersion = "11", LastUpdate = DateTime.Now };
        var app = new SWProductCatalog { ProdName = $"Editor {tag}", ProdVersion = "2", LastUpdate = DateTime.Now };
        Seed(new SWBios { DeviceID = device.DeviceID, BiosName = $"Bios {tag}", Manufacturer = "Acme" }, os, app);
        Seed(new SWProduct { DeviceID = device.DeviceID, SWProductCatalogID = os.SWProductCatalogID, OSArchitecture = "64-Bit", LastUpdate = DateTime.Now },
             new SWProduct { DeviceID = device.DeviceID, SWProductCatalogID = app.SWProductCatalogID, LastUpdate = DateTime.Now });

        var cut = Render<AssetSoftware>(p => p.Add(x => x.NodeDetailInfo, new NodeDetailData { PKID = device.DeviceID }));

        cut.WaitForAssertion(() => Assert.Contains($"Bios {tag}", cut.Markup));
        Tab(cut, AssetManagerUI.Resources.LocalizationRESX.TabSoftwareOperatingSystem);
        cut.WaitForAssertion(() => Assert.Contains($"Windows {tag}", cut.Markup));
        Tab(cut, AssetManagerUI.Resources.LocalizationRESX.TabSoftware);
        cut.WaitForAssertion(() => Assert.Contains($"Editor {tag}", cut.Markup));
        Assert.DoesNotContain($"Windows {tag}", cut.Markup);
    }

    [Fact]
    public void NetworkTabShowsAccessSharesAndNetworkDrives()
    {
        var device = Device();
        var access = new NWAccess { DeviceID = device.DeviceID, MACAddress = "00:11:22:33:44:55", DNSHost = $"host-{tag}", Gateway = "10.0.0.1" };
        Seed(access);
        Seed(new NWAccessIPAddress { NWAccessID = access.NWAccessID, DeviceID = device.DeviceID, IPAddress = "10.0.0.7", SubnetMask = "255.255.255.0" },
             new NWShare { DeviceID = device.DeviceID, ShareName = $"Share {tag}", Path = @"C:\share" },
             new NWConnection { DeviceID = device.DeviceID, LocalName = "Z:", RemoteName = $@"\\srv\drive-{tag}" });

        var cut = Render<AssetNetwork>(p => p.Add(x => x.NodeDetailInfo, new NodeDetailData { PKID = device.DeviceID }));

        cut.WaitForAssertion(() => Assert.Contains($"host-{tag}", cut.Markup));
        Assert.Contains("10.0.0.7", cut.Markup);
        Tab(cut, AssetManagerUI.Resources.LocalizationRESX.TabNetworkkNetShare);
        cut.WaitForAssertion(() => Assert.Contains($"Share {tag}", cut.Markup));
        Tab(cut, AssetManagerUI.Resources.LocalizationRESX.TabNetworkkNetDrives);
        cut.WaitForAssertion(() => Assert.Contains($"drive-{tag}", cut.Markup));
    }

    [Fact]
    public void PcOverviewEditsAndSavesTheDeviceAndWithoutTheEditRightOffersNoEdit()
    {
        // A device's commercial row comes with it (the commercial store refuses a device without one).
        var device = Device(d => d.Model = $"Model {tag}");
        Seed(new CommercialDevData { DeviceID = device.DeviceID, LastUpdate = DateTime.Now });
        var messageBox = Render<DRARIRA.Controls.Controls.Common.DRARIRAPopupMessageBox>();
        var cut = Render<Asset_01_PCAndServer>(p => p.Add(x => x.NodeDetailInfo, new NodeDetailData { PKID = device.DeviceID })
            .AddCascadingValue(new List<int> { 23, 196 }).AddCascadingValue(messageBox.Instance));

        cut.WaitForAssertion(() => Assert.Equal($"Model {tag}", cut.Find("#PcAndServer-model").GetAttribute("value")));
        Button(cut, UiTexts.Edit).Click();
        cut.Find("#PcAndServer-model").Change($"Model {tag} v2");
        Button(cut, UiTexts.Save).Click();
        cut.WaitForAssertion(() => Assert.NotEmpty(cut.FindAll("button").Where(b => b.TextContent.Trim() == UiTexts.Edit)));
        using (var scope = api.Services.CreateScope())
            Assert.Equal($"Model {tag} v2", scope.ServiceProvider.GetRequiredService<ApplicationDbContext>().Set<Device>().Find(device.DeviceID).Model);

        Leave();
        var readOnly = Render<Asset_01_PCAndServer>(p => p.Add(x => x.NodeDetailInfo, new NodeDetailData { PKID = device.DeviceID })
            .AddCascadingValue(new List<int> { 196 }));
        readOnly.WaitForAssertion(() => Assert.Equal($"Model {tag} v2", readOnly.Find("#PcAndServer-model").GetAttribute("value")));
        Assert.DoesNotContain(readOnly.FindAll("button"), b => b.TextContent.Trim() == UiTexts.Edit);
    }

    [Fact]
    public void ChattelOverviewEditsAndSavesTheChattel()
    {
        foreach (var type in new[] { "Swivel", "Stool" })
        {
            Leave();
            var chattel = Device(d => (d.Model, d.Type) = ($"Chair {tag}", type));
            Seed(new CommercialDevData { DeviceID = chattel.DeviceID, LastUpdate = DateTime.Now });
            var cut = Render<Asset_10_Chattel>(p => p.Add(x => x.NodeDetailInfo, new NodeDetailData { PKID = chattel.DeviceID })
                .AddCascadingValue(new List<int> { (int)UserRights.AssetChattelDetailEdit, (int)UserRights.AssetChattelDetail })
                .AddCascadingValue(Render<DRARIRA.Controls.Controls.Common.DRARIRAPopupMessageBox>().Instance));

            cut.WaitForAssertion(() => Assert.Equal(type, cut.Find("#Chattel-chattelModel").GetAttribute("value")));
            Button(cut, UiTexts.Edit).Click();
            cut.Find("#Chattel-model").Change($"Desk {tag}");
            cut.Find("#Chattel-chattelModel").Change($"{type} v2");
            Button(cut, UiTexts.Save).Click();
            cut.WaitForAssertion(() => Assert.NotEmpty(cut.FindAll("button").Where(b => b.TextContent.Trim() == UiTexts.Edit)));
            var stored = Db(db => db.Set<Device>().Find(chattel.DeviceID));
            Assert.Equal(($"Desk {tag}", $"{type} v2"), (stored.Model, stored.Type));
        }
    }

    [Fact]
    public void CommercialTabEditsAndSavesTheDevicesCommercialData()
    {
        var device = Device();
        Seed(new CommercialDevData { DeviceID = device.DeviceID, Description = $"Old {tag}", LastUpdate = DateTime.Now });
        var cut = Render<AssetCommercialData>(p => p.Add(x => x.NodeDetailInfo, new NodeDetailData { PKID = device.DeviceID, TreeNodeID = Placed(device).LogGroupID })
            .AddCascadingValue(new List<int> { (int)FunctRight.SymbolMD2, (int)FunctRight.AssetMD })
            .AddCascadingValue(Render<DRARIRA.Controls.Controls.Common.DRARIRAPopupMessageBox>().Instance));

        cut.WaitForAssertion(() => Assert.Equal($"Old {tag}", cut.Find("#Commercial-description").GetAttribute("value")));
        Button(cut, UiTexts.Edit).Click();
        cut.Find("#Commercial-description").Change($"New {tag}");
        cut.Find("#Commercial-externalNo").Change($"X-{tag}");
        Button(cut, UiTexts.Save).Click();
        cut.WaitForAssertion(() => Assert.NotEmpty(cut.FindAll("button").Where(b => b.TextContent.Trim() == UiTexts.Edit)));
        using var scope = api.Services.CreateScope();
        var row = scope.ServiceProvider.GetRequiredService<ApplicationDbContext>().Set<CommercialDevData>().Single(c => c.DeviceID == device.DeviceID);
        Assert.Equal(($"New {tag}", $"X-{tag}"), (row.Description, row.ExternalNo));
    }

    [Fact]
    public void InfoTabShowsTheChassisTheBiosAndTheKpisOfAPc()
    {
        var device = Device();
        Seed(new HWChassis { DeviceID = device.DeviceID, Manufacturer = $"Case {tag}" }, new SWBios { DeviceID = device.DeviceID, BiosName = $"Bios {tag}" });
        var licence = new DRARIRA.License.LicenseDataManagerAssetDesk { ModuleData = { new DRARIRA.License.LicenseModuleData { Module = DRARIRA.License.TypeOfLicenseModuleAssetDesk.KPI, IsActive = true } } };
        var cut = Render<AssetInfo>(p => p.Add(x => x.NodeDetailInfo, new NodeDetailData { PKID = device.DeviceID, AssetType_AssetGroupID = (int)TypeOfAssetGroup.DEVICE_PERSONAL_COMPUTER })
            .AddCascadingValue(licence).AddCascadingValue(Render<DRARIRA.Controls.Controls.Common.DRARIRAPopupMessageBox>().Instance));

        InfoNode(cut, UiTexts.InfoChassis);
        cut.WaitForAssertion(() => Assert.Equal($"Case {tag}", cut.Find("#printer_PrinterName").GetAttribute("value")));
        InfoNode(cut, "BIOS");
        cut.WaitForAssertion(() => Assert.Contains($"Bios {tag}", cut.Markup));
        InfoNode(cut, "KPIs");
        cut.WaitForAssertion(() => Assert.Contains("Key Performance Indicators", cut.Markup));
    }

    internal static void InfoNode(IRenderedComponent<Microsoft.AspNetCore.Components.IComponent> cut, string title)
    {
        cut.WaitForAssertion(() => Assert.Contains(cut.FindAll(".ant-tree-node-content-wrapper"), x => x.TextContent.Trim() == title));
        cut.FindAll(".ant-tree-node-content-wrapper").First(x => x.TextContent.Trim() == title).Click();
    }

    [Fact]
    public void LocalisationMovesTheDeviceToAnotherRoomWithAReasonAndTheHistoryShowsIt()
    {
        Seed(new ADManagerSet { SettingName = "IsLogGroupHistory", SettingValue = "1" }, new ADManagerSet { SettingName = "IsLogGroupHistoryReason", SettingValue = "1" });
        var type = new RoomType { TypeName = $"Office {tag}" };
        Seed(type);
        var (roomA, roomB) = (new Room { RoomName = $"Room A {tag}", RoomTypeID = type.RoomTypeID, LastUpdate = DateTime.Now }, new Room { RoomName = $"Room B {tag}", RoomTypeID = type.RoomTypeID, LastUpdate = DateTime.Now });
        Seed(roomA, roomB);
        var (nodeA, nodeB) = (new LogGroup { GroupName = roomA.RoomName, RefType = (int)ConnectedNodeType.Room, RefID = roomA.RoomID }, new LogGroup { GroupName = roomB.RoomName, RefType = (int)ConnectedNodeType.Room, RefID = roomB.RoomID });
        Seed(nodeA, nodeB);
        var device = Device();
        var node = Placed(device, nodeA.LogGroupID, roomA.RoomID);
        var info = new NodeDetailData { PKID = device.DeviceID, TreeNodeID = node.LogGroupID };
        var cut = Render<AssetLocalization>(p => p.Add(x => x.NodeDetailInfo, info)
            .AddCascadingValue(new List<int> { 25, (int)RightSelectName.MultidimensionalLog })
            .AddCascadingValue(Render<DRARIRA.Controls.Controls.Common.DRARIRAPopupMessageBox>().Instance));

        var room = () => cut.Find("label[for='asset-room'] ~ select");
        cut.WaitForAssertion(() => Assert.Contains(roomA.RoomName, room().QuerySelector("option[selected]")?.TextContent));
        Button(cut, UiTexts.Edit).Click();
        room().Change(room().QuerySelectorAll("option").First(o => o.TextContent.Contains(roomB.RoomName)).GetAttribute("value"));
        Button(cut, UiTexts.Save).Click();
        cut.WaitForAssertion(() => cut.Find("#ReasonEditForm"));
        cut.Find("#desc").Change($"Moved {tag}");
        cut.Find("#ReasonEditForm").Submit();

        cut.WaitForAssertion(() => Assert.EndsWith($"/{node.LogGroupID}", Services.GetRequiredService<BunitNavigationManager>().Uri));
        using (var scope = api.Services.CreateScope())
            Assert.Equal(nodeB.LogGroupID, scope.ServiceProvider.GetRequiredService<ApplicationDbContext>().Set<LogGroup>().Find(node.LogGroupID).ParentLogGroupID);
        Leave();
        var history = Render<AssetLocalizationHistory>(p => p.Add(x => x.NodeDetailInfo, new NodeDetailData { PKID = device.DeviceID }));
        history.WaitForAssertion(() => Assert.Contains(roomB.RoomName, history.Markup));
        // The tab shows the latest move with its reason once reopened (the program reloads the page).
        Leave();
        cut = Render<AssetLocalization>(p => p.Add(x => x.NodeDetailInfo, new NodeDetailData { PKID = device.DeviceID, TreeNodeID = node.LogGroupID }));
        cut.WaitForAssertion(() => Assert.Equal($"Moved {tag}", cut.Find("#asset-reason").GetAttribute("value")));
    }

    [Fact]
    public void ContractsTabListsTheContractsAssignedToTheDevice()
    {
        var device = Device();
        var group = new ContractGroup { ShortName = $"Group {tag}", ContractGroupTypeID = 1, LastUpdate = DateTime.Now };
        Seed(group);
        var (mine, other) = (new Contract { ContractGroupID = group.ContractGroupID, InventoryNo = $"C1-{tag}", Description = $"Lease {tag}", ContractStatus = 1, LastUpdate = DateTime.Now },
            new Contract { ContractGroupID = group.ContractGroupID, InventoryNo = $"C2-{tag}", Description = $"Other {tag}", ContractStatus = 1, LastUpdate = DateTime.Now });
        Seed(mine, other);
        Seed(new ContractAssignment { ContractID = mine.ContractID, AssignRefType = (int)TypeOfContractAssignRefType.Object, AssignRefID = device.DeviceID, LastUpdate = DateTime.Now });
        JSInterop.Setup<string>("localStorage.getItem", "accessToken").SetResult($"\"{api.TokenForStoredUser((int)FunctRight.ContractMD)}\"");
        var licence = new DRARIRA.License.LicenseDataManagerAssetDesk { ModuleData = { new DRARIRA.License.LicenseModuleData { Module = DRARIRA.License.TypeOfLicenseModuleAssetDesk.Sadm_Contract, IsActive = true } } };

        var cut = Render<AssetOverview>(p => p.Add(x => x.NodeDetailInfo, new NodeDetailData { PKID = device.DeviceID, AssetType_AssetGroupID = 1 })
            .AddCascadingValue(new List<int> { (int)FunctRight.ContractMD }).AddCascadingValue(licence));

        Assert.Equal([UiTexts.TabContract], Tabs(cut));
        cut.WaitForAssertion(() => Assert.Contains($"Lease {tag}", cut.Find(".dxbl-grid-table tbody").TextContent), TimeSpan.FromSeconds(10));
        Assert.DoesNotContain($"Other {tag}", cut.Markup);
    }

    [Fact]
    public void MobileSoftwareTabShowsTheOperatingSystemAndTheApps()
    {
        var device = Device();
        Seed(new SWMobileOS { DeviceID = device.DeviceID, ProdName = $"Android {tag}", ProdVersion = "14", LastUpdate = DateTime.Now },
             new SWMobileApp { DeviceID = device.DeviceID, ProdName = $"Mail {tag}", ProdVersion = "3.1", LastUpdate = DateTime.Now });

        var cut = Render<AssetManagerUI.Shared.Components.Details.Asset.Mobile.SW_Mobile.AssetMobileSoftware>(p => p.Add(x => x.DetailDataInfo, new FormDetailBaseData { PKID = device.DeviceID }));

        cut.WaitForAssertion(() => Assert.Contains($"Android {tag}", cut.Markup));
        Tab(cut, UiTexts.TabSoftwareApps);
        cut.WaitForAssertion(() => Assert.Contains($"Mail {tag}", cut.Markup));
    }

    /// <summary>The button with this caption, once it is there (the form's combo boxes still render after its data).</summary>
    internal static AngleSharp.Dom.IElement Button(IRenderedComponent<Microsoft.AspNetCore.Components.IComponent> cut, string text)
    {
        cut.WaitForAssertion(() => Assert.Contains(cut.FindAll("button"), b => b.TextContent.Trim() == text));
        return cut.FindAll("button").First(b => b.TextContent.Trim() == text);
    }

    [Fact]
    public void TheDetailOffersOnlyTheTabsTheUsersRightsHold()
    {
        var device = Device(d => d.DeviceType.DeviceGroupID = Group(api, 1));
        int[] softwareAndHardware = [(int)ModulePermission.TabAssetSoftware, (int)ModulePermission.TabAssetHardware];

        var cut = RenderAsset(device, softwareAndHardware);
        cut.WaitForAssertion(() => Assert.Contains(UiTexts.TabHardware, Tabs(cut)));
        Assert.Contains(UiTexts.TabSoftware, Tabs(cut));
        Assert.DoesNotContain(UiTexts.TabNetwork, Tabs(cut));

        cut = RenderAsset(device, [.. softwareAndHardware, (int)ModulePermission.TabAssetNetwork]);
        cut.WaitForAssertion(() => Assert.Contains(UiTexts.TabNetwork, Tabs(cut)));

        // A node the user may only know of (its own right QueryThePermission) shows no detail at all.
        cut = RenderAsset(device, [.. softwareAndHardware, (int)ModulePermission.TabAssetNetwork], (int)ObjectRight.QueryThePermission);
        Assert.Empty(cut.FindAll(".dxbl-tabs"));
    }

    private IRenderedComponent<Asset> RenderAsset(Device device, int[] rights, int? objectRight = null)
    {
        Leave();
        return Render<Asset>(p => p.Add(x => x.NodeDetailInfo, new NodeDetailData { PKID = device.DeviceID, ObjectRight = objectRight })
            .AddCascadingValue(new List<int>(rights)));
    }

    internal static List<string> Tabs(IRenderedComponent<Microsoft.AspNetCore.Components.IComponent> cut) =>
        cut.FindAll(".dxbl-tabs-item").Select(t => t.TextContent.Trim()).ToList();

    /// <summary>The device group with this id (the asset group the detail switches on), adding groups until it exists.</summary>
    internal static int Group(UiApi api, int id)
    {
        using var scope = api.Services.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<ApplicationDbContext>();
        while (db.Set<DeviceGroup>().Find(id) == null)
        {
            db.Add(new DeviceGroup { DeviceGroupName = $"G{id}" });
            db.SaveChanges();
        }
        return id;
    }

    internal static void Tab(IRenderedComponent<Microsoft.AspNetCore.Components.IComponent> cut, string text) =>
        cut.FindAll(".dxbl-tabs-item").First(t => t.TextContent.Trim() == text).Click();

    private Device Device(Action<Device> set = null)
    {
        var device = new Device { HostName = $"pc-{tag}", DeviceType = new DeviceType { TypeName = $"T{tag}", DeviceGroup = new DeviceGroup { DeviceGroupName = $"G{tag}" }, LastUpdate = DateTime.Now }, LastUpdate = DateTime.Now };
        set?.Invoke(device);
        if (device.DeviceType.DeviceGroupID != 0)
            device.DeviceType.DeviceGroup = null;
        Seed(device);
        return device;
    }

    /// <summary>The device's node in the tree (RefType 3) and its place (DeviceMDLogGroup), as the tree stores them.</summary>
    private LogGroup Placed(Device device, int? parentId = null, int? roomId = null)
    {
        var place = new DeviceMDLogGroup { DeviceID = device.DeviceID, RoomID = roomId, LastUpdate = DateTime.Now };
        Seed(place);
        var node = new LogGroup { GroupName = device.HostName, ParentLogGroupID = parentId, RefType = 3, RefID = device.DeviceID, RefSubtype = device.DeviceTypeID, DeviceMDLogGroupID = place.DeviceMDLogGroupID, LastUpdate = DateTime.Now };
        Seed(node);
        return node;
    }
}
