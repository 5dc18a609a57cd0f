using AssetManagerUI;
using AssetManagerUI.Pages;
using Bunit;
using Bunit.TestDoubles;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.License;
using Microsoft.Extensions.DependencyInjection;

namespace AssetDesk.UI.Tests;

/// <summary>
/// The asset reports of the host's ReportPage (/report/{id}, /report/{id}/{treeNodeID}) against the real API: devices
/// and a chattel each test stores under two tree nodes, listed by the report procedures.
/// </summary>
public class ReportTests : UiTestContext
{
    public ReportTests(UiApi api) : base(api)
    {
    }

    private static readonly TimeSpan Wait = TimeSpan.FromSeconds(20);

    /// <summary>Two tree nodes: a PC (with commercial data and software) and a chattel under A, a PC under B.</summary>
    private record Scene(string Tag, int NodeA, int NodeB, int PcA, int PcANode);

    private Scene NewScene()
    {
        string tag = Guid.NewGuid().ToString("N")[..8];
        using var scope = api.Services.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<ApplicationDbContext>();
        T Store<T>(T entity) where T : class { db.Add(entity); db.SaveChanges(); return entity; }
        if (db.Set<DeviceGroup>().Find(10) == null)
            new Repository<DeviceGroup>(db).SaveEntityWithIdentityAsync(new DeviceGroup { DeviceGroupID = 10, DeviceGroupName = "Chattel" }, 10, CancellationToken.None).Wait();
        var pcs = Store(new DeviceGroup { DeviceGroupName = $"{tag}-PCs" });
        var nodeA = Store(new LogGroup { GroupName = "A", RefType = 6, HasChild = true, LastUpdate = DateTime.Now });
        var nodeB = Store(new LogGroup { GroupName = "B", RefType = 6, HasChild = true, LastUpdate = DateTime.Now });
        var nodes = new List<int>();
        int Device(string name, int group, int node)
        {
            var type = Store(new DeviceType { TypeName = name, DeviceGroupID = group, LastUpdate = DateTime.Now });
            var device = Store(new Device { HostName = $"{tag}-{name}", Model = "M-" + name, DeviceTypeID = type.DeviceTypeID, AssetLifeStatus = 1, LastUpdate = DateTime.Now });
            nodes.Add(Store(new LogGroup { GroupName = name, ParentLogGroupID = node, RefType = 3, RefID = device.DeviceID, RefSubGrouptype = group, LastUpdate = DateTime.Now }).LogGroupID);
            return device.DeviceID;
        }
        int pcA = Device("PC-A", pcs.DeviceGroupID, nodeA.LogGroupID);
        Device("PC-B", pcs.DeviceGroupID, nodeB.LogGroupID);
        Device("DESK", 10, nodeA.LogGroupID);
        Store(new CommercialDevData { DeviceID = pcA, PurchasePrice = 100, TaxRate = 19, LastUpdate = DateTime.Now });
        var catalog = Store(new SWProductCatalog { ProdName = "Office", ProdVersion = "16", LastUpdate = DateTime.Now });
        Store(new SWProduct { DeviceID = pcA, SWProductCatalogID = catalog.SWProductCatalogID, LastUpdate = DateTime.Now });
        return new Scene(tag, nodeA.LogGroupID, nodeB.LogGroupID, pcA, nodes[0]);
    }

    /// <summary>The page as MainLayout shows it: signed in, with the user's rights and the licence handed down.</summary>
    private IRenderedComponent<ReportPage> Open(string uri, LicenseDataManagerAssetDesk licence, params int[] rights)
    {
        JSInterop.Setup<string>("localStorage.getItem", "accessToken").SetResult($"\"{api.TokenForStoredUser(rights)}\"");
        AddAuthorization().SetAuthorized("admin");
        return Page(uri, licence, rights);
    }

    private IRenderedComponent<ReportPage> Page(string uri, LicenseDataManagerAssetDesk licence, params int[] rights)
    {
        Services.GetRequiredService<BunitNavigationManager>().NavigateTo(uri);
        var segments = uri.Split('/', StringSplitOptions.RemoveEmptyEntries);
        return Render<ReportPage>(p => p.Add(x => x.Id, int.Parse(segments[1]))
            .Add(x => x.TreeNodeID, segments.Length > 2 && long.TryParse(segments[2], out long node) ? node : 0)
            .AddCascadingValue(rights.ToList()).AddCascadingValue(licence ?? new LicenseDataManagerAssetDesk()));
    }

    private static List<string> Column(IRenderedComponent<ReportPage> cut, string caption)
    {
        var headers = cut.FindAll("table.dxbl-grid-table thead th").Select(x => x.TextContent.Trim()).ToList();
        int i = headers.FindIndex(h => h.StartsWith(caption));
        return cut.FindAll("table.dxbl-grid-table tbody tr:not(.dxbl-grid-group-row)").Select(r => r.Children[i].TextContent.Trim()).ToList();
    }

