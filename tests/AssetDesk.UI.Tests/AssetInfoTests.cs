using AssetManagerUI.Shared.Components.Details.Asset.Overview._02_TabInfo;
using Bunit;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.Controls.Class;
using DRARIRA.License;
using DRARIRA.Controls.Controls.Common;

using ControlTexts = DRARIRA.AssetDesk.Controls.Resources.ADControlsRESX;
using DetailTexts = AssetManagerUI.Shared.Components.Details.Resources.LocalizationDetailRESX;
using UiTexts = AssetManagerUI.Resources.LocalizationRESX;

namespace AssetDesk.UI.Tests;

/// <summary>
/// The asset detail's info tab (001 `_02_TabInfo`) on a stored PC with scanned rows, against the real API.
/// </summary>
public class AssetInfoTests : UiTestContext
{
    private readonly string tag = Guid.NewGuid().ToString("N")[..8];

    public AssetInfoTests(UiApi api) : base(api)
    {
        JSInterop.Setup<string>("localStorage.getItem", "accessToken").SetResult($"\"{api.TokenForStoredUser()}\"");
    }

    [Fact]
    public void EachReadOnlyNodeOfAPcShowsItsScannedRows()
    {
        var device = Pc(d => { d.PhysMem = 16384; d.UpTime = 1500; d.ScannedBy = $"Scanner {tag}"; });
        var os = Add(new SWProductCatalog { ProdName = $"Windows {tag}", ProdVersion = "11", LastUpdate = DateTime.Now });
        var access = Add(new NWAccess { DeviceID = device.DeviceID, MACAddress = "00:11:22:33:44:55" });
        Db(db =>
        {
            db.AddRange(new SWProduct { DeviceID = device.DeviceID, SWProductCatalogID = os.SWProductCatalogID, OSArchitecture = "64-Bit", LastUpdate = DateTime.Now },
                new HWSystemInfo { DeviceID = device.DeviceID, SystemManufacturer = $"Maker {tag}", ProductName = $"Product {tag}" },
                new HWTPM { DeviceID = device.DeviceID, SpecVersion = $"2.0 {tag}", LastUpdate = DateTime.Now },
                new SWWindowsUpdate { DeviceID = device.DeviceID, WUServer = $"wsus-{tag}", AUOptions = 4, ScheduledInstallDay = 0, ScheduledInstallTime = 3 },
                new SWPageFileUsage { DeviceID = device.DeviceID, PageFileName = $@"C:\pagefile-{tag}.sys", AllocatedBaseSize = 2048 },
                new HWCard { DeviceID = device.DeviceID, Type = "NET", Model = $"Ethernet {tag}" },
                new HWCard { DeviceID = device.DeviceID, Type = "NET", Model = $"Wireless {tag}" },
                new HWCard { DeviceID = device.DeviceID, Type = "VIDEO", Model = $"Graphics {tag}" },
                new NWAccessIPAddress { NWAccessID = access.NWAccessID, DeviceID = device.DeviceID, IPAddress = "10.0.0.7", SubnetMask = "255.255.255.0" },
                new NWAccessIPAddress { NWAccessID = access.NWAccessID, DeviceID = device.DeviceID, IPAddress = "10.0.0.8", SubnetMask = "255.255.0.0" },
                new NWAccessIPAddressV6 { NWAccessID = access.NWAccessID, DeviceID = device.DeviceID, IPAddress = "fe80::7", PrefixLength = 64 },
                new SWOSLocalUser { DeviceID = device.DeviceID, UserName = $"alice-{tag}", Privileges = "Admin", LastUpdate = DateTime.Now },
                new SWOSLocalUser { DeviceID = device.DeviceID, UserName = $"bob-{tag}", Privileges = "User", LastUpdate = DateTime.Now },
                new SWOSAdminGroupMember { DeviceID = device.DeviceID, MemberName = $@"{device.HostName}\LocalAdmin", LastUpdate = DateTime.Now },
                new SWOSAdminGroupMember { DeviceID = device.DeviceID, MemberName = $@"CORP\Domain-Admins {tag}", LastUpdate = DateTime.Now });
            return db.SaveChanges();
        });
        var cut = RenderInfo(device);
        // Without the responsibility licence module the tree offers no responsible.
        cut.WaitForAssertion(() => Assert.Contains(cut.FindAll(".ant-tree-node-content-wrapper"), x => x.TextContent.Trim() == UiTexts.InfoScanInformation));
        Assert.DoesNotContain(cut.FindAll(".ant-tree-node-content-wrapper"), x => x.TextContent.Trim() == UiTexts.InfoResponsible);

        AssetDetailTests.InfoNode(cut, UiTexts.InfoOperatingSystem);
        cut.WaitForAssertion(() => Assert.Contains($"Windows {tag}", cut.Markup));
        AssetDetailTests.InfoNode(cut, UiTexts.InfoProduct);
        cut.WaitForAssertion(() => Assert.Equal($"Product {tag}", cut.Find("#product_ProductName").GetAttribute("value")));
        Assert.Equal($"Maker {tag}", cut.Find("#product_SystemManufacturer").GetAttribute("value"));
        AssetDetailTests.InfoNode(cut, "Trusted Platform Module (TPM)");
        cut.WaitForAssertion(() => Assert.Equal($"2.0 {tag}", cut.Find("#tpm_SpecVersion").GetAttribute("value")));
        AssetDetailTests.InfoNode(cut, "Windows Update");
        cut.WaitForAssertion(() => Assert.Equal($"wsus-{tag}", cut.Find("#wu_WUServer").GetAttribute("value")));
        Assert.EndsWith($" 3 {DetailTexts.OClock}", cut.Find("#wu_su").GetAttribute("value"));
        AssetDetailTests.InfoNode(cut, UiTexts.InfoMemory);
        cut.WaitForAssertion(() => Assert.Equal($@"C:\pagefile-{tag}.sys", cut.Find("#memory_PageFileName").GetAttribute("value")));
        Assert.Equal(("16384", "2048"), (cut.Find("#memory_PhysMem").GetAttribute("value"), cut.Find("#memory_AllocatedBaseSize").GetAttribute("value")));
        AssetDetailTests.InfoNode(cut, UiTexts.InfoNetworkAdapter);
        cut.WaitForAssertion(() => Assert.Contains($"Wireless {tag}", cut.Markup));
        Assert.Contains($"Ethernet {tag}", cut.Markup);
        Assert.DoesNotContain($"Graphics {tag}", cut.Markup);
        AssetDetailTests.InfoNode(cut, UiTexts.InfoNetworkIPAddresses);
        cut.WaitForAssertion(() => Assert.Contains("10.0.0.8", cut.Markup));
        Assert.Contains("10.0.0.7", cut.Markup);
        AssetDetailTests.InfoNode(cut, UiTexts.InfoNetworkIPAddressesV6);
        cut.WaitForAssertion(() => Assert.Contains("fe80::7", cut.Markup));
        AssetDetailTests.InfoNode(cut, UiTexts.InfoLocalUsersAndAdministrators);
        cut.WaitForAssertion(() => Assert.Contains($"bob-{tag}", cut.Markup));
        Assert.Contains($"alice-{tag}", cut.Markup);
        // A member of the PC's own name shows as the bare account; a domain member keeps its domain.
        cut.WaitForAssertion(() => Assert.Contains($@"CORP\Domain-Admins {tag}", cut.Markup));
        Assert.Contains("LocalAdmin", cut.Markup);
        Assert.DoesNotContain($@"{device.HostName}\LocalAdmin", cut.Markup);
        AssetDetailTests.InfoNode(cut, UiTexts.InfoScanInformation);
        cut.WaitForAssertion(() => Assert.Equal($"Scanner {tag}", cut.Find("#scanned_ScannedBy").GetAttribute("value")));
        Assert.Equal($"1 {ControlTexts.Unit_Days}, 1 {ControlTexts.Unit_Hours}, 0 {ControlTexts.Unit_Minutes}", cut.Find("#scanned_Uptime").GetAttribute("value"));
    }

