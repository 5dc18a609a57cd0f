using System.Globalization;
using AngleSharp.Dom;
using AssetManagerUI;
using Bunit;
using Bunit.TestDoubles;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.Controls;
using Microsoft.Extensions.DependencyInjection;
using MudBlazor.Services;

namespace AssetDesk.UI.Tests;

/// <summary>
/// Contract management (012): the menu's addresses /contractManagement/{id} in the program's App, against the real API.
/// </summary>
public class ContractTests : UiTestContext
{
    public ContractTests(UiApi api) : base(api)
    {
        Services.AddScoped<SaleTaxHelper>();
        Services.AddMudServices();
        // The grids translate codes (group type, status ...) by the thread's culture, as the program's requests run.
        CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = new CultureInfo("en-US");
    }

    /// <summary>The App at the menu link's address, signed in as a stored user whose role holds the rights.</summary>
    private IRenderedComponent<App> Open(string address, params int[] rights)
    {
        JSInterop.Setup<string>("localStorage.getItem", "accessToken").SetResult($"\"{api.TokenForStoredUser(rights)}\"");
        Services.GetRequiredService<BunitNavigationManager>().NavigateTo(address);
        var cut = Render<App>();
        cut.WaitForAssertion(() => Assert.Empty(cut.FindAll(".drarira-loadingpanel-overlay")), TimeSpan.FromSeconds(20));
        return cut;
    }

    private static IElement Button(IRenderedComponent<App> cut, string text) => cut.FindAll("button").First(b => b.TextContent.Trim() == text);

    private static IElement Row(IRenderedComponent<App> cut, string text) => cut.FindAll(".dxbl-grid-table tbody tr").First(r => r.TextContent.Contains(text));

    /// <summary>Selects the row and clicks the toolbar button once the selection has enabled it.</summary>
    private static void OnRow(IRenderedComponent<App> cut, string row, string button)
    {
        cut.WaitForAssertion(() => Row(cut, row).QuerySelector("td").Click(), TimeSpan.FromSeconds(5));
        cut.WaitForAssertion(() => Assert.False(Button(cut, button).HasAttribute("disabled")), TimeSpan.FromSeconds(5));
        Button(cut, button).Click();
    }

    private static void Save(IRenderedComponent<App> cut) =>
        cut.WaitForAssertion(() => cut.FindAll(".drarira-modal-footer button").First(b => b.TextContent == "Save").Click(), TimeSpan.FromSeconds(10));

    [Fact]
    public void ContractGroupsAreListedCreatedEditedAndDeleted()
    {
        var cut = Open("/contractManagement/1001", 7, 32, 33);
        Button(cut, "New").Click();
        Save(cut);
        // The short name is required: the message box names it and the form stays open.
        cut.WaitForAssertion(() => Assert.Contains("Short name", cut.Find(".drarira-messagebox").TextContent), TimeSpan.FromSeconds(10));
        cut.FindAll(".drarira-messagebox button").First().Click();

        cut.Find("#contract-ShortName").Change("Leasing");
        cut.Find("#contract-Description").Change("Leased devices");
        Save(cut);
        cut.WaitForAssertion(() => Row(cut, "Leased devices"), TimeSpan.FromSeconds(10));
        Button(cut, "New").Click();
        cut.WaitForAssertion(() => cut.Find("#contract-ShortName").Change("Service"), TimeSpan.FromSeconds(10));
        cut.Find(".drarira-modal select").Change("4");
        Save(cut);
        cut.WaitForAssertion(() => Assert.Contains("Maintenance", Row(cut, "Service").TextContent), TimeSpan.FromSeconds(10));

        OnRow(cut, "Leasing", "Edit");
        cut.WaitForAssertion(() => Assert.Equal("Leasing", cut.Find("#contract-ShortName").GetAttribute("value")), TimeSpan.FromSeconds(10));
        cut.Find("#contract-Description").Change("Leased printers");
        Save(cut);
        cut.WaitForAssertion(() => Row(cut, "Leased printers"), TimeSpan.FromSeconds(10));

        OnRow(cut, "Service", "Delete");
        cut.WaitForAssertion(() => Assert.DoesNotContain("Service", cut.Find(".dxbl-grid-table tbody").TextContent), TimeSpan.FromSeconds(10));
    }

    /// <summary>The input, select or text area after the label with that text in the open form.</summary>
    private static IElement Field(IRenderedComponent<App> cut, string label) =>
        cut.FindAll(".drarira-modal label").First(l => l.TextContent.Trim() == label + ":").NextElementSibling is var e && e.Matches("input, select, textarea") ? e : e.QuerySelector("input, select, textarea");

    private T Seed<T>(T entity) where T : class
    {
        using var scope = api.Services.CreateScope();
        var context = scope.ServiceProvider.GetRequiredService<ApplicationDbContext>();
        context.Add(entity);
        context.SaveChanges();
        return entity;
    }

    [Fact]
    public void Dump()
    {
        Seed(new ContractGroup { ShortName = "Lease", ContractGroupTypeID = 1, LastUpdate = DateTime.Now });
        Seed(new Vendor { VendorNameShort = "Acme", VendorName1 = "Acme Ltd", LastUpdate = DateTime.Now });
        var cut = Open("/contractManagement/1002", 7, 13, 101, 102, 103);
        Button(cut, "New").Click();
        Save(cut);
        cut.WaitForAssertion(() => Assert.Contains("Partner", cut.Find(".drarira-messagebox").TextContent), TimeSpan.FromSeconds(10));
        File.WriteAllText("/tmp/h012/msg.html", cut.Find(".drarira-messagebox").OuterHtml);
        cut.FindAll(".drarira-messagebox button").First().Click();
        Field(cut, "Internal number").Change("C-1");
        Field(cut, "Contract group").Change("0");
        Field(cut, "Partner").Change("0");
        Field(cut, "Description").Change("Copier lease");
        File.WriteAllText("/tmp/h012/new.html", cut.Markup);
        Save(cut);
        Thread.Sleep(3000);
        File.WriteAllText("/tmp/h012/list.html", cut.Markup);
    }
}