    /// <summary>Waits for the columns, which the report builds from the first rows it loads.</summary>
    private static void Loaded(IRenderedComponent<ReportPage> cut) =>
        cut.WaitForAssertion(() => Assert.NotEmpty(cut.FindAll("table.dxbl-grid-table thead th")), Wait);

    private static void Search(IRenderedComponent<ReportPage> cut, string text) => cut.Find("input.dxbl-grid-search-box").Input(text);

    [Fact]
    public void DeviceOverviewListsSortsAndSearchesTheDevicesKeepsTheUsersLayoutAndShowsARowsHistory()
    {
        var s = NewScene();
        using (var scope = api.Services.CreateScope())
        {
            var db = scope.ServiceProvider.GetRequiredService<ApplicationDbContext>();
            db.Add(new UserChangeHistory { RefType = 2, RefID = s.PcA, Name = $"{s.Tag}-PC-A", IDValue = "Model", OldValue = "M-old", NewValue = "M-PC-A", LastUpdate = DateTime.Now });
            db.SaveChanges();
        }
        var cut = Open("/report/100", null, 107);
        Loaded(cut);
        Search(cut, s.Tag);
        cut.WaitForAssertion(() => Assert.Equal([$"{s.Tag}-PC-A", $"{s.Tag}-PC-B"], Column(cut, "Device: Asset name")), Wait);
        Assert.Equal(["M-PC-A", "M-PC-B"], Column(cut, "Device: Model"));

        // Sorting descending by name is stored as the user's layout of grid 100 and comes back when he opens the report again.
        var header = () => cut.FindAll("table.dxbl-grid-table thead th").First(x => x.TextContent.StartsWith("Device: Asset name"));
        cut.InvokeAsync(() => header().Click()).Wait();
        WaitForStored(() => Assert.Matches("\"AssetName\"[^}]*\"SortOrder\":1", StoredLayout(100)), Wait);
        cut.InvokeAsync(() => header().Click()).Wait();
        Assert.Equal([$"{s.Tag}-PC-B", $"{s.Tag}-PC-A"], Column(cut, "Device: Asset name"));
        WaitForStored(() => Assert.Matches("\"AssetName\"[^}]*\"SortOrder\":2", StoredLayout(100)), Wait);
        var again = Page("/report/100", null, 107);
        Loaded(again);
        Search(again, s.Tag);
        again.WaitForAssertion(() => Assert.Equal([$"{s.Tag}-PC-B", $"{s.Tag}-PC-A"], Column(again, "Device: Asset name")), Wait);

        // The history of the selected row.
        Search(cut, "PC-A");
        cut.FindAll("table.dxbl-grid-table tbody td").First(x => x.TextContent == $"{s.Tag}-PC-A").Click();
        cut.FindAll("button").First(x => x.TextContent.Trim() == "History").Click();
        cut.WaitForAssertion(() => Assert.Contains("M-old", cut.Markup), Wait);
    }

    [Fact]
    public void TwoQuickSortClicksOnANewLayoutStoreTheSecondInTheUsersOneRowWhichALaterClickUpdates()
    {
        NewScene();
        JSInterop.Setup<string>("localStorage.getItem", "accessToken").SetResult($"\"{api.TokenForStoredUser(107)}\"");
        AddAuthorization().SetAuthorized("admin");
        var hold = HoldTheFirstLayoutSave();
        var cut = Page("/report/100", null, 107);
        Loaded(cut);
        var header = () => cut.FindAll("table.dxbl-grid-table thead th").First(x => x.TextContent.StartsWith("Device: Asset name"));
        long user = Db(db => db.Set<UserAdmin>().Max(x => x.UserAdminID));

        // ▲ then ▼ while the first save (ID 0) has not reached the API: a second save sent meanwhile lets it go once
        // answered, else it goes once the second click is handled.
        cut.InvokeAsync(() => header().Click()).Wait();
        cut.InvokeAsync(() => header().Click()).Wait();
        if (hold.Sent == 1)
            hold.Release.TrySetResult();
        WaitForStored(() => Assert.Equal(2, hold.Answered), Wait);
        Assert.Matches("\"AssetName\"[^}]*\"SortOrder\":2", StoredLayout(100));
        // A later click updates that row.
        cut.InvokeAsync(() => header().Click()).Wait();
        WaitForStored(() => Assert.Equal(3, hold.Answered), Wait);
        Assert.Matches("\"AssetName\"[^}]*\"SortOrder\":0", StoredLayout(100));
        Assert.Equal(1, Db(db => db.Set<ADW_UserGridSetting>().Count(x => x.UserAdminID == user && x.GridID == 100)));
    }