    [Fact]
    public void VirtualSystemMovesToAnotherPhysicalHostAndIsStored()
    {
        JSInterop.Setup<string>("localStorage.getItem", "accessToken").SetResult($"\"{api.TokenForStoredUser(VirtualSystemEdit)}\"");
        var (hostA, hostB, vm) = (Pc(), Pc(), Pc(d => d.IsVirtual = true));
        var link = Add(new DeviceVirtual { DeviceID = vm.DeviceID, ConnectedDeviceID = hostA.DeviceID, LastUpdate = DateTime.Now });
        var cut = RenderInfo(vm, [VirtualSystemEdit]);

        AssetDetailTests.InfoNode(cut, UiTexts.InfoVirtualSystem);
        var hosts = () => cut.Find("label[for='virtual_search'] ~ select");
        cut.WaitForAssertion(() => Assert.Equal(hostA.HostName, hosts().QuerySelector("option[selected]")?.TextContent));
        Assert.True(cut.Find("#virtual_select").HasAttribute("checked"));
        AssetDetailTests.Button(cut, UiTexts.Edit).Click();
        hosts().Change(hosts().QuerySelectorAll("option").First(o => o.TextContent == hostB.HostName).GetAttribute("value"));
        AssetDetailTests.Button(cut, UiTexts.Save).Click();

        AssetDetailTests.Button(cut, UiTexts.Edit);
        Assert.Equal([(link.DeviceVirtualID, hostB.DeviceID)], Db(db => db.Set<DeviceVirtual>().Where(x => x.DeviceID == vm.DeviceID).AsEnumerable().Select(x => (x.DeviceVirtualID, x.ConnectedDeviceID)).ToList()));
        Assert.True(Db(db => db.Set<Device>().Find(vm.DeviceID).IsVirtual));
    }

