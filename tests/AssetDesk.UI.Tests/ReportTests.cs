using AssetManagerUI;
using AssetManagerUI.Pages;
using Bunit;
using Bunit.TestDoubles;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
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
    private record Scene(string Tag, int NodeA, int NodeB, int PcA);

    private Scene NewScene()
    {
        string tag = Guid.NewGuid().ToString("N")[..8];
        using var scope = api.Services.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<ApplicationDbContext>();
        T Store<T>(T entity) where T : class { db.Add(entity); db.SaveChanges(); return entity; }
        if (db.Set<DeviceGroup>().Find(10) == null)
            Store(new DeviceGroup { DeviceGroupID = 10, DeviceGroupName = "Chattel" });
        var pcs = Store(new DeviceGroup { DeviceGroupName = $"{tag}-PCs" });
        var nodeA = Store(new LogGroup { GroupName = "A", RefType = 6, HasChild = true, LastUpdate = DateTime.Now });
        var nodeB = Store(new LogGroup { GroupName = "B", RefType = 6, HasChild = true, LastUpdate = DateTime.Now });
        int Device(string name, int group, int node)
        {
            var type = Store(new DeviceType { TypeName = name, DeviceGroupID = group, LastUpdate = DateTime.Now });
            var device = Store(new Device { HostName = $"{tag}-{name}", Model = "M-" + name, DeviceTypeID = type.DeviceTypeID, AssetLifeStatus = 1, LastUpdate = DateTime.Now });
            Store(new LogGroup { GroupName = name, ParentLogGroupID = node, RefType = 3, RefID = device.DeviceID, RefSubGrouptype = group, LastUpdate = DateTime.Now });
            return device.DeviceID;
        }
        int pcA = Device("PC-A", pcs.DeviceGroupID, nodeA.LogGroupID);
        Device("PC-B", pcs.DeviceGroupID, nodeB.LogGroupID);
        Device("DESK", 10, nodeA.LogGroupID);
        Store(new CommercialDevData { DeviceID = pcA, PurchasePrice = 100, TaxRate = 19, LastUpdate = DateTime.Now });
        var catalog = Store(new SWProductCatalog { ProdName = "Office", ProdVersion = "16", LastUpdate = DateTime.Now });
        Store(new SWProduct { DeviceID = pcA, SWProductCatalogID = catalog.SWProductCatalogID, LastUpdate = DateTime.Now });
        return new Scene(tag, nodeA.LogGroupID, nodeB.LogGroupID, pcA);
    }

    /// <summary>The page as MainLayout shows it: signed in, with the user's rights and the licence handed down.</summary>
    private IRenderedComponent<ReportPage> Open(string uri, LicenseDataManagerAssetDesk licence, params int[] rights)
    {
        JSInterop.Setup<string>("localStorage.getItem", "accessToken").SetResult($"\"{api.TokenForStoredUser(rights)}\"");
        AddAuthorization().SetAuthorized("admin");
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
        cut.WaitForAssertion(() => Assert.NotEmpty(cut.FindAll("input.dxbl-grid-search-box")), Wait);
        Search(cut, s.Tag);
        cut.WaitForAssertion(() => Assert.Equal([$"{s.Tag}-PC-A", $"{s.Tag}-PC-B"], Column(cut, "Device: Asset name")), Wait);
        Assert.Equal(["M-PC-A", "M-PC-B"], Column(cut, "Device: Model"));

        // Sorting descending by name is stored as the user's layout of grid 100 and comes back when he opens the report again.
        var header = () => cut.FindAll("table.dxbl-grid-table thead th").First(x => x.TextContent.StartsWith("Device: Asset name"));
        header().Click();
        cut.WaitForAssertion(() => Assert.Matches("\"AssetName\"[^}]*\"SortOrder\":1", StoredLayout(100)), Wait);
        header().Click();
        Assert.Equal([$"{s.Tag}-PC-B", $"{s.Tag}-PC-A"], Column(cut, "Device: Asset name"));
        cut.WaitForAssertion(() => Assert.Matches("\"AssetName\"[^}]*\"SortOrder\":2", StoredLayout(100)), Wait);
        var again = Render<ReportPage>(p => p.Add(x => x.Id, 100).AddCascadingValue(new List<int> { 107 }).AddCascadingValue(new LicenseDataManagerAssetDesk()));
        again.WaitForAssertion(() => Assert.NotEmpty(again.FindAll("input.dxbl-grid-search-box")), Wait);
        Search(again, s.Tag);
        again.WaitForAssertion(() => Assert.Equal([$"{s.Tag}-PC-B", $"{s.Tag}-PC-A"], Column(again, "Device: Asset name")), Wait);

        // The history of the selected row.
        Search(cut, "PC-A");
        cut.FindAll("table.dxbl-grid-table tbody td").First(x => x.TextContent == $"{s.Tag}-PC-A").Click();
        cut.FindAll("button").First(x => x.TextContent.Trim() == "History").Click();
        cut.WaitForAssertion(() => Assert.Contains("M-old", cut.Markup), Wait);
    }

    /// <summary>The layout stored for the last signed-in user and a grid.</summary>
    private string StoredLayout(int gridId)
    {
        using var scope = api.Services.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<ApplicationDbContext>();
        long user = db.Set<UserAdmin>().Max(x => x.UserAdminID);
        return db.Set<ADW_UserGridSetting>().Where(x => x.UserAdminID == user && x.GridID == gridId).Select(x => x.Setting).FirstOrDefault();
    }
}
