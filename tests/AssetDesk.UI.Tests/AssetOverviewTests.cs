using AssetManagerUI.Shared.Components.Details.Asset;
using Bunit;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.Controls.Class;
using DRARIRA.License;
using Microsoft.EntityFrameworkCore;
using static AssetDesk.UI.Tests.AssetDetailTests;
using UiTexts = AssetManagerUI.Resources.LocalizationRESX;

namespace AssetDesk.UI.Tests;

/// <summary>
/// The asset detail (001 `Asset`) as the tree opens it, for the asset groups other than PC: the overview
/// by group or by a designed form, the tabs by group, the software tab of a Linux PC and the network's IP configuration.
/// </summary>
public class AssetOverviewTests : UiTestContext
{
    private readonly string tag = Guid.NewGuid().ToString("N")[..8];
    private static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);

    public AssetOverviewTests(UiApi api) : base(api)
    {
        JSInterop.Setup<string>("localStorage.getItem", "accessToken").SetResult($"\"{api.TokenForStoredUser()}\"");
        Add(new ADManagerSet { SettingName = "UHIST_IsActive_Device", SettingValue = "true" });
    }

    /// <summary>
    /// The SNMP, unmanaged, managed and mobile overviews show the stored device, edit and save it; a save with nothing
    /// changed sends nothing. The history lists the change where the detail's writer has a setting (Asset, under the
    /// devices' one; the writer has none for the mobile and printer kinds).
    /// </summary>
    [Theory]
    [InlineData(2, "SNMP", false)]
    [InlineData(3, "Unmanaged", true)]
    [InlineData(4, "Managed", true)]
    [InlineData(5, "Mobile", false)]
    public void GroupOverviewShowsEditsAndSavesTheDeviceAndListsTheChange(int group, string form, bool history)
    {
        var device = Device(group, d => d.Model = $"Model {tag}");
        var cut = RenderAsset(device, null, 196, 23);

        cut.WaitForAssertion(() => Assert.Equal($"Model {tag}", cut.Find($"#{form}-model").GetAttribute("value")), Wait);
        var stored = Db(db => db.Set<Device>().Find(device.DeviceID).LastUpdate);
        Button(cut, UiTexts.Edit).Click();
        Button(cut, UiTexts.Save).Click();
        Button(cut, UiTexts.Edit).Click();
        Assert.Equal(stored, Db(db => db.Set<Device>().Find(device.DeviceID).LastUpdate));
        cut.Find($"#{form}-model").Change($"Model {tag} v2");
        Button(cut, UiTexts.Save).Click();
        Button(cut, UiTexts.Edit);
        Assert.Equal($"Model {tag} v2", Db(db => db.Set<Device>().Find(device.DeviceID).Model));
        // Only the changed field is recorded.
        Assert.Equal(history ? [($"Model {tag}", $"Model {tag} v2")] : [], Db(db => db.Set<UserChangeHistory>().Where(h => h.RefID == device.DeviceID).Select(h => new { h.OldValue, h.NewValue }).ToList()).Select(h => (h.OldValue, h.NewValue)));
        if (history)
            History(cut, $"Model {tag} v2");
    }

    [Fact]
    public void AbstractOverviewShowsEditsSavesTheAssetAndListsTheChange()
    {
        var asset = Device(20, d => d.Descr = $"Licence pool {tag}");
        var cut = RenderAsset(asset, Placed(asset), 196, 197, 23);

        cut.WaitForAssertion(() => Assert.Equal($"Licence pool {tag}", cut.Find("#Abstract-description").GetAttribute("value")), Wait);
        // An abstract asset has no info tab.
        Assert.Equal([UiTexts.TabAsset, UiTexts.TabOverview], Tabs(cut));
        Button(cut, UiTexts.Edit).Click();
        cut.Find("#Abstract-description").Change($"Licence pool {tag} 2027");
        Button(cut, UiTexts.Save).Click();
        Button(cut, UiTexts.Edit);
        Assert.Equal($"Licence pool {tag} 2027", Db(db => db.Set<Device>().Find(asset.DeviceID).Descr));
        History(cut, $"Licence pool {tag} 2027");
    }

    /// <summary>A chattel's height entered where there was none is a change: it is saved and the history records it.</summary>
    [Fact]
    public void ChattelOverviewSavesAndRecordsAHeightEnteredWhereThereWasNone()
    {
        var chattel = Device(10);
        var cut = RenderAsset(chattel, null, 196, 23);
        cut.WaitForAssertion(() => Assert.Equal(chattel.HostName, cut.Find("#Chattel-assetName").GetAttribute("value")), Wait);
        Button(cut, UiTexts.Edit).Click();
        cut.Find("#Chattel-heightCM").Change("80");
        Button(cut, UiTexts.Save).Click();
        WaitForStored(() => Assert.Equal(80, Db(db => db.Set<Device>().Find(chattel.DeviceID).HeightCM)));
        WaitForStored(() => Assert.Equal([(null, "80")], Db(db => db.Set<UserChangeHistory>().Where(h => h.RefID == chattel.DeviceID).Select(h => new { h.OldValue, h.NewValue }).ToList()).Select(h => (h.OldValue, h.NewValue))));
    }

    /// <summary>A form designer layout for the asset's type replaces the group's overview.</summary>
    [Fact]
    public void DesignedFormShowsEditsSavesTheLaidOutFieldsAndListsTheChange()
    {
        var device = Device(1, d => { d.Model = $"Model {tag}"; d.Manufacturer = $"Maker {tag}"; });
        Add(new FormHostDesigner { DeviceGroupID = 1, DeviceTypeID = device.DeviceTypeID, TableName = "Device", ColumnName = "Model", PosFactorRow = 0, PosFactorColumn = 1, LastUpdate = DateTime.Now });
        Add(new FormHostDesigner { DeviceGroupID = 1, DeviceTypeID = device.DeviceTypeID, TableName = "Device", ColumnName = "Manufacturer", ControlEditingType = 1, PosFactorRow = 1, PosFactorColumn = 1, LastUpdate = DateTime.Now });
        var cut = RenderAsset(device, Placed(device), 196, 23);

        var model = () => cut.FindAll("input").Single(i => i.GetAttribute("value")?.StartsWith("Model ") == true);
        cut.WaitForAssertion(() => Assert.Equal($"Model {tag}", model().GetAttribute("value")), Wait);
        Assert.Empty(cut.FindAll("#PcAndServer-model"));
        Assert.Contains(cut.FindAll("label"), l => l.TextContent == $"Maker {tag}");
        Button(cut, UiTexts.Edit).Click();
        model().Change($"Model {tag} v2");
        Button(cut, UiTexts.Save).Click();
        Button(cut, UiTexts.Edit);
        var stored = Db(db => db.Set<Device>().Find(device.DeviceID));
        Assert.Equal(($"Model {tag} v2", $"Maker {tag}"), (stored.Model, stored.Manufacturer));
        History(cut, $"Model {tag} v2");
    }

    /// <summary>Cancel shows the designed form's stored values again, and a save after it keeps them.</summary>
    [Fact]
    public void DesignedFormCancelPutsBackTheStoredValuesAndALaterSaveKeepsThem()
    {
        var device = Device(1, d => d.Model = $"Model {tag}");
        Add(new FormHostDesigner { DeviceGroupID = 1, DeviceTypeID = device.DeviceTypeID, TableName = "Device", ColumnName = "Model", PosFactorRow = 0, PosFactorColumn = 1, LastUpdate = DateTime.Now });
        var cut = RenderAsset(device, Placed(device), 196, 23);

        var model = () => cut.FindAll("input").Single(i => i.GetAttribute("value")?.StartsWith("Model ") == true);
        cut.WaitForAssertion(() => Assert.Equal($"Model {tag}", model().GetAttribute("value")), Wait);
        Button(cut, UiTexts.Edit).Click();
        model().Change($"Model {tag} v2");
        Button(cut, UiTexts.Cancel).Click();
        cut.WaitForAssertion(() => Assert.Equal($"Model {tag}", model().GetAttribute("value")), Wait);
        Button(cut, UiTexts.Edit).Click();
        Button(cut, UiTexts.Save).Click();
        Button(cut, UiTexts.Edit);
        Assert.Equal($"Model {tag}", Db(db => db.Set<Device>().Find(device.DeviceID).Model));
    }

    /// <summary>
    /// A mobile device gets the mobile software and hardware views and no network tab; a PC gets the network tab,
    /// whose configuration shows the IP configuration of its scanned network access.
    /// </summary>
    [Fact]
    public void MobileDeviceShowsMobileViewsWithoutNetworkAndAPcShowsItsIpConfiguration()
    {
        int[] tabs = [(int)ModulePermission.TabAssetSoftware, (int)ModulePermission.TabAssetHardware, (int)ModulePermission.TabAssetNetwork];
        var phone = Device(5);
        Add(new SWMobileOS { DeviceID = phone.DeviceID, ProdName = $"Android {tag}", ProdVersion = "14", LastUpdate = DateTime.Now });
        var cut = RenderAsset(phone, null, tabs);
        cut.WaitForAssertion(() => Assert.Equal([UiTexts.TabAsset, UiTexts.TabSoftware, UiTexts.TabHardware], Tabs(cut)), Wait);
        Tab(cut, UiTexts.TabSoftware);
        cut.WaitForAssertion(() => Assert.Contains($"Android {tag}", cut.Markup), Wait);

        var pc = Device(1);
        var access = Add(new NWAccess { DeviceID = pc.DeviceID, MACAddress = "00:11:22:33:44:66", Gateway = "10.1.0.1", DNSHost = $"pc-{tag}" });
        Add(new NWAccessIPAddress { NWAccessID = access.NWAccessID, DeviceID = pc.DeviceID, IPAddress = "10.1.0.9", SubnetMask = "255.255.0.0" });
        Add(new NWAccessIPAddressV6 { NWAccessID = access.NWAccessID, DeviceID = pc.DeviceID, IPAddress = "fe80::9", PrefixLength = 64 });
        cut = RenderAsset(pc, null, tabs);
        cut.WaitForAssertion(() => Assert.Equal([UiTexts.TabAsset, UiTexts.TabSoftware, UiTexts.TabHardware, UiTexts.TabNetwork], Tabs(cut)), Wait);
        Tab(cut, UiTexts.TabNetwork);
        cut.WaitForAssertion(() => Assert.Equal("10.1.0.1", cut.Find("#nwaccess_Gateway").GetAttribute("value")), Wait);
        Assert.Contains("255.255.0.0", cut.Markup);
        Assert.Contains("10.1.0.9", cut.Markup);
        Assert.Contains("fe80::9", cut.Markup);
    }

    /// <summary>A Linux PC's software tab shows the kernel and firmware of its system and the software catalogue assigned to it.</summary>
    [Fact]
    public void SoftwareTabOfALinuxPcShowsItsKernelAndTheAssignedCatalogue()
    {
        var pc = Device(1, uniqueType: (int)AssetUniqueType.Linux);
        var os = Add(new SWProductCatalog { ProdName = $"Debian {tag}", ProdVersion = "13", LastUpdate = DateTime.Now });
        Add(new SWProduct { DeviceID = pc.DeviceID, SWProductCatalogID = os.SWProductCatalogID, Linux_Kernel = "Linux", Linux_KernelVersion = $"6.12-{tag}", Linux_Firmware = $"UEFI {tag}", LastUpdate = DateTime.Now });
        var metric = Add(new SWLicenseMetric { SWLicenseMetricName = "Device" });
        var (mine, other) = (Add(new SWCatalog { ProdName = $"Office {tag}", SWCategory = new SWCategory { CategoryName = tag } }), Add(new SWCatalog { ProdName = $"Viewer {tag}", SWCategory = new SWCategory { CategoryName = tag } }));
        Add(new SWCatalogToObject { SWCatalogID = mine.SWCatalogID, SWLicenseMetricID = metric.SWLicenseMetricID, RefType = (int)SWCatalogToObjectRefType.Workstation, RefID = pc.DeviceID, LastUpdate = DateTime.Now });
        Add(new SWCatalogToObject { SWCatalogID = other.SWCatalogID, SWLicenseMetricID = metric.SWLicenseMetricID, RefType = (int)SWCatalogToObjectRefType.Server, RefID = pc.DeviceID, LastUpdate = DateTime.Now });
        var licence = new LicenseDataManagerAssetDesk { ModuleData = { new LicenseModuleData { Module = TypeOfLicenseModuleAssetDesk.modSWDistribution, IsActive = true } } };

        var cut = Render<Asset>(p => p.Add(x => x.NodeDetailInfo, new NodeDetailData { PKID = pc.DeviceID })
            .AddCascadingValue(new List<int> { (int)ModulePermission.TabAssetSoftware }).AddCascadingValue(licence));
        cut.WaitForAssertion(() => Tab(cut, UiTexts.TabSoftware), Wait);
        Tab(cut, UiTexts.TabSoftwareOperatingSystem);
        cut.WaitForAssertion(() => Assert.Equal($"6.12-{tag}", cut.Find("#os_KernelVersion").GetAttribute("value")), Wait);
        Assert.Equal($"UEFI {tag}", cut.Find("#os_Firmware").GetAttribute("value"));
        cut.FindAll(".dxbl-tabs-item").Last(t => t.TextContent.Trim() == UiTexts.TabSoftware).Click();
        cut.WaitForAssertion(() => Assert.Contains($"Office {tag}", cut.Markup), Wait);
        Assert.DoesNotContain($"Viewer {tag}", cut.Markup);
    }

    /// <summary>The change history popup lists the change to this value.</summary>
    private void History(IRenderedComponent<Asset> cut, string value)
    {
        Button(cut, UiTexts.ChangeHistory).Click();
        cut.WaitForAssertion(() => cut.Find(".dxbl-modal .dxbl-grid-search-box").Input(value), Wait);
        cut.WaitForAssertion(() => Assert.Contains(cut.FindAll(".dxbl-modal .dxbl-grid-table tbody tr"), r => r.TextContent.Contains(value)), Wait);
    }

    /// <summary>The asset's node in the tree, which the abstract and designed overviews read their place by.</summary>
    private long Placed(Device device) =>
        Add(new LogGroup { GroupName = device.HostName, RefType = 3, RefID = device.DeviceID, RefSubtype = device.DeviceTypeID, LastUpdate = DateTime.Now }).LogGroupID;

    private Device Device(int group, Action<Device> set = null, int? uniqueType = null)
    {
        var device = new Device { HostName = $"asset-{tag}", DeviceType = new DeviceType { TypeName = $"T{group}-{tag}", DeviceGroupID = Group(api, group), RefType = uniqueType, LastUpdate = DateTime.Now }, LastUpdate = DateTime.Now };
        set?.Invoke(device);
        Add(new CommercialDevData { Device = device, LastUpdate = DateTime.Now });
        return device;
    }

    private IRenderedComponent<Asset> RenderAsset(Device device, long? node, params int[] rights)
    {
        Leave();
        return Render<Asset>(p => p.Add(x => x.NodeDetailInfo, new NodeDetailData { PKID = device.DeviceID, TreeNodeID = node })
            .AddCascadingValue(new List<int>(rights))
            .AddCascadingValue(Render<DRARIRA.Controls.Controls.Common.DRARIRAPopupMessageBox>().Instance));
    }
}