    [Fact]
    public void ResponsibleIsShownWithItsLicenceAndChangedToAnotherEmployee()
    {
        JSInterop.Setup<string>("localStorage.getItem", "accessToken").SetResult($"\"{api.TokenForStoredUser(MasterDataWithoutCompanyCode)}\"");
        var (anna, ben, user) = (Add(new Employee { Name = $"Anna {tag}", LastUpdate = DateTime.Now }), Add(new Employee { Name = $"Ben {tag}", LastUpdate = DateTime.Now }),
            Add(new Employee { Name = $"User {tag}", LastUpdate = DateTime.Now }));
        var device = Pc();
        var place = Add(new DeviceMDLogGroup { DeviceID = device.DeviceID, EmployeeID = user.EmployeeID, ResponsibleEmployeeID = anna.EmployeeID, CostUnit = $"CU {tag}", LastUpdate = DateTime.Today.AddDays(-1) });
        var node = Add(new LogGroup { GroupName = device.HostName, RefType = 3, RefID = device.DeviceID, DeviceMDLogGroupID = place.DeviceMDLogGroupID });
        var licence = new LicenseDataManagerAssetDesk { ModuleData = { new LicenseModuleData { Module = TypeOfLicenseModuleAssetDesk.RESPONSIBILITY_MANAGEMENT, IsActive = true } } };
        var cut = RenderInfo(device, [(int)DRARIRARights.ChangeOrganisationRights], licence, node.LogGroupID);

        AssetDetailTests.InfoNode(cut, UiTexts.InfoResponsible);
        var responsible = () => cut.Find("label[for='info_responsible'] ~ select");
        cut.WaitForAssertion(() => Assert.StartsWith(anna.Name, responsible().QuerySelector("option[selected]")?.TextContent));
        // Saving without a change sends nothing.
        AssetDetailTests.Button(cut, UiTexts.Edit).Click();
        AssetDetailTests.Button(cut, UiTexts.Save).Click();
        AssetDetailTests.Button(cut, UiTexts.Edit);
        Assert.Equal(place.LastUpdate, Db(db => db.Set<DeviceMDLogGroup>().Find(place.DeviceMDLogGroupID).LastUpdate));

        AssetDetailTests.Button(cut, UiTexts.Edit).Click();
        responsible().Change(responsible().QuerySelectorAll("option").First(o => o.TextContent.StartsWith(ben.Name)).GetAttribute("value"));
        AssetDetailTests.Button(cut, UiTexts.Save).Click();
        AssetDetailTests.Button(cut, UiTexts.Edit);
        var stored = Db(db => db.Set<DeviceMDLogGroup>().Find(place.DeviceMDLogGroupID));
        Assert.Equal((ben.EmployeeID, user.EmployeeID, $"CU {tag}"), (stored.ResponsibleEmployeeID, stored.EmployeeID, stored.CostUnit));
    }

    /// <summary>The right the virtual-system panel asks for to offer its edit; the right to see master data without a company code.</summary>
    private const int VirtualSystemEdit = 197, MasterDataWithoutCompanyCode = 148;

    private IRenderedComponent<AssetInfo> RenderInfo(Device device, List<int> rights = null, LicenseDataManagerAssetDesk licence = null, long? treeNodeId = null) =>
        Render<AssetInfo>(p => p.Add(x => x.NodeDetailInfo, new NodeDetailData { PKID = device.DeviceID, TreeNodeID = treeNodeId, AssetType_AssetGroupID = (int)TypeOfAssetGroup.DEVICE_PERSONAL_COMPUTER })
            .AddCascadingValue(rights ?? []).AddCascadingValue(licence ?? new LicenseDataManagerAssetDesk())
            .AddCascadingValue(Render<DRARIRAPopupMessageBox>().Instance));

    private Device Pc(Action<Device> set = null)
    {
        var device = new Device { HostName = $"pc-{tag}-{Guid.NewGuid().ToString("N")[..4]}", DeviceType = new DeviceType { TypeName = $"T{tag}", DeviceGroupID = AssetDetailTests.Group(api, (int)TypeOfAssetGroup.DEVICE_PERSONAL_COMPUTER), LastUpdate = DateTime.Now }, LastUpdate = DateTime.Now };
        set?.Invoke(device);
        return Add(device);
    }
}
