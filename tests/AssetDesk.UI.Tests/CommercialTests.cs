using AssetManagerUI;
using Bunit;
using Bunit.TestDoubles;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.Commercial.Resources;
using DRARIRA.AssetDesk.Controls;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace AssetDesk.UI.Tests;

/// <summary>
/// Service types (011, /organisation/701) and their "additional" tab of user-defined fields (024).
/// </summary>
public class CommercialTests : UiTestContext
{
    public CommercialTests(UiApi api) : base(api)
    {
        Services.AddScoped<SaleTaxHelper>(); // as the host's Program.cs registers it
    }

    private readonly string tag = Guid.NewGuid().ToString("N")[..6];

    /// <summary>The service type list as the menu opens it, signed in as a user whose role holds the rights.</summary>
    private IRenderedComponent<App> ServiceTypes(params int[] rights)
    {
        JSInterop.Setup<string>("localStorage.getItem", "accessToken").SetResult($"\"{api.TokenForStoredUser(rights)}\"");
        Services.GetRequiredService<BunitNavigationManager>().NavigateTo("/organisation/701");
        var cut = Render<App>();
        cut.WaitForAssertion(() => Assert.NotEmpty(cut.FindAll(".dxbl-grid-table")), TimeSpan.FromSeconds(20));
        return cut;
    }

    private T Add<T>(T entity) where T : class
    {
        using var scope = api.Services.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<ApplicationDbContext>();
        db.Add(entity);
        db.SaveChanges();
        return entity;
    }

    private static void Click(IRenderedComponent<App> cut, string button) => cut.FindAll("button").First(b => b.TextContent == button).Click();

    /// <summary>Selects the grid row that shows the text.</summary>
    private static void Select(IRenderedComponent<App> cut, string text)
        => cut.FindAll(".dxbl-grid-table tbody tr").First(r => r.TextContent.Contains(text)).QuerySelector("td").Click();

    private T Stored<T>(Func<IQueryable<ServiceType>, T> query)
    {
        using var scope = api.Services.CreateScope();
        return query(scope.ServiceProvider.GetRequiredService<ApplicationDbContext>().Set<ServiceType>().AsNoTracking());
    }

    [Fact]
    public void ServiceTypesAreListedCreatedEditedAndDeleted()
    {
        Add(new ServiceType { ServiceTypeName = $"Repair{tag}", Costs = 100m, TaxRate = 19 });
        Add(new ADManagerSet { SettingName = "InvoicingEnableVATExemptCosts", SettingValue = "1" });
        var cut = ServiceTypes(64, 65, 128);
        cut.WaitForAssertion(() => Assert.Contains($"Repair{tag}", cut.Markup), TimeSpan.FromSeconds(10));

        Click(cut, "New");
        cut.WaitForElement("#servicetype-name").Change($"Cleaning{tag}");
        cut.Find("#servicetype-description").Change("Monthly");
        var numbers = cut.FindAll(".drarira-modal .drarira-numeric");
        numbers[0].Change("7");
        cut.FindAll(".drarira-modal .drarira-numeric")[1].Change("200");
        cut.FindAll(".drarira-modal .drarira-numeric")[2].Change("30");
        Click(cut, "Save");
        cut.WaitForAssertion(() => Assert.Contains($"Cleaning{tag}", cut.Find(".dxbl-grid-table").TextContent), TimeSpan.FromSeconds(10));
        var stored = Stored(q => q.Single(x => x.ServiceTypeName == $"Cleaning{tag}"));
        Assert.Equal(("Monthly", 7d, 200m, 30m), (stored.Description, stored.TaxRate, stored.Costs, stored.CostsNotDeductible));

        Select(cut, $"Cleaning{tag}");
        Click(cut, "Edit");
        cut.WaitForAssertion(() => Assert.Equal($"Cleaning{tag}", cut.Find("#servicetype-name").GetAttribute("value")), TimeSpan.FromSeconds(10));
        cut.Find("#servicetype-name").Change($"Window cleaning{tag}");
        Click(cut, "Save");
        cut.WaitForAssertion(() => Assert.Contains($"Window cleaning{tag}", cut.Find(".dxbl-grid-table").TextContent), TimeSpan.FromSeconds(10));

        Select(cut, $"Window cleaning{tag}");
        Click(cut, "Delete");
        cut.WaitForAssertion(() => Assert.DoesNotContain($"Window cleaning{tag}", cut.Find(".dxbl-grid-table").TextContent), TimeSpan.FromSeconds(10));
        Assert.Null(Stored(q => q.SingleOrDefault(x => x.ServiceTypeID == stored.ServiceTypeID)));
    }

    [Fact]
    public void SystemEntriesCantBeEditedOrDeletedAndAnEmptyOrDuplicateNameIsRefused()
    {
        Add(new ServiceType { ServiceTypeName = $"System{tag}", SystemEntry = true });
        Add(new ServiceType { ServiceTypeName = $"Taken{tag}", Description = "Same" });
        var cut = ServiceTypes(64, 65, 128);
        cut.WaitForAssertion(() => Assert.Contains($"System{tag}", cut.Markup), TimeSpan.FromSeconds(10));
        Select(cut, $"System{tag}");
        Assert.DoesNotContain(cut.FindAll(".drarira-toolbar button"), b => b.TextContent is "Edit" or "Delete");
        Select(cut, $"Taken{tag}");
        Assert.Contains(cut.FindAll(".drarira-toolbar button"), b => b.TextContent == "Delete");

        Click(cut, "New");
        cut.WaitForElement("#servicetype-description").Change("Same");
        Click(cut, "Save");
        cut.WaitForAssertion(() => Assert.Contains(ADCommercialRESX.ServiceType, cut.Find(".drarira-messagebox").TextContent), TimeSpan.FromSeconds(10));
        Click(cut, "OK");
        cut.Find("#servicetype-name").Change($"Taken{tag}");
        Click(cut, "Save");
        cut.WaitForAssertion(() => Assert.Contains(ADCommercialRESX.DuplicateServiceType, cut.Find(".drarira-modal").TextContent), TimeSpan.FromSeconds(10));
        Assert.Equal(1, Stored(q => q.Count(x => x.ServiceTypeName == $"Taken{tag}")));
    }
}
