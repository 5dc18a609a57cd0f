using System.Globalization;
using AngleSharp.Dom;
using AssetManagerUI;
using Bunit;
using Bunit.TestDoubles;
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
}
