using System.Net.Http.Json;
using Index = AssetManagerUI.Pages.Index;
using Bunit;
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.Controls.Controls.Common;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using UiTexts = AssetManagerUI.Resources.LocalizationRESX;

namespace AssetDesk.UI.Tests;

/// <summary>
/// The tree page (host Pages/Index at /, /{TreeNode_ID}, /{type}/{id}) against the real API: a branch of groups that
/// the user's role grants, and a group beside them that it doesn't.
/// </summary>
public class TreePageTests : UiTestContext
{
    private static readonly TimeSpan Wait = TimeSpan.FromSeconds(15);
    private readonly string tag = Guid.NewGuid().ToString("N")[..8];

    public TreePageTests(UiApi api) : base(api)
    {
    }

    /// <summary>Root › Open › Leaf granted to the user's role; Hidden under the root is not.</summary>
    private record Branch(int Root, int Open, int Leaf, int Hidden);

    private Branch SignedInWithBranch(params int[] rights)
    {
        string token = api.TokenForStoredUser(rights);
        JSInterop.Setup<string>("localStorage.getItem", "accessToken").SetResult($"\"{token}\"");
        AddAuthorization().SetAuthorized("admin");
        using var scope = api.Services.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<ApplicationDbContext>();
        int role = db.Set<UserRole>().Max(x => x.UserRoleID);
        int Node(string name, int? parent, bool granted)
        {
            var node = new LogGroup { GroupName = $"{name} {tag}", ParentLogGroupID = parent, RefType = 0, LastUpdate = DateTime.Now };
            db.Add(node);
            db.SaveChanges();
            if (granted)
                db.Add(new UserRoleToLogGroup { LogGroupID = node.LogGroupID, UserRoleID = role });
            db.SaveChanges();
            return node.LogGroupID;
        }
        int root = Node("Root", null, true), open = Node("Open", root, true);
        return new Branch(root, open, Node("Leaf", open, true), Node("Hidden", root, false));
    }

    private IRenderedComponent<Index> Open(long? nodeId = null, params int[] rights)
        => Render<Index>(p => p.Add(x => x.TreeNode_ID, nodeId).AddCascadingValue(rights.ToList()));

    private static IEnumerable<string> Titles(IRenderedComponent<Index> cut) => cut.FindAll(".ant-tree-title").Select(x => x.TextContent.Trim());

    private async Task<UserAdminTreeSettingIOModel> StoredSetting()
    {
        var client = await Services.GetRequiredService<ApiHttpClientFactory>().GetAuthenticatedClient();
        return (await client.GetFromJsonAsync<JsonResponse<UserAdminTreeSettingIOModel>>("UserAdmin/GetUserAdminTreeState")).Data;
    }

    [Fact]
    public async Task OpeningTheTreeLoadsTheRootThenTheChildrenOnExpandAndKeepsExpansionAndWidthPerUser()
    {
        var b = SignedInWithBranch(107);
        var cut = Open();
        cut.WaitForAssertion(() => Assert.Contains($"Root {tag}", Titles(cut)), Wait);
        Assert.DoesNotContain($"Open {tag}", Titles(cut));

        Click(cut, () => cut.Find(".ant-tree-switcher"));
        cut.WaitForAssertion(() => Assert.Contains($"Open {tag}", Titles(cut)), Wait);
        Assert.DoesNotContain($"Hidden {tag}", Titles(cut));
        Assert.True(await WaitFor(async () => (await StoredSetting()).TREEExpandedNodeWeb_StringList?.Contains(b.Root.ToString()) == true));
        // No width stored: the pane is 40rem, which the browser renders 400px wide; the separator is dragged 240px right.
        JSInterop.Setup<double>("DxBlazor.width", _ => true).SetResult(400);
        await Drag(cut, 100, 340);
        Assert.True(await WaitFor(async () => (await StoredSetting()).TREEWidthWeb == 640));

        await DisposeComponentsAsync();
        var again = Open();
        again.WaitForAssertion(() => Assert.Contains($"Open {tag}", Titles(again)), Wait);
        Assert.Contains("flex:0 0 640px", again.Find(".dxbl-splitter-pane").GetAttribute("style"));
        await Drag(again, 300, 200);
        Assert.True(await WaitFor(async () => (await StoredSetting()).TREEWidthWeb == 540));
    }

    [Fact]
    public void AnAddressWithANodeOpensTheTreeAtItAndAGroupShowsTheReportCardsForIt()
    {
        var b = SignedInWithBranch(107, 108);
        var cut = Open(b.Leaf, 107);
        cut.WaitForAssertion(() => Assert.Contains($"Leaf {tag}", cut.Find(".ant-tree-node-selected").TextContent), Wait);
        cut.WaitForAssertion(() => Assert.Equal([$"/report/100/{b.Leaf}"], cut.FindAll(".grc a").Select(a => a.GetAttribute("href"))), Wait);

        // The tree renders again while it settles at the node; the click is tried until it lands.
        cut.WaitForAssertion(() =>
        {
            cut.FindAll(".ant-tree-node-content-wrapper").Single(x => x.TextContent.Contains($"Open {tag}")).Click();
            Assert.Equal([$"/report/100/{b.Open}"], cut.FindAll(".grc a").Select(a => a.GetAttribute("href")));
        }, Wait);
    }