    [Theory]
    [InlineData(110, "Chattel: Chattel name", "DESK")]
    [InlineData(200, "Asset: Asset name", "DESK PC-A PC-B")]
    [InlineData(120, "Asset name", "PC-A PC-B")]
    [InlineData(130, "Asset name", "PC-A")]
    public void ChattelEnterpriseOperatingSystemAndSoftwareReportsListTheirAssets(int id, string column, string names)
    {
        var s = NewScene();
        var cut = Open($"/report/{id}", null, 107);
        Loaded(cut);
        Search(cut, s.Tag);
        cut.WaitForAssertion(() => Assert.Equal(names.Split(' ').Select(x => $"{s.Tag}-{x}"), Column(cut, column)), Wait);
        if (id == 130)
            Assert.Equal(["Office"], Column(cut, "Product name"));
    }

    [Fact]
    public void AReportForATreeNodeListsOnlyThatBranch()
    {
        var s = NewScene();
        var cut = Open($"/report/100/{s.NodeA}", null, 107);
        cut.WaitForAssertion(() => Assert.Equal([$"{s.Tag}-PC-A"], Column(cut, "Device: Asset name")), Wait);
        Leave();
        cut = Page($"/report/200/{s.NodeB}", null, 107);
        cut.WaitForAssertion(() => Assert.Equal([$"{s.Tag}-PC-B"], Column(cut, "Asset: Asset name")), Wait);
    }

    [Fact]
    public void TheCommercialBandNeedsItsLicenceModuleItsPricesTheRightAndTheyAreTotalledAndGrouped()
    {
        var s = NewScene();
        var licence = new LicenseDataManagerAssetDesk { ModuleData = { new LicenseModuleData { Module = TypeOfLicenseModuleAssetDesk.AssetMgmt, IsActive = true } } };
        var cut = Open("/report/100", licence, 107);
        Loaded(cut);
        Assert.Contains("Commercial: Inventory number", cut.Find("table.dxbl-grid-table thead").TextContent);
        Assert.DoesNotContain("Commercial: Purchase price", cut.Find("table.dxbl-grid-table thead").TextContent);

        Leave();
        cut = Page("/report/100", licence, 107, 87);
        Loaded(cut);
        Search(cut, s.Tag);
        cut.WaitForAssertion(() => Assert.Equal(["100.00", ""], Column(cut, "Commercial: Purchase price")), Wait);
        var footer = cut.FindAll("table.dxbl-grid-table tfoot td").Select(x => x.TextContent).ToList();
        Assert.Contains("Sum: 119.00", footer);

        var grid = cut.FindComponent<DRARIRADxReportGridExpando>();
        grid.Instance.LstGridColumnSetting.Single(x => x.FieldName == "AssetGroupName").GroupIndex = 0;
        grid.Render();
        var group = cut.FindAll("tr.dxbl-grid-group-row").Single(x => x.TextContent.Contains(s.Tag)).TextContent;
        Assert.Contains($"Device: Asset group: {s.Tag}-PCs (Sum: 100.00, Sum: 119.00", group);
    }

    [Fact]
    public void TheMenusEnBlocLinkTurnsTheOpenReportIntoTheEnBlocListWhichOpensTheSelectedDeviceInTheTree()
    {
        var s = NewScene();
        var cut = Open("/report/100", null, 107);
        Loaded(cut);
        Assert.Contains(cut.FindAll("button"), x => x.TextContent.Trim() == "History");
        Services.GetRequiredService<BunitNavigationManager>().NavigateTo("/report/100/EditEnBloc");
        cut.Render();
        Loaded(cut);
        Assert.DoesNotContain(cut.FindAll("button"), x => x.TextContent.Trim() == "History");
        Search(cut, "PC-A");
        cut.FindAll("table.dxbl-grid-table tbody td").First(x => x.TextContent == $"{s.Tag}-PC-A").Click();
        cut.FindAll("button").First(x => x.TextContent.Trim() == "Open in tree").Click();
        cut.WaitForAssertion(() => Assert.Equal(new object[] { $"/{s.PcANode}", "_blank" }, JSInterop.VerifyInvoke("open").Arguments), Wait);
    }

    [Fact]
    public void ASessionTheApiRefusesEndsAtTheLogin()
    {
        JSInterop.Setup<string>("localStorage.getItem", "accessToken").SetResult("\"expired\"");
        AddAuthorization().SetAuthorized("admin");
        var cut = Page("/report/110", null, 107);
        cut.WaitForAssertion(() => Assert.Equal("/redirectToLogin", NavigatedTo), Wait);
        Assert.Equal("accessToken", JSInterop.Invocations["localStorage.removeItem"][0].Arguments[0]);
    }
}
