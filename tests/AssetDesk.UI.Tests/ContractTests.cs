using System.Globalization;
using AngleSharp.Dom;
using AssetManagerUI;
using Bunit;
using Bunit.TestDoubles;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.MasterData;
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
        // The tests share one database: the page's grid shows 100 rows a page.
        cut.WaitForAssertion(() => cut.Find("main .dxbl-pager select").Change("100"), TimeSpan.FromSeconds(20));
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

    /// <summary>The saved row, once the form has closed: the list is loaded again before the form closes, and until then the form covers it.</summary>
    private static void Saved(IRenderedComponent<App> cut, string row, string text = "") => cut.WaitForAssertion(() =>
    {
        Assert.Contains(text, Row(cut, row).TextContent);
        Assert.Empty(cut.FindAll(".drarira-modal"));
    }, TimeSpan.FromSeconds(10));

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
        Saved(cut, "Leased devices");
        Button(cut, "New").Click();
        cut.WaitForAssertion(() => cut.Find("#contract-ShortName").Change("Service"), TimeSpan.FromSeconds(10));
        cut.Find(".drarira-modal select").Change("4");
        Save(cut);
        Saved(cut, "Service", "Maintenance");

        OnRow(cut, "Leasing", "Edit");
        cut.WaitForAssertion(() => Assert.Equal("Leasing", cut.Find("#contract-ShortName").GetAttribute("value")), TimeSpan.FromSeconds(10));
        cut.Find("#contract-Description").Change("Leased printers");
        Save(cut);
        Saved(cut, "Leased printers");

        OnRow(cut, "Service", "Delete");
        cut.WaitForAssertion(() => Assert.DoesNotContain("Service", cut.Find(".dxbl-grid-table tbody").TextContent), TimeSpan.FromSeconds(10));
    }

    /// <summary>The input, select or text area after the label with that text in the open form.</summary>
    private static IElement Field(IRenderedComponent<App> cut, string label) =>
        cut.FindAll(".drarira-modal").Last().QuerySelectorAll("label").First(l => l.TextContent.Trim().TrimEnd(':') == label) is var l
            && (l.NextElementSibling ?? l.ParentElement.NextElementSibling) is var e
            && e.Matches("input, select, textarea") ? e : e.QuerySelector("input, select, textarea");

    /// <summary>The toolbar button of the grid (in the open form) whose columns include the header.</summary>
    private static void GridButton(IRenderedComponent<App> cut, string header, string button) => cut.WaitForAssertion(() =>
        cut.FindAll(".drarira-modal th").First(th => th.TextContent.Trim() == header).Closest(".dxbl-grid").ParentElement
            .QuerySelectorAll(".drarira-toolbar button").First(b => b.TextContent.Trim() == button).Click(), TimeSpan.FromSeconds(10));

    /// <summary>Changes the field once the form shows it.</summary>
    private static void Set(IRenderedComponent<App> cut, string label, string value) =>
        cut.WaitForAssertion(() => Field(cut, label).Change(value), TimeSpan.FromSeconds(10));

    /// <summary>Picks the option with that text in the field's select.</summary>
    private static void Pick(IRenderedComponent<App> cut, string label, string text) => cut.WaitForAssertion(() =>
        Field(cut, label).Change(Field(cut, label).QuerySelectorAll("option").First(o => o.TextContent.Trim() == text).GetAttribute("value")), TimeSpan.FromSeconds(10));

    /// <summary>Narrows the page's grid to rows with that text.</summary>
    private static void Search(IRenderedComponent<App> cut, string text) =>
        cut.WaitForAssertion(() => cut.Find("main .dxbl-grid-search-box").Input(text), TimeSpan.FromSeconds(10));

    /// <summary>The unit select beside a period's number.</summary>
    private static IElement Unit(IRenderedComponent<App> cut, string label) =>
        cut.FindAll(".drarira-modal label").First(l => l.TextContent.Trim() == label + ":").NextElementSibling.QuerySelector("select");

    private IRenderedComponent<App> NewContract(IRenderedComponent<App> cut, string inventoryNo, string description)
    {
        Button(cut, "New").Click();
        cut.WaitForAssertion(() => Field(cut, "Internal number").Change(inventoryNo), TimeSpan.FromSeconds(10));
        Pick(cut, "Contract group", "Lease");
        Pick(cut, "Partner", "Acme");
        Field(cut, "Description").Change(description);
        return cut;
    }

    [Fact]
    public void ContractsAreListedCreatedEditedWithHistoryAndDeleted()
    {
        Add(new ContractGroup { ShortName = "Lease", ContractGroupTypeID = 1, LastUpdate = DateTime.Now });
        Add(new Vendor { VendorNameShort = "Acme", VendorName1 = "Acme Ltd", LastUpdate = DateTime.Now });
        Add(new ADManagerSet { SettingName = "UHIST_IsActive_Contract", SettingValue = "true" });
        var cut = Open("/contractManagement/1002", 7, 13, 101, 102, 103);
        Button(cut, "New").Click();
        Save(cut);
        // Internal number, description and partner are required.
        cut.WaitForAssertion(() => Assert.Equal("Internal number\nDescription\nPartner", cut.Find(".drarira-messagebox .drarira-modal-body").TextContent.Trim()), TimeSpan.FromSeconds(10));
        cut.Find(".drarira-messagebox button").Click();
        Field(cut, "Internal number").Change("C-1");
        Pick(cut, "Contract group", "Lease");
        Pick(cut, "Partner", "Acme");
        Field(cut, "Description").Change("Copier lease");
        Save(cut);
        cut.WaitForAssertion(() => Assert.Contains("Acme Ltd", Row(cut, "Copier lease").TextContent), TimeSpan.FromSeconds(10));
        Save(NewContract(cut, "C-2", "Printer lease"));
        cut.WaitForAssertion(() => Row(cut, "Printer lease"), TimeSpan.FromSeconds(10));

        OnRow(cut, "Copier lease", "Edit");
        cut.WaitForAssertion(() => Assert.Equal("C-1", Field(cut, "Internal number").GetAttribute("value")), TimeSpan.FromSeconds(10));
        Field(cut, "Description").Change("Copier lease 2027");
        Save(cut);
        cut.WaitForAssertion(() => Row(cut, "Copier lease 2027"), TimeSpan.FromSeconds(10));
        // The history lists the change of the description (the writer's setting is on).
        OnRow(cut, "Copier lease 2027", "History");
        cut.WaitForAssertion(() => cut.Find(".dxbl-modal .dxbl-grid-search-box").Input("Copier lease 2027"), TimeSpan.FromSeconds(10));
        cut.WaitForAssertion(() => Assert.Contains(cut.FindAll(".dxbl-modal .dxbl-grid-table tbody tr"),
            r => r.TextContent.Contains("Copier lease") && r.TextContent.Contains("Copier lease 2027")), TimeSpan.FromSeconds(10));
        cut.FindAll(".dxbl-modal-footer button").First(b => b.TextContent.Trim() == "Close").Click();

        OnRow(cut, "Printer lease", "Delete");
        cut.WaitForAssertion(() => Assert.DoesNotContain("Printer lease", cut.Find(".dxbl-grid-table tbody").TextContent), TimeSpan.FromSeconds(10));
    }

    /// <summary>A contract of a vendor in a group, assigned to a device and an employee, with a monthly payment plan over this year.</summary>
    private Contract SeedContract(string inventoryNo, int groupType = 1, int? costCenterID = null)
    {
        var group = Add(new ContractGroup { ShortName = "Group " + inventoryNo, ContractGroupTypeID = groupType, LastUpdate = DateTime.Now });
        var vendor = Add(new Vendor { VendorNameShort = "V" + inventoryNo, VendorName1 = "Vendor " + inventoryNo, LastUpdate = DateTime.Now });
        var year = new DateTime(DateTime.Now.Year, 1, 1);
        var contract = Add(new Contract { ContractGroupID = group.ContractGroupID, PartnerRefType = 1, PartnerRefID = vendor.VendorID, InventoryNo = inventoryNo,
            Description = "Contract " + inventoryNo, ContractStatus = 1, SignedAt = year, ValidFrom = year, CostCenterID = costCenterID, LastUpdate = DateTime.Now });
        var device = Add(new Device { HostName = "PC " + inventoryNo, LastUpdate = DateTime.Now });
        var employee = Add(new Employee { Name = "Miller " + inventoryNo, Prename = "Ann", LastUpdate = DateTime.Now });
        Add(new ContractAssignment { ContractID = contract.ContractID, AssignRefType = 2, AssignRefID = device.DeviceID, LastUpdate = DateTime.Now });
        Add(new ContractAssignment { ContractID = contract.ContractID, AssignRefType = 5, AssignRefID = employee.EmployeeID, LastUpdate = DateTime.Now });
        Add(new ContractPaymentPlan { ContractID = contract.ContractID, SortNo = 1, Description = "Rent", DateFrom = year, DateTo = year.AddYears(1).AddDays(-1),
            DateFirstPayment = year, PaymentDueDay = 1, PaymentMethod = 2, PaymentValue = 100, TaxRate = 19, LockAutoTaxRate = true, LastUpdate = DateTime.Now });
        return contract;
    }

    private IElement GridRow(IRenderedComponent<App> cut, string text)
    {
        IElement row = null;
        cut.WaitForAssertion(() => row = Row(cut, text), TimeSpan.FromSeconds(10));
        return row;
    }

    /// <summary>Five licences of a catalog product, assigned to the contract.</summary>
    private SWLicenses SeedLicence(Contract contract)
    {
        var category = Add(new SWCategory { CategoryName = "Office" });
        var catalog = Add(new SWCatalog { SWCategoryID = category.SWCategoryID, ProdName = "Writer", CatalogNo = "W-" + contract.InventoryNo, LastUpdate = DateTime.Now });
        var metric = Add(new SWLicenseMetric { SWLicenseMetricName = "Device" });
        var licence = Add(new SWLicenses { SWCatalogID = catalog.SWCatalogID, SWLicenseMetricID = metric.SWLicenseMetricID, InventoryNo = "L-" + contract.InventoryNo,
            Descr = "Writer licences", Quantity = 5, LastUpdate = DateTime.Now });
        Add(new ContractAssignment { ContractID = contract.ContractID, AssignRefType = 3, AssignRefID = licence.SWLicensesID, LastUpdate = DateTime.Now });
        return licence;
    }

    [Fact]
    public void ContractReportsListTheContractsByPartnerObjectEmployeeAndLicence()
    {
        SeedLicence(SeedContract("R-1"));
        SeedContract("R-2");

        var cut = Open("/contractManagement/1103", 137, 177, 275, 244);
        Assert.Contains("Writer licences", GridRow(cut, "Contract R-1").TextContent);
        Services.GetRequiredService<BunitNavigationManager>().NavigateTo("/contractManagement/1100");
        Assert.Contains("Vendor R-1", GridRow(cut, "Contract R-1").TextContent);
        Services.GetRequiredService<BunitNavigationManager>().NavigateTo("/contractManagement/1101");
        Assert.Contains("Contract R-1", GridRow(cut, "PC R-1").TextContent);
        Services.GetRequiredService<BunitNavigationManager>().NavigateTo("/contractManagement/1102");
        // Each contract's row names its partner.
        foreach (var no in new[] { "R-1", "R-2" })
            Assert.Contains($"Vendor {no}", GridRow(cut, $"Miller {no}, Ann").TextContent);
    }

    [Fact]
    public void CashFlowListsThePaymentsOfTheDateRangeAsCostsOrRevenueWithOrWithoutVat()
    {
        SeedContract("F-1");
        var cut = Open("/contractManagement/1104", 284);
        int year = DateTime.Now.Year;
        cut.Find("#dateFrom").Change($"{year}-11-01");
        Button(cut, "Search").Click();
        Search(cut, "Contract F-1");
        // The monthly plan of 100 (19 % tax) pays in November and December of the range.
        cut.WaitForAssertion(() => Assert.Equal(2, cut.FindAll(".dxbl-grid-table tbody tr").Count), TimeSpan.FromSeconds(10));
        Assert.Contains("100.00", GridRow(cut, $"11/1/{year}").TextContent);

        var selects = cut.FindAll("select.drarira-combobox");
        selects[^2].Change("1"); // revenues positive
        selects[^1].Change("1"); // with VAT
        Button(cut, "Search").Click();
        cut.WaitForAssertion(() => Assert.Contains("-119.00", Row(cut, $"12/1/{year}").TextContent), TimeSpan.FromSeconds(10));
    }

    [Fact]
    public void CashFlowWithoutCompanyCodeListsTheContractsWithoutACostCenter()
    {
        SeedContract("Y-1");
        foreach (var no in new[] { "Y-2", "Y-3" })
        {
            var code = Add(new CompanyCode { CompanyCodeCode = "CC" + no, CompanyCodeName = "Company " + no, LastUpdate = DateTime.Now });
            SeedContract(no, costCenterID: Add(new CostCenter { CostCenterName = "KS" + no, CompanyCodeID = code.CompanyCodeID, LastUpdate = DateTime.Now }).CostCenterID);
        }
        var cut = Open("/contractManagement/1104", 284);
        cut.Find("#dateTo").Change($"{DateTime.Now.Year}-03-31");
        Search(cut, "Contract Y-");
        // Each entry lists the three monthly payments of its own contract only.
        foreach (var (code, listed) in new[] { ("Without company code", "Y-1"), ("CCY-2", "Y-2"), ("CCY-3", "Y-3") })
        {
            cut.WaitForAssertion(() =>
            {
                var select = cut.FindAll("select.drarira-combobox")[^3];
                select.Change(select.QuerySelectorAll("option").First(o => o.TextContent.Contains(code)).GetAttribute("value"));
            }, TimeSpan.FromSeconds(10));
            Button(cut, "Search").Click();
            cut.WaitForAssertion(() => Assert.Equal(Enumerable.Repeat(true, 3), cut.FindAll(".dxbl-grid-table tbody tr").Select(r => r.TextContent.Contains("Contract " + listed))), TimeSpan.FromSeconds(10));
        }
    }

    [Fact]
    public void ContractListShowsTheContractsOfAnEmployee()
    {
        var contract = SeedContract("E-1");
        SeedContract("E-2");
        long employeeId;
        using (var scope = api.Services.CreateScope())
            employeeId = scope.ServiceProvider.GetRequiredService<ApplicationDbContext>().Set<ContractAssignment>()
                .First(a => a.ContractID == contract.ContractID && a.AssignRefType == 5).AssignRefID;
        JSInterop.Setup<string>("localStorage.getItem", "accessToken").SetResult($"\"{api.TokenForStoredUser(101)}\"");
        var cut = Render<DRARIRA.AssetDesk.Contract.Components.ContractListOnTarget.ContractList>(p => p
            .Add(x => x.AssignRefType, 5).Add(x => x.AssignRefID, employeeId));
        cut.WaitForAssertion(() => Assert.Single(cut.FindAll(".dxbl-grid-table tbody tr")), TimeSpan.FromSeconds(10));
        Assert.Contains("Contract E-1", cut.Find(".dxbl-grid-table tbody").TextContent);
    }

    [Fact]
    public void ContractPeriodExtendsAndThePaymentPlanShowsItsValueWithTax()
    {
        SeedContract("D-1");
        var cut = Open("/contractManagement/1002", 7, 13, 101, 102, 103);
        OnRow(cut, "Contract D-1", "Edit");
        cut.WaitForAssertion(() => Assert.Equal("D-1", Field(cut, "Internal number").GetAttribute("value")), TimeSpan.FromSeconds(10));
        // The plan's 100 a month at its locked 19 %.
        cut.WaitForAssertion(() => Assert.Contains("119.00", Row(cut, "Rent").TextContent), TimeSpan.FromSeconds(10));

        int year = DateTime.Now.Year;
        Field(cut, "Contract duration").Change("2");
        Unit(cut, "Contract duration").Change("0"); // years
        cut.WaitForAssertion(() => Assert.Equal($"{year + 1}-12-31", Field(cut, "Valid to").GetAttribute("value")), TimeSpan.FromSeconds(5));
        Field(cut, "Extension period").Change("1");
        Unit(cut, "Extension period").Change("0");
        cut.FindAll(".drarira-modal input[type=checkbox]").First(c => c.ParentElement.TextContent.Contains("Automatic extension period")).Change(true);
        Button(cut, "Extend now").Click();
        cut.WaitForAssertion(() => Assert.Equal($"{year + 2}-12-31", Field(cut, "Valid to").GetAttribute("value")), TimeSpan.FromSeconds(5));
        Save(cut);
        cut.WaitForAssertion(() => Assert.Contains($"12/31/{year + 2}", Row(cut, "Contract D-1").TextContent), TimeSpan.FromSeconds(10));
    }

    [Fact]
    public void ThePartnerContactOffersOnlyThePartnersContacts()
    {
        var (mine, other) = (Add(new Vendor { VendorNameShort = "P1", VendorName1 = "P1", LastUpdate = DateTime.Now }), Add(new Vendor { VendorNameShort = "P2", VendorName1 = "P2", LastUpdate = DateTime.Now }));
        Seed(new ContactPerson { VendorID = mine.VendorID, ContactName = "Ann P1", IsDeleted = false }, new ContactPerson { VendorID = other.VendorID, ContactName = "Bob P2", IsDeleted = false });
        JSInterop.Setup<string>("localStorage.getItem", "accessToken").SetResult($"\"{api.TokenForStoredUser()}\"");
        // The contract form hands the partner over before the contacts have loaded.
        var cut = Render<DRARIRAComboBoxVendorContactPerson>(p => p.AddUnmatched("VendorID", (int?)mine.VendorID).Add(x => x.AllowUserInput, true));
        cut.WaitForAssertion(() => Assert.Equal(["Ann P1"], cut.FindAll("option").Select(o => o.GetAttribute("value"))), TimeSpan.FromSeconds(10));
    }

    [Fact]
    public void AContractIsAssignedToAnotherContract()
    {
        SeedContract("A-1");
        var other = SeedContract("A-2");
        var cut = Open("/contractManagement/1002", 7, 13, 101, 102, 103);
        OnRow(cut, "Contract A-1", "Edit");
        // The search lists the other contracts; the picked one is stored at once and listed.
        AddFromSearch(cut, "Risk class", "Contract A-2");
        cut.WaitForAssertion(() => Assert.Contains(cut.FindAll(".drarira-modal th").First(th => th.TextContent.Trim() == "Risk class").Closest("table").QuerySelectorAll("tbody tr"),
            r => r.TextContent.Contains("Contract A-2")), TimeSpan.FromSeconds(10));
        using var scope = api.Services.CreateScope();
        Assert.Contains(scope.ServiceProvider.GetRequiredService<ApplicationDbContext>().Set<ContractAssignment>(), a => a.AssignRefType == 1 && a.AssignRefID == other.ContractID);
    }

    [Fact]
    public void TheLicenceQuantityFollowsTheContractsLicenceQuantity()
    {
        var licence = SeedLicence(SeedContract("S-1", groupType: 2));
        // Three of them are allocated to an object.
        Add(new SWCatalogToObject { SWCatalogID = licence.SWCatalogID, RefType = 1, RefID = 1, SWLicensesID = licence.SWLicensesID,
            SWLicenseMetricID = licence.SWLicenseMetricID, LicQuantity = 3 });
        var cut = Open("/contractManagement/1002", 7, 13, 101, 102, 103);
        OnRow(cut, "Contract S-1", "Edit");
        cut.WaitForAssertion(() => Assert.Equal("L-S-1", Row(cut, "Writer licences").QuerySelectorAll("td")[8].TextContent), TimeSpan.FromSeconds(10));
        // The licence data show for a licence group once the group is picked.
        Set(cut, "Contract group", "-1");
        Pick(cut, "Contract group", "Group S-1");
        Set(cut, "Contract license quantity", "8");
        Save(cut);
        // The licence has 5 (3 allocated); the contract now holds 8: the user is asked and the licence takes 8.
        cut.WaitForAssertion(() => Assert.Contains("8", cut.Find(".drarira-messagebox .drarira-modal-body").TextContent), TimeSpan.FromSeconds(10));
        cut.FindAll(".drarira-messagebox button").First(b => b.TextContent == "Yes").Click();
        WaitForStored(() =>
        {
            using var scope = api.Services.CreateScope();
            Assert.Equal(8, scope.ServiceProvider.GetRequiredService<ApplicationDbContext>().Set<SWLicenses>().Find(licence.SWLicensesID).Quantity);
        }, TimeSpan.FromSeconds(10));
    }

    [Fact]
    public void ASystemGroupCannotBeDeleted()
    {
        SeedContract("U-1");
        Add(new ContractGroup { ShortName = "System group", ContractGroupTypeID = 1, SystemEntry = true, LastUpdate = DateTime.Now });
        var cut = Open("/contractManagement/1001", 7, 32, 33);
        Search(cut, "System group");
        OnRow(cut, "System group", "Edit");
        Assert.True(Button(cut, "Delete").HasAttribute("disabled"));
        cut.WaitForAssertion(() => cut.FindAll(".drarira-modal-footer button").First(b => b.TextContent == "Cancel").Click(), TimeSpan.FromSeconds(10));
        Search(cut, "Group U-1");
        cut.WaitForAssertion(() => Row(cut, "Group U-1").QuerySelector("td").Click(), TimeSpan.FromSeconds(10));
        cut.WaitForAssertion(() => Assert.False(Button(cut, "Delete").HasAttribute("disabled")), TimeSpan.FromSeconds(5));
    }

    /// <summary>The field in the innermost open form (a nested detail over the contract's).</summary>
    private static IElement Inner(IRenderedComponent<App> cut, string label) =>
        cut.FindAll(".drarira-modal").Last().QuerySelectorAll("label").Last(l => l.TextContent.Trim().TrimEnd(':') == label).NextElementSibling.QuerySelectorAll("input, select, textarea").FirstOrDefault()
            ?? cut.FindAll(".drarira-modal").Last().QuerySelectorAll("label").Last(l => l.TextContent.Trim().TrimEnd(':') == label).NextElementSibling;

    [Fact]
    public void APaymentPlanIsAddedThroughItsFormWithTax()
    {
        SeedContract("P-1");
        var cut = Open("/contractManagement/1002", 7, 13, 101, 102, 103);
        OnRow(cut, "Contract P-1", "Edit");
        cut.WaitForAssertion(() => Row(cut, "Rent"), TimeSpan.FromSeconds(10));
        GridButton(cut, "Payment method", "New");
        cut.WaitForAssertion(() => Assert.Contains("Payment value with tax", cut.FindAll(".drarira-modal").Last().TextContent), TimeSpan.FromSeconds(10));
        // The rate is looked up (no tax stored: 0) while unlocked; unlocked, a later lookup would overwrite one's own rate.
        cut.WaitForAssertion(() => Assert.Equal("0", Field(cut, "Tax rate").GetAttribute("value")), TimeSpan.FromSeconds(10));
        cut.FindAll(".drarira-modal").Last().QuerySelector(".drarira-lock").Click();
        Set(cut, "Description", "Service fee");
        Pick(cut, "Payment method", "Monthly");
        Set(cut, "Tax rate", "19");
        Set(cut, "Payment value", "50");
        cut.WaitForAssertion(() => Assert.Equal("59.50", Field(cut, "Payment value with tax").GetAttribute("value")), TimeSpan.FromSeconds(5));
        cut.FindAll(".drarira-modal").Last().QuerySelectorAll(".drarira-modal-footer button").First(b => b.TextContent == "Save").Click();
        cut.WaitForAssertion(() => Assert.Contains("59.50", Row(cut, "Service fee").TextContent), TimeSpan.FromSeconds(10));
        using var scope = api.Services.CreateScope();
        var plan = scope.ServiceProvider.GetRequiredService<ApplicationDbContext>().Set<ContractPaymentPlan>().Single(p => p.Description == "Service fee");
        Assert.Equal((50m, 19d, 2), (plan.PaymentValue, plan.TaxRate, plan.PaymentMethod));
    }

    /// <summary>
    /// The form of a new plan of 100 a month with the automatic rate, in a contract running this year whose value and this
    /// year's payments are added up from its plans (beside the seeded Rent: 100 a month at a locked 19 %).
    /// </summary>
    private IRenderedComponent<App> NewMonthlyPlanWithTheAutomaticRate(string inventoryNo)
    {
        var contract = SeedContract(inventoryNo);
        Db(db => { var c = db.Find<Contract>(contract.ContractID); c.ValidTo = new DateTime(DateTime.Now.Year, 12, 31);
            c.IsAutoCalcContractValue = c.IsAutoCalcPaymentValueCurrentYear = true; return db.SaveChanges(); });
        var cut = Open("/contractManagement/1002", 7, 13, 101, 102, 103);
        OnRow(cut, "Contract " + inventoryNo, "Edit");
        cut.WaitForAssertion(() => Row(cut, "Rent"), TimeSpan.FromSeconds(10));
        GridButton(cut, "Payment method", "New");
        Set(cut, "Description", "Power " + inventoryNo);
        Pick(cut, "Payment method", "Monthly");
        Set(cut, "Payment value", "100");
        return cut;
    }

    private static (string, string, string, string) RateAndValues(IRenderedComponent<App> cut) => (Field(cut, "Tax rate").GetAttribute("value"),
        Field(cut, "Payment value with tax").GetAttribute("value"), Field(cut, "Total value").GetAttribute("value"), Field(cut, "Total value with tax").GetAttribute("value"));

    /// <summary>Saves the plan's form and waits until it has closed.</summary>
    private static void SavePlan(IRenderedComponent<App> cut)
    {
        cut.FindAll(".drarira-modal").Last().QuerySelectorAll(".drarira-modal-footer button").First(b => b.TextContent == "Save").Click();
        cut.WaitForAssertion(() => Assert.DoesNotContain(cut.FindAll(".drarira-modal label"), l => l.TextContent == "Total value with tax"));
    }

    [Fact]
    public void APlanWithTheAutomaticRateAndNoStoredRateIsAddedUpWithoutTax()
    {
        var cut = NewMonthlyPlanWithTheAutomaticRate("AR-1");
        // The form answers while the rate is looked up for each due date (none is stored: 0).
        cut.WaitForAssertion(() => Assert.Equal(("0", "100", "1200", "1200"), RateAndValues(cut)));
        cut.FindAll(".drarira-modal").Last().QuerySelectorAll(".drarira-modal-footer button").First(b => b.TextContent == "Cancel").Click();
        cut.WaitForAssertion(() => Button(cut, "Back to editing").Click());
        SavePlan(cut);
        cut.WaitForAssertion(() => Assert.Contains("100.00", Row(cut, "Power AR").TextContent));
        Save(cut);
        WaitForStored(() => Assert.Equal((1200m, 1200m), Db(db => db.Set<ContractPaymentPlan>().Single(p => p.Description == "Power AR-1")) is var p
            ? (p.PaymentTotalValue, p.PaymentTotalValueWithTax.Value) : default));
        WaitForStored(() => Assert.Equal((2400m, 2628m, 2400m, 2628m), Db(db => db.Set<Contract>().Single(c => c.InventoryNo == "AR-1")) is var c
            ? (c.ContractValue, c.ContractValueWithTax.Value, c.PaymentValueCurrentYear.Value, c.PaymentValueCurrentYearWithTax.Value) : default));
    }

    [Fact]
    public void APlanWithTheAutomaticRateTakesTheDefaultCountrysRateAndAddsUpTheContract()
    {
        var germany = Db(db => db.Set<Country>().Single(c => c.CountryKey == "DEU"));
        // The rate of the form's field (key 2), the plan list (3) and the totals (5).
        Seed(new[] { 2, 3, 5 }.Select(key => (object)new SaleTax { CountryID = germany.CountryID, TaxKey = key, TaxPercent = 19 }).ToArray());
        var defaultCountry = Add(new ADManagerSet { SettingName = "CountryCode", SettingValue = "DEU" });
        try
        {
            var cut = NewMonthlyPlanWithTheAutomaticRate("AR-2");
            cut.WaitForAssertion(() => Assert.Equal(("19", "119.00", "1200", "1428.00"), RateAndValues(cut)));
            SavePlan(cut);
            cut.WaitForAssertion(() => Assert.Contains("119.00", Row(cut, "Power AR").TextContent));
            Save(cut);
            // The contract's value and this year's payments add up both plans: 2 x 1,200 and 2 x 1,428 with tax.
            WaitForStored(() => Assert.Equal((2400m, 2856m, 2400m, 2856m), Db(db => db.Set<Contract>().Single(c => c.InventoryNo == "AR-2")) is var c
                ? (c.ContractValue, c.ContractValueWithTax.Value, c.PaymentValueCurrentYear.Value, c.PaymentValueCurrentYearWithTax.Value) : default));
        }
        finally
        {
            // The other tests of the class have no default country.
            Db(db => { db.Remove(defaultCountry); return db.SaveChanges(); });
        }
    }

    /// <summary>Clicks the toolbar button of the grid with that header, picks the row with the text in the search popup and applies it.</summary>
    private static void AddFromSearch(IRenderedComponent<App> cut, string header, string text)
    {
        GridButton(cut, header, "Add");
        // The first opening lists the rows; a text that matches nothing empties the list.
        cut.WaitForAssertion(() => Assert.NotEmpty(cut.FindAll(".dxbl-modal .dxbl-grid-table tbody tr")), TimeSpan.FromSeconds(10));
        cut.Find(".dxbl-modal .dxbl-grid-search-box").Input("no such row");
        cut.WaitForAssertion(() => Assert.Empty(cut.FindAll(".dxbl-modal .dxbl-grid-table tbody tr")), TimeSpan.FromSeconds(10));
        cut.Find(".dxbl-modal .dxbl-grid-search-box").Input(text);
        cut.WaitForAssertion(() => cut.FindAll(".dxbl-modal .dxbl-grid-table tbody tr").First(r => r.TextContent.Contains(text)).QuerySelector("td").Click(), TimeSpan.FromSeconds(10));
        cut.FindAll(".dxbl-modal button").First(b => b.TextContent.Trim() == "Apply").Click();
    }

    private static IElement[] GridRows(IRenderedComponent<App> cut, string header) =>
        cut.FindAll(".drarira-modal th").First(th => th.TextContent.Trim() == header).Closest("table").QuerySelectorAll("tbody tr").ToArray();

    [Fact]
    public void AnEmployeeIsMadeResponsibleForAContract()
    {
        var contract = SeedContract("B-1");
        Add(new Employee { Name = "Smith B-2", Prename = "Bob", LastUpdate = DateTime.Now });
        var cut = Open("/contractManagement/1002", 7, 13, 101, 102, 103);
        OnRow(cut, "Contract B-1", "Edit");
        AddFromSearch(cut, "Mobile", "Smith B-2");
        cut.WaitForAssertion(() => Assert.Contains(GridRows(cut, "Mobile"), r => r.TextContent.Contains("Smith B-2")), TimeSpan.FromSeconds(10));
        using var scope = api.Services.CreateScope();
        Assert.Contains(scope.ServiceProvider.GetRequiredService<ApplicationDbContext>().Set<ContractAssignment>(), a => a.ContractID == contract.ContractID && a.AssignRefType == 6);
    }

    [Fact]
    public void ObjectsAndEmployeesAreAssignedWhileTheirModulesAreActive()
    {
        var contract = SeedContract("O-1");
        Add(new Device { HostName = "Laptop O-2", LastUpdate = DateTime.Now });
        Add(new Employee { Name = "Smith O-2", Prename = "Bob", LastUpdate = DateTime.Now });
        JSInterop.Setup<string>("localStorage.getItem", "accessToken").SetResult($"\"{api.TokenForStoredUser(101, 102, 103)}\"");
        var licence = new DRARIRA.License.LicenseDataManagerAssetDesk { ModuleData = [
            new() { Module = DRARIRA.License.TypeOfLicenseModuleAssetDesk.LmAD_AssetManagement, IsActive = true },
            new() { Module = DRARIRA.License.TypeOfLicenseModuleAssetDesk.LmAD_EmployeeManagement, IsActive = true }] };
        var cut = Render<DRARIRA.AssetDesk.Contract.Components.ContractManagement.Detail.Tab.Contract_Assignments>(p => p
            .Add(x => x.DetailDataInfo, new DRARIRA.Controls.Classes.FormDetailBaseData { PKName = "ContractID", PKID = contract.ContractID })
            .Add(x => x.IsReadOnly, false).Add(x => x.ContractGroupTypeID, 1)
            .AddCascadingValue(new List<int> { 101, 102, 103 }).AddCascadingValue(licence));
        // Each tab's grid lists the seeded assignment; its Add picks another from the search and stores it.
        foreach (var (listed, search, picked) in new[] { ("PC O-1", "Search asset", "Laptop O-2"), ("Miller O-1", "Search employee", "Smith O-2") })
        {
            cut.WaitForAssertion(() => cut.FindAll(".dxbl-grid-table tbody tr").First(r => r.TextContent.Contains(listed)).Closest(".dxbl-grid").ParentElement
                .QuerySelectorAll(".drarira-toolbar button").First(b => b.TextContent.Trim() == "Add").Click(), TimeSpan.FromSeconds(10));
            cut.WaitForAssertion(() => Assert.Contains(search, cut.Find(".dxbl-modal").TextContent), TimeSpan.FromSeconds(10));
            cut.WaitForAssertion(() => Assert.NotEmpty(cut.FindAll(".dxbl-modal .dxbl-grid-table tbody tr")), TimeSpan.FromSeconds(10));
            cut.WaitForAssertion(() => cut.Find(".dxbl-modal .dxbl-grid-search-box").Input(picked), TimeSpan.FromSeconds(10));
            cut.WaitForAssertion(() => cut.FindAll(".dxbl-modal .dxbl-grid-table tbody tr").First(r => r.TextContent.Contains(picked)).QuerySelector("td").Click(), TimeSpan.FromSeconds(10));
            cut.FindAll(".dxbl-modal button").First(b => b.TextContent.Trim() == "Apply").Click();
            cut.WaitForAssertion(() => Assert.Contains(picked, cut.FindAll(".dxbl-grid-table tbody tr").First(r => r.TextContent.Contains(listed)).Closest("tbody").TextContent), TimeSpan.FromSeconds(10));
        }
        using var scope = api.Services.CreateScope();
        Assert.Equal([2, 2, 5, 5], scope.ServiceProvider.GetRequiredService<ApplicationDbContext>().Set<ContractAssignment>()
            .Where(a => a.ContractID == contract.ContractID && a.AssignRefType != 3).Select(a => a.AssignRefType).OrderBy(x => x).ToArray());
    }

    [Fact]
    public void AListThatFailsAfterAnEarlierListSavedIsReported()
    {
        JSInterop.Setup<string>("localStorage.getItem", "accessToken").SetResult($"\"{api.TokenForStoredUser(101, 102, 103)}\"");
        var licence = new DRARIRA.License.LicenseDataManagerAssetDesk { ModuleData = [
            new() { Module = DRARIRA.License.TypeOfLicenseModuleAssetDesk.LmAD_AssetManagement, IsActive = true }] };
        // A mobile contract not stored yet: the SIM list keeps its cards for later and reports success, the assets' list needs the contract's key.
        var cut = Render<DRARIRA.AssetDesk.Contract.Components.ContractManagement.Detail.Tab.Contract_Assignments>(p => p
            .Add(x => x.DetailDataInfo, new DRARIRA.Controls.Classes.FormDetailBaseData { PKName = "ContractID" })
            .Add(x => x.IsReadOnly, false).Add(x => x.ContractGroupTypeID, 3)
            .AddCascadingValue(new List<int> { 101, 102, 103 }).AddCascadingValue(licence));
        Assert.Equal(DRARIRA.Controls.Classes.TypeOfStoreResult.Failed, Renderer.Dispatcher.InvokeAsync(() => cut.Instance.Store()).GetAwaiter().GetResult());
    }

    [Fact]
    public void AMemoIsAddedToAContractOnceItHasTitleAndNotice()
    {
        var contract = SeedContract("M-1");
        var cut = Open("/contractManagement/1002", 7, 13, 101, 102, 103);
        OnRow(cut, "Contract M-1", "Edit");
        GridButton(cut, "Notice", "New");
        Set(cut, "Title", "Renewal");
        SaveInner(cut);
        // The notice is required too: the message box names it and the memo's form stays open.
        cut.WaitForAssertion(() => Assert.Equal("Notice", cut.Find(".drarira-messagebox .drarira-modal-body").TextContent.Trim()), TimeSpan.FromSeconds(10));
        cut.Find(".drarira-messagebox button").Click();
        Set(cut, "Notice", "Call the vendor in October");
        SaveInner(cut);
        cut.WaitForAssertion(() => Assert.Contains("Call the vendor in October", GridRows(cut, "Notice").Single().TextContent), TimeSpan.FromSeconds(10));
        using var scope = api.Services.CreateScope();
        Assert.Contains(scope.ServiceProvider.GetRequiredService<ApplicationDbContext>().Set<ContractMemo>(), m => m.ContractID == contract.ContractID && m.Title == "Renewal");
    }

    private static void SaveInner(IRenderedComponent<App> cut) =>
        cut.FindAll(".drarira-modal").Last().QuerySelectorAll(".drarira-modal-footer button").First(b => b.TextContent == "Save").Click();

    [Fact]
    public void AnAppointmentIsAddedToAContractOnceItHasATitle()
    {
        var contract = SeedContract("T-1");
        var cut = Open("/contractManagement/1002", 7, 13, 101, 102, 103);
        OnRow(cut, "Contract T-1", "Edit");
        GridButton(cut, "Remind date", "New");
        Set(cut, "Description", "Ask for the new price list");
        SaveInner(cut);
        // The title is required: the message box names it and the appointment's form stays open.
        cut.WaitForAssertion(() => Assert.Equal("Title", cut.Find(".drarira-messagebox .drarira-modal-body").TextContent.Trim()), TimeSpan.FromSeconds(10));
        cut.Find(".drarira-messagebox button").Click();
        Set(cut, "Title", "Price talk");
        int year = DateTime.Now.Year;
        Field(cut, "Reminder date").Change($"{year}-10-01");
        cut.Find("#autoExtend").Change(true);
        cut.Find("#mailAddresses").Change("buyer@example.com");
        SaveInner(cut);
        cut.WaitForAssertion(() => Assert.Contains($"10/1/{year}", GridRows(cut, "Remind date").Single().TextContent), TimeSpan.FromSeconds(10));
        var stored = Db(db => db.Set<ContractAppointment>().Single(a => a.ContractID == contract.ContractID));
        Assert.Equal(("Price talk", "Ask for the new price list", new DateTime(year, 10, 1), true, "buyer@example.com"),
            (stored.Title, stored.Description, stored.RemindDate.Date, stored.AutoExtend, stored.EmailAddresses));
    }

    [Fact]
    public void CancellationReminderWarrantyAndOtherDataFollowThePeriodAndAreStored()
    {
        var contract = SeedContract("W-1");
        var cut = Open("/contractManagement/1002", 7, 13, 101, 102, 103);
        OnRow(cut, "Contract W-1", "Edit");
        cut.WaitForAssertion(() => Assert.Equal("W-1", Field(cut, "Internal number").GetAttribute("value")), TimeSpan.FromSeconds(10));
        int year = DateTime.Now.Year;
        Set(cut, "Contract duration", "1");
        Unit(cut, "Contract duration").Change("0"); // years: valid to 12/31
        // Cancellation 3 months before the end, on a fixed deadline; the reminder a month before that.
        Field(cut, "Before valid to").Change("3");
        Unit(cut, "Before valid to").Change("2"); // months
        cut.Find(".drarira-CheckableDatePicker input[type=checkbox]").Change(true);
        Field(cut, "Reminding").Change(true);
        Field(cut, "How long before").Change("1");
        Unit(cut, "How long before").Change("2");
        Field(cut, "Personalized").Change(true);
        cut.WaitForAssertion(() => Assert.Equal($"{year}-08-31", Field(cut, "Reminder date").GetAttribute("value")), TimeSpan.FromSeconds(5));
        // The warranty runs 2 years from the start; its reminder 3 months before its end.
        Field(cut, "Warranty period").Change("2");
        Unit(cut, "Warranty period").Change("0");
        Inner(cut, "Reminding").Change(true); // the warranty's
        Field(cut, "Warranty remind before").Change("3");
        Unit(cut, "Warranty remind before").Change("2");
        cut.WaitForAssertion(() => Assert.Equal($"{year + 1}-10-01", Field(cut, "Submission date").GetAttribute("value")), TimeSpan.FromSeconds(5));
        Field(cut, "SLA response times").Change("4 hours");
        Field(cut, "Filing location").Change("Cabinet 3");
        Field(cut, "Booking number").Change("B-77");
        Field(cut, "Notice").Change("Renew early");
        Save(cut);
        cut.WaitForAssertion(() => Assert.Contains("Cabinet 3", Row(cut, "Contract W-1").TextContent), TimeSpan.FromSeconds(10));
        var c = Db(db => db.Set<Contract>().Find(contract.ContractID));
        Assert.Equal((3, 3, new DateTime(year, 9, 30), true, 1, 3, new DateTime(year, 8, 31), true),
            (c.EndCancelPeriod, c.EndCancelUnit, c.EndCancelPeriodDate?.Date, c.EndReminding, c.EndRemindPeriod, c.EndRemindUnit, c.EndRemindDate?.Date, c.PersonalizedReminding));
        Assert.Equal((2, 1, new DateTime(year + 2, 1, 1), true, 3, 3, new DateTime(year + 1, 10, 1)),
            (c.WarrantyPeriod, c.WarrantyUnit, c.WarrantyTo?.Date, c.WarrReminding, c.WarrRemindPeriod, c.WarrRemindUnit, c.WarrRemindDate?.Date));
        Assert.Equal(("4 hours", "Cabinet 3", "B-77", "Renew early"), (c.SLAResponseTimes, c.FilePlace, c.BookingNo, c.Remark));
    }

    [Fact]
    public void ACancellationDeadlineTypedByHandIsStoredAndListed()
    {
        int year = DateTime.Now.Year;
        var contracts = new[] { (SeedContract("X-1"), new DateTime(year, 6, 30)), (SeedContract("X-2"), new DateTime(year, 9, 15)) };
        var cut = Open("/contractManagement/1002", 7, 13, 101, 102, 103);
        foreach (var (contract, deadline) in contracts)
        {
            OnRow(cut, contract.Description, "Edit");
            cut.WaitForAssertion(() => Assert.Equal(contract.InventoryNo, Field(cut, "Internal number").GetAttribute("value")), TimeSpan.FromSeconds(10));
            Set(cut, "Contract duration", "1");
            Unit(cut, "Contract duration").Change("0"); // years: valid to 12/31
            cut.Find(".drarira-CheckableDatePicker input[type=checkbox]").Change(true);
            cut.Find("#contract-EndCancelPeriodDate").Change(deadline.ToString("yyyy-MM-dd"));
            Save(cut);
            // The list's "End of cancellation period" column shows the typed date.
            cut.WaitForAssertion(() => Assert.Equal(deadline.ToString("M/d/yyyy"), Row(cut, contract.Description).Children[cut.FindAll("main th").ToList()
                .FindIndex(th => th.TextContent.EndsWith("End of cancellation period"))].TextContent.Trim()), TimeSpan.FromSeconds(10));
            Assert.Equal(deadline, Db(db => db.Set<Contract>().Find(contract.ContractID)).EndCancelPeriodDate);
        }
    }

    [Fact]
    public void AContractWithoutDatesShowsTheCancellationDeadlineItIsGiven()
    {
        var contract = new DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic.ContractIOModel();
        var cut = Render<DRARIRA.AssetDesk.Contract.Components.ContractManagement.Detail.Tab.Contract_Overview_Period>(p => p
            .Add(x => x.DetailDataInfo, new DRARIRA.Controls.Classes.FormDetailBaseData { PKName = "ContractID" })
            .Add(x => x.ContractInfo, contract).AddCascadingValue(new List<int> { 13 }));
        // Its dates start today, the deadline too: the deadline's box is checked.
        Assert.NotNull(contract.EndCancelPeriodDate);
        cut.WaitForAssertion(() => Assert.True(cut.Find(".drarira-CheckableDatePicker input[type=checkbox]").HasAttribute("checked")));
    }

    [Fact]
    public void ANewContractIsStoredWithTheLicencesPickedBeforeItsFirstSave()
    {
        var contracts = new[] { SeedContract("N-1"), SeedContract("N-2") };
        var licences = contracts.Select(SeedLicence).ToArray();
        Add(new ContractGroup { ShortName = "Lease", ContractGroupTypeID = 1, LastUpdate = DateTime.Now });
        Add(new Vendor { VendorNameShort = "Acme", VendorName1 = "Acme Ltd", LastUpdate = DateTime.Now });
        var cut = Open("/contractManagement/1002", 7, 13, 101, 102, 103);
        NewContract(cut, "N-3", "Licence contract");
        Tab(cut, "Assignments");
        foreach (var licence in licences)
            AddFromSearch(cut, "Software license: Metric", licence.InventoryNo);
        cut.WaitForAssertion(() => Assert.Equal(2, GridRows(cut, "Software license: Metric").Length), TimeSpan.FromSeconds(10));
        // Two contracts picked, the first removed again: the second is stored.
        foreach (var contract in new[] { "Contract N-1", "Contract N-2" })
            AddFromSearch(cut, "Risk class", contract);
        Remove(cut, "Risk class", "Contract N-1");
        cut.WaitForAssertion(() => Assert.Contains("Contract N-2", Assert.Single(GridRows(cut, "Risk class")).TextContent), TimeSpan.FromSeconds(10));
        Save(cut);
        cut.WaitForAssertion(() => Row(cut, "Licence contract"), TimeSpan.FromSeconds(10));
        Assert.Equal(licences.Select(l => (long)l.SWLicensesID), Assigned(3, "N-3"));
        Assert.Equal([(long)contracts[1].ContractID], Assigned(1, "N-3"));
    }

    /// <summary>Selects the row of the grid (in the open form) with that header and removes it once the selection has enabled Remove.</summary>
    private static void Remove(IRenderedComponent<App> cut, string header, string row)
    {
        cut.WaitForAssertion(() => GridRows(cut, header).First(r => r.TextContent.Contains(row)).QuerySelector("td").Click(), TimeSpan.FromSeconds(10));
        cut.WaitForAssertion(() => Assert.False(cut.FindAll(".drarira-modal th").First(th => th.TextContent.Trim() == header).Closest(".dxbl-grid").ParentElement
            .QuerySelectorAll(".drarira-toolbar button").First(b => b.TextContent.Trim() == "Remove").HasAttribute("disabled")), TimeSpan.FromSeconds(10));
        GridButton(cut, header, "Remove");
    }

    [Fact]
    public void TheResponsiblesOfANewContractAreStoredNumberedWithoutGaps()
    {
        Add(new ContractGroup { ShortName = "Lease", ContractGroupTypeID = 1, LastUpdate = DateTime.Now });
        Add(new Vendor { VendorNameShort = "Acme", VendorName1 = "Acme Ltd", LastUpdate = DateTime.Now });
        var names = new[] { "Smith R-1", "Smith R-2", "Smith R-3" };
        foreach (var name in names)
            Add(new Employee { Name = name, Prename = "Bob", LastUpdate = DateTime.Now });
        var cut = Open("/contractManagement/1002", 7, 13, 101, 102, 103);
        NewContract(cut, "R-0", "Responsibles contract");
        foreach (var name in names)
            AddFromSearch(cut, "Mobile", name);
        cut.WaitForAssertion(() => Assert.Equal(3, GridRows(cut, "Mobile").Length), TimeSpan.FromSeconds(10));
        Remove(cut, "Mobile", "Smith R-2");
        cut.WaitForAssertion(() => Assert.Equal(2, GridRows(cut, "Mobile").Length), TimeSpan.FromSeconds(10));
        Save(cut);
        cut.WaitForAssertion(() => Row(cut, "Responsibles contract"), TimeSpan.FromSeconds(10));
        Assert.Equal([1, 2], Db(db => db.Set<ContractAssignment>().Where(a => a.AssignRefType == 6
            && db.Set<Contract>().Any(c => c.ContractID == a.ContractID && c.InventoryNo == "R-0")).Select(a => a.SortNo.Value).OrderBy(x => x).ToList()));
    }

    private List<long> Assigned(int refType, string inventoryNo) => Db(db => db.Set<ContractAssignment>().Where(a => a.AssignRefType == refType
        && db.Set<Contract>().Any(c => c.ContractID == a.ContractID && c.InventoryNo == inventoryNo)).Select(a => a.AssignRefID).OrderBy(x => x).ToList());

    private static void Tab(IRenderedComponent<App> cut, string text) =>
        cut.WaitForAssertion(() => cut.FindAll(".drarira-modal .dxbl-tabs-item").First(t => t.TextContent.Trim() == text).Click(), TimeSpan.FromSeconds(10));

    [Fact]
    public void ASimCardIsAddedToAMobileContract()
    {
        var contract = SeedContract("K-1", groupType: 3);
        // 148: employees without a company code are listed.
        var cut = Open("/contractManagement/1002", 7, 13, 101, 102, 103, 148);
        OnRow(cut, "Contract K-1", "Edit");
        // The SIM tab shows for a mobile contract group, once the form has its group.
        cut.WaitForAssertion(() => Assert.Equal("Group K-1", Field(cut, "Contract group").QuerySelector("option[selected]")?.TextContent), TimeSpan.FromSeconds(10));
        Tab(cut, "Assignments");
        GridButton(cut, "Card number", "New");
        Set(cut, "Mobile number", "0170 1234");
        Set(cut, "Card number", "8949 0001");
        Pick(cut, "Employee", "Miller K-1, Ann");
        Set(cut, "Tariff", "Business M");
        cut.FindAll(".drarira-modal").Last().QuerySelector("input[type=password]").Change("1234");
        SaveInner(cut);
        cut.WaitForAssertion(() => Assert.Contains("Miller K-1", GridRows(cut, "Card number").Single(r => r.TextContent.Contains("0170 1234")).TextContent), TimeSpan.FromSeconds(10));
        var sim = Db(db => db.Set<ContractMobile>().Single(m => m.ContractID == contract.ContractID));
        Assert.Equal(("8949 0001", "Business M", "1234"), (sim.CardNo, sim.Tariff, sim.PIN));
    }

    [Fact]
    public void TheContractListShowsSimCardDataOnlyOnRequest()
    {
        var contract = SeedContract("L-1", groupType: 3);
        Add(new ContractMobile { ContractID = contract.ContractID, MobileNo = "0171 5555", CardNo = "8949 5555", LastUpdate = DateTime.Now });
        var cut = Open("/contractManagement/1002", 7, 13, 101, 102, 103);
        Search(cut, "Contract L-1");
        Assert.DoesNotContain("0171 5555", GridRow(cut, "Contract L-1").TextContent);
        cut.FindAll("main input[type=checkbox]").First(c => c.ParentElement.TextContent.Contains("Hide SIM")).Change(false);
        Button(cut, "Search").Click();
        cut.WaitForAssertion(() => Assert.Contains("0171 5555", Row(cut, "Contract L-1").TextContent), TimeSpan.FromSeconds(10));
        Assert.Contains(cut.FindAll("main th"), th => th.TextContent.Contains("Mobile number"));
    }
}