    [Fact]
    public void ALocationNodeShowsItsMasterData()
    {
        var b = SignedInWithBranch(42, 118);
        using var scope = api.Services.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<ApplicationDbContext>();
        var location = new Location { ShortName = $"L{tag}", Name1 = $"Site {tag}", LastUpdate = DateTime.Now };
        db.Add(location);
        db.SaveChanges();
        var node = new LogGroup { GroupName = $"Site {tag}", ParentLogGroupID = b.Open, RefType = 9, RefID = location.LocationID, LastUpdate = DateTime.Now };
        db.Add(node);
        db.SaveChanges();
        db.Add(new UserRoleToLogGroup { LogGroupID = node.LogGroupID, UserRoleID = db.Set<UserRole>().Max(x => x.UserRoleID) });
        db.SaveChanges();

        var cut = Open(node.LogGroupID, 42, 118);
        cut.WaitForAssertion(() => Assert.Contains($"Site {tag}", cut.Find(".ant-tree-node-selected").TextContent), Wait);
        cut.WaitForAssertion(() => Assert.Contains($"Site {tag}", cut.FindAll(".rootDetail input").Select(x => x.GetAttribute("value"))), Wait);
        Assert.Contains(UiTexts.TabLocation, cut.Find(".rootDetail").TextContent);
    }

    [Fact]
    public void TheAddressOfANodeTheRoleDoesNotGrantEndsInTheErrorAndTheTreeShowsOnlyWhatItGrants()
    {
        var b = SignedInWithBranch(107);
        var messageBox = Render<DRARIRAPopupMessageBox>();
        var cut = Render<Index>(p => p.Add(x => x.TreeNode_ID, b.Hidden).AddCascadingValue(messageBox.Instance));

        messageBox.WaitForAssertion(() => Assert.Contains($"LogGroup/{b.Hidden}/BuildRelatedTree", messageBox.Find(".drarira-messagebox").TextContent), Wait);
        messageBox.FindAll("button").Last().Click();
        cut.WaitForAssertion(() => Assert.Contains($"Root {tag}", Titles(cut)), Wait);
        Assert.DoesNotContain($"Hidden {tag}", cut.Markup);
    }

    [Fact]
    public void SearchListsTheHitsTheRoleShowsAndPickingOneOpensTheTreeAtIt()
    {
        var b = SignedInWithBranch(107);
        var cut = Open(null, 107);
        cut.WaitForAssertion(() => Assert.Contains($"Root {tag}", Titles(cut)), Wait);

        cut.Find(".dxbl-text-edit input").Input(tag);
        Click(cut, () => cut.FindAll("button").Single(x => x.TextContent.Trim() == UiTexts.Search));
        cut.WaitForAssertion(() => Assert.Equal(3, cut.FindAll(".dxbl-modal table.dxbl-grid-table tbody tr").Count), Wait);
        Assert.DoesNotContain($"Hidden {tag}", cut.Find(".dxbl-modal").TextContent);

        Click(cut, () => cut.FindAll(".dxbl-modal table.dxbl-grid-table tbody tr").Single(r => r.TextContent.Contains($"Leaf {tag}")).Children[0]);
        cut.WaitForAssertion(() => Assert.Contains($"Leaf {tag}", cut.Find(".ant-tree-node-selected").TextContent), Wait);
        cut.WaitForAssertion(() => Assert.Equal([$"/report/100/{b.Leaf}"], cut.FindAll(".grc a").Select(a => a.GetAttribute("href"))), Wait);
    }

    [Fact]
    public void TheContextMenuOfANodeOpensTheNewObjectDialogAndTheLabelPrintForIt()
    {
        SignedInWithBranch(143, 5, 11);
        var cut = Open(null, 143, 5, 11);
        cut.WaitForAssertion(() => Assert.Contains($"Root {tag}", Titles(cut)), Wait);

        cut.WaitForAssertion(() => cut.FindAll(".ant-tree-node-content-wrapper").Single(x => x.TextContent.Contains($"Root {tag}")).ContextMenu(), Wait);
        Click(cut, () => cut.FindAll(".dxbl-context-menu-item > div").First(x => x.TextContent.Trim() == UiTexts.ContextMenu_AddNew));
        cut.WaitForAssertion(() => Assert.Contains(DRARIRA.AssetDesk.Lifecycle.Resources.ADLifecycleRESX.NewObject_Title, cut.Find(".dxbl-modal").TextContent), Wait);

        cut.WaitForAssertion(() => cut.FindAll(".ant-tree-node-content-wrapper").Single(x => x.TextContent.Contains($"Root {tag}")).ContextMenu(), Wait);
        cut.WaitForAssertion(() => Assert.Contains($"Root {tag}", cut.Find(".dxbl-context-menu").TextContent), Wait);
        Click(cut, () => cut.FindAll(".dxbl-context-menu-item > div").Single(x => x.TextContent.Trim() == UiTexts.ContextMenu_PrintLabels));
        cut.WaitForAssertion(() => cut.Find("#label-type"), Wait);
        Assert.Empty(cut.FindAll(".dxbl-context-menu"));
    }

    private static async Task Drag(IRenderedComponent<Index> cut, double from, double to)
    {
        await cut.Find(".dxbl-splitter-separator").MouseDownAsync(new() { ClientX = from });
        await cut.Find(".dxbl-splitter").MouseUpAsync(new() { ClientX = to });
    }

    /// <summary>Clicks the element once it stays put: the tree and the popups render again while they load.</summary>
    private static void Click(IRenderedComponent<Index> cut, Func<AngleSharp.Dom.IElement> element) => cut.WaitForAssertion(() => element().Click(), Wait);

    private static async Task<bool> WaitFor(Func<Task<bool>> condition)
    {
        for (var end = DateTime.Now + Wait; DateTime.Now < end; await Task.Delay(100))
            if (await condition()) return true;
        return false;
    }
}
