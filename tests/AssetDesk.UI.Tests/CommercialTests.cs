using AssetManagerUI;
using Bunit;
using Bunit.Rendering;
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
    }

    private readonly string tag = Guid.NewGuid().ToString("N")[..6];
    private string token;

    /// <summary>The service type list as the menu opens it, signed in as a user whose role holds the rights.</summary>
    private IRenderedComponent<App> ServiceTypes(params int[] rights)
    {
        JSInterop.Setup<string>("localStorage.getItem", "accessToken").SetResult(token = $"\"{api.TokenForStoredUser(rights)}\"");
        using (var scope = api.Services.CreateScope())
        {
            // The role may edit every user-defined field (right 3 on AbstractRefType 8).
            var db = scope.ServiceProvider.GetRequiredService<ApplicationDbContext>();
            int role = db.Set<UserRole>().Max(x => x.UserRoleID);
            db.AddRange(db.Set<UserDefInfosSetting>().Select(x => new UserRoleToAbstract { UserRoleID = role, AbstractRefType = 8, AbstractRefID = x.UserDefInfosSettingID, AbstractRight = 3 }).ToList());
            db.SaveChanges();
        }
        Services.GetRequiredService<BunitNavigationManager>().NavigateTo("/organisation/701");
        var cut = Render<App>();
        cut.WaitForAssertion(() => Assert.NotEmpty(cut.FindAll(".dxbl-grid-table")), TimeSpan.FromSeconds(20));
        // The grid can show its rows while the layout still reads licence, localisation and settings (each with the token)
        // behind its loading panel; the rights reach the grid and its form only when the panel goes.
        cut.WaitForAssertion(() => Assert.Empty(cut.FindAll(".drarira-loadingpanel-overlay")), TimeSpan.FromSeconds(20));
        return cut;
    }

    /// <summary>Does it again while the page re-renders under it (an element found before the render is gone after it);
    /// a handler that goes on (e.g. waits for the message box) is left running.</summary>
    private static void Retry(Func<Task> action)
    {
        for (int i = 0; ; i++)
            try { action().Wait(200); return; }
            catch (Exception e) when ((e as UnknownEventHandlerIdException ?? e.InnerException as UnknownEventHandlerIdException) != null && i < 50) { Thread.Sleep(20); }
    }

    /// <summary>Clicks the button once it is there and enabled.</summary>
    private static void Click(IRenderedComponent<App> cut, string button)
    {
        bool Enabled(AngleSharp.Dom.IElement b) => b.TextContent == button && !b.HasAttribute("disabled");
        cut.WaitForAssertion(() => Assert.Contains(cut.FindAll("button"), Enabled), TimeSpan.FromSeconds(10));
        Retry(() => cut.FindAll("button").First(Enabled).ClickAsync(new()));
    }

    /// <summary>Enters the value in the n-th field of the selector and waits until the page shows it.</summary>
    private static void Enter(IRenderedComponent<App> cut, string selector, string value, int n = 0)
    {
        Retry(() => cut.FindAll(selector)[n].ChangeAsync(new() { Value = value }));
        cut.WaitForAssertion(() => Assert.Equal(value, cut.FindAll(selector)[n].GetAttribute("value")), TimeSpan.FromSeconds(10));
    }

    /// <summary>Selects the grid row that shows the text.</summary>
    private static void Select(IRenderedComponent<App> cut, string text)
        => Retry(() => cut.FindAll(".dxbl-grid-table tbody tr").First(r => r.TextContent.Contains(text)).QuerySelector("td").ClickAsync(new()));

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
        // A new form fills in the country's tax rate (none set up here: 0) by itself first.
        cut.WaitForAssertion(() => Assert.Equal("0", cut.Find(".drarira-modal .drarira-numeric").GetAttribute("value")), TimeSpan.FromSeconds(10));
        Enter(cut, "#servicetype-name", $"Cleaning{tag}");
        Enter(cut, "#servicetype-description", "Monthly");
        Enter(cut, ".drarira-modal .drarira-numeric", "7");
        Enter(cut, ".drarira-modal .drarira-numeric", "200", 1);
        Enter(cut, ".drarira-modal .drarira-numeric", "30", 2);
        Click(cut, "Save");
        cut.WaitForAssertion(() => Assert.Contains($"Cleaning{tag}", cut.Find(".dxbl-grid-table").TextContent), TimeSpan.FromSeconds(10));
        var stored = Stored(q => q.Single(x => x.ServiceTypeName == $"Cleaning{tag}"));
        Assert.Equal(("Monthly", 7d, 200m, 30m), (stored.Description, stored.TaxRate, stored.Costs, stored.CostsNotDeductible));

        Select(cut, $"Cleaning{tag}");
        Click(cut, "Edit");
        cut.WaitForAssertion(() => Assert.Equal($"Cleaning{tag}", cut.Find("#servicetype-name").GetAttribute("value")), TimeSpan.FromSeconds(10));
        Enter(cut, "#servicetype-name", $"Window cleaning{tag}");
        Click(cut, "Save");
        cut.WaitForAssertion(() => Assert.Contains($"Window cleaning{tag}", cut.Find(".dxbl-grid-table").TextContent), TimeSpan.FromSeconds(10));

        Select(cut, $"Window cleaning{tag}");
        Click(cut, "Delete");
        cut.WaitForAssertion(() => Assert.DoesNotContain($"Window cleaning{tag}", cut.Find(".dxbl-grid-table").TextContent), TimeSpan.FromSeconds(10));
        Assert.Null(Stored(q => q.SingleOrDefault(x => x.ServiceTypeID == stored.ServiceTypeID)));
    }

    [Fact]
    public void EditingKeepsTheStoredTaxRateAndThePriceWithTaxFollows()
    {
        Add(new ServiceType { ServiceTypeName = $"Seven{tag}", Costs = 200m, TaxRate = 7 });
        Add(new ServiceType { ServiceTypeName = $"Nineteen{tag}", Costs = 100m, TaxRate = 19 });
        // With a setting stored, the settings are read once and the form shows before its row is asked for.
        Add(new ADManagerSet { SettingName = "CountryCode", SettingValue = "DE" });
        var cut = ServiceTypes(64, 65, 128);
        foreach (var (name, rate, price, withTax) in new[] { ("Seven", 7d, "300", "321.00"), ("Nineteen", 19d, "150", "178.50") })
        {
            cut.WaitForAssertion(() => Assert.Contains($"{name}{tag}", cut.Find(".dxbl-grid-table").TextContent), TimeSpan.FromSeconds(10));
            Select(cut, $"{name}{tag}");
            // The browser answers the token read a moment later: the rate's lookup starts before the row has come.
            var reading = JSInterop.Setup<string>("localStorage.getItem", "accessToken");
            Click(cut, "Edit");
            Assert.True(SpinWait.SpinUntil(() => cut.FindAll("#servicetype-name").Count > 0, 10000));
            reading.SetResult(token);
            cut.WaitForAssertion(() => Assert.Equal($"{name}{tag}", cut.Find("#servicetype-name").GetAttribute("value")), TimeSpan.FromSeconds(10));
            Enter(cut, "#servicetype-name", $"{name} edited{tag}");
            Enter(cut, ".drarira-modal .drarira-numeric", price, 1);
            Click(cut, "Save");
            cut.WaitForAssertion(() => Assert.Contains(withTax, cut.FindAll(".dxbl-grid-table tbody tr").Single(r => r.TextContent.Contains($"{name} edited{tag}")).TextContent), TimeSpan.FromSeconds(10));
            var stored = Stored(q => q.Single(x => x.ServiceTypeName == $"{name} edited{tag}"));
            Assert.Equal<(double?, decimal?)>((rate, decimal.Parse(price)), (stored.TaxRate, stored.Costs));
        }
    }

    [Fact]
    public void SystemEntriesCantBeEditedOrDeletedAndAnEmptyOrDuplicateNameIsRefused()
    {
        Add(new ServiceType { ServiceTypeName = $"System{tag}", SystemEntry = true });
        Add(new ServiceType { ServiceTypeName = $"Taken{tag}", Description = "Same" });
        var cut = ServiceTypes(64, 65, 128);
        cut.WaitForAssertion(() => Assert.Contains($"System{tag}", cut.Markup), TimeSpan.FromSeconds(10));
        Select(cut, $"System{tag}");
        bool[] Disabled() => cut.FindAll(".drarira-toolbar button").Where(b => b.TextContent is "Edit" or "Delete").Select(b => b.HasAttribute("disabled")).ToArray();
        Assert.Equal([true, true], Disabled());
        Select(cut, $"Taken{tag}");
        Assert.Equal([false, false], Disabled());

        Click(cut, "New");
        cut.WaitForElement("#servicetype-description");
        Enter(cut, "#servicetype-description", "Same");
        Click(cut, "Save");
        cut.WaitForAssertion(() => Assert.Contains(ADCommercialRESX.ServiceType, cut.Find(".drarira-messagebox").TextContent), TimeSpan.FromSeconds(10));
        Click(cut, "OK");
        Enter(cut, "#servicetype-name", $"Taken{tag}");
        Click(cut, "Save");
        cut.WaitForAssertion(() => Assert.Contains(ADCommercialRESX.DuplicateServiceType, cut.Find(".drarira-modal").TextContent), TimeSpan.FromSeconds(10));
        Assert.Equal(1, Stored(q => q.Count(x => x.ServiceTypeName == $"Taken{tag}")));
    }

    /// <summary>A field of the service types as the settings set it up; columnType: the column its maker adds for a field that is no text.</summary>
    private void Field(string name, int? displayType = null, string columnType = null, string values = null, string script = null)
    {
        Add(new UserDefInfosSetting { UserDefInfosTableType = 29, ColumnName = name, Caption = name, UserDefInfosDisplayType = displayType,
            DisplayTypeValues = values, SQLScript = script, SQLScriptDisplayMember = "Region", SQLScriptValueMember = "Region" });
        if (columnType != null)
        {
            using var scope = api.Services.CreateScope();
            scope.ServiceProvider.GetRequiredService<ApplicationDbContext>().Database.ExecuteSqlRaw($"ALTER TABLE \"UserDefInfosServiceType\" ADD COLUMN \"{name}\" {columnType}");
        }
    }

    [Fact]
    public void UserDefinedValuesAreEnteredSavedShownAgainAndListed()
    {
        Field($"Note{tag}");
        Field($"Hours{tag}", columnType: "numeric");
        Field($"Due{tag}", columnType: "timestamp");
        Field($"Level{tag}", 1, values: "Low\r\nHigh");
        Field($"Region{tag}", 2, script: "SELECT 'North' AS [Region] UNION ALL SELECT 'South'");
        Add(new ServiceType { ServiceTypeName = $"Audit{tag}" });
        var cut = ServiceTypes(64, 128, 23, 196);
        cut.WaitForAssertion(() => Assert.Contains($"Audit{tag}", cut.Markup), TimeSpan.FromSeconds(10));
        Select(cut, $"Audit{tag}");
        Click(cut, "Edit");
        cut.WaitForAssertion(() => Assert.Contains(ADCommercialRESX.Tab_Userdefined, cut.Find(".drarira-modal").TextContent), TimeSpan.FromSeconds(10));
        Retry(() => cut.FindAll(".drarira-modal li").First(x => x.TextContent == ADCommercialRESX.Tab_Userdefined).ClickAsync(new()));
        cut.WaitForAssertion(() => Assert.Contains($"Note{tag}", cut.Find(".drarira-modal").TextContent), TimeSpan.FromSeconds(10));
        Enter(cut, ".dxbl-tabs-page input.drarira-textbox", "Quarterly");
        Enter(cut, ".dxbl-tabs-page input.drarira-numeric", "2.5");
        Enter(cut, ".dxbl-tabs-page input.drarira-datepicker", "2024-03-05");
        Retry(() => cut.FindAll(".dxbl-tabs-page select")[0].ChangeAsync(new() { Value = "1" }));
        Retry(() => cut.FindAll(".dxbl-tabs-page select")[1].ChangeAsync(new() { Value = "0" }));
        Click(cut, "Save");
        cut.WaitForAssertion(() => Assert.Empty(cut.FindAll(".drarira-modal")), TimeSpan.FromSeconds(10));
        // The grid has the fields as columns, hidden until the column chooser shows them.
        Click(cut, "Column chooser");
        cut.WaitForElement($".dxbl-grid-column-chooser label:contains('Note{tag}') input");
        Retry(() => cut.Find($".dxbl-grid-column-chooser label:contains('Note{tag}') input").ChangeAsync(new() { Value = true }));
        cut.WaitForAssertion(() => Assert.Contains("Quarterly", cut.Find(".dxbl-grid-table").TextContent), TimeSpan.FromSeconds(10));

        Select(cut, $"Audit{tag}");
        Click(cut, "Edit");
        cut.WaitForAssertion(() => Assert.Contains(ADCommercialRESX.Tab_Userdefined, cut.Find(".drarira-modal").TextContent), TimeSpan.FromSeconds(10));
        Retry(() => cut.FindAll(".drarira-modal li").First(x => x.TextContent == ADCommercialRESX.Tab_Userdefined).ClickAsync(new()));
        cut.WaitForAssertion(() => Assert.Equal("Quarterly", cut.Find(".dxbl-tabs-page input.drarira-textbox").GetAttribute("value")), TimeSpan.FromSeconds(10));
        Assert.Equal(("2.5", "2024-03-05"), (cut.Find(".dxbl-tabs-page input.drarira-numeric").GetAttribute("value"), cut.Find(".dxbl-tabs-page input.drarira-datepicker").GetAttribute("value")));
        Assert.Equal(("High", "North"), (cut.FindAll(".dxbl-tabs-page select")[0].QuerySelector("option[selected]")?.TextContent, cut.FindAll(".dxbl-tabs-page select")[1].QuerySelector("option[selected]")?.TextContent));
    }
}
