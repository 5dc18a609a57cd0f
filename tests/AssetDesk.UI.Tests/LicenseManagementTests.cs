using AngleSharp.Dom;
using Bunit;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.LicenseManagement.Detail;
using DRARIRA.AssetDesk.LicenseManagement.Report;
using DRARIRA.AssetDesk.LicenseManagement.Resources;
using DRARIRA.Controls.Classes;
using Microsoft.Extensions.DependencyInjection;

namespace AssetDesk.UI.Tests;

/// <summary>
/// Licence management (015): the licence overview (/report/300) and the software tree list that the asset and
/// employee screens embed.
/// </summary>
public class LicenseManagementTests : UiTestContext
{
    private readonly string tag = Guid.NewGuid().ToString("N")[..8];

    public LicenseManagementTests(UiApi api) : base(api)
    {
        JSInterop.Setup<string>("localStorage.getItem", "accessToken").SetResult($"\"{api.TokenForStoredUser()}\"");
    }

    [Fact]
    public void TheOverviewFiltersByCompanyCodeAndLicenceNeedShowsBundlesAsDetailRowsAndColoursTheCounts()
    {
        var (code1, _) = Overview();
        var cut = Opened();
        Assert.Equal(["A", "B", "C"], Names(cut));
        // A: required 1, allocated 1, 3 usable; B: required 2, none allocated, 1 usable; threshold 0.
        Assert.Equal(["background: lightgreen", "background: #ffffb0", "background: lightgreen"], Colours(cut, "A"));
        Assert.Equal(["background: #ffffb0", "background: #ff7e75", "background: #ff7e75"], Colours(cut, "B"));

        Row(cut, "A").Children[0].Click();
        cut.WaitForAssertion(() => Assert.Contains(ADLicenseManagementRESX.LMOverview_Bundle, Row(cut, "A").NextElementSibling?.TextContent));
        var detail = Row(cut, "A").NextElementSibling;
        Assert.Equal([$"C{tag}"], detail.QuerySelectorAll("table tbody tr").Select(r => r.Children[0].TextContent.Trim()).Where(n => n.EndsWith(tag)));

        Box(cut, code1.CompanyCodeCode).Change(true);
        Search(cut);
        cut.WaitForAssertion(() => Assert.Equal(["A", "C"], Names(cut)));
        Box(cut, ADLicenseManagementRESX.LMOverview_displayWithoutLicenses).Change(true);
        Search(cut);
        cut.WaitForAssertion(() => Assert.Equal(["A", "C", "D"], Names(cut)));
    }

    [Fact]
    public void AllCompanyCodesOrNoneReportEveryCode()
    {
        var (code1, code2) = Overview();
        var cut = Opened();
        Box(cut, code2.CompanyCodeCode).Change(true);
        Search(cut);
        cut.WaitForAssertion(() => Assert.Equal(["B"], Names(cut)));

        Box(cut, ADLicenseManagementRESX.LMOverview_all).Change(true);
        cut.WaitForAssertion(() => Assert.DoesNotContain(cut.FindAll(".ant-checkbox-group input"), i => !i.HasAttribute("checked")));
        Search(cut);
        cut.WaitForAssertion(() => Assert.Equal(["A", "B", "C"], Names(cut)));

        Box(cut, ADLicenseManagementRESX.LMOverview_all).Change(false);
        Box(cut, code2.CompanyCodeCode).Change(true);
        Box(cut, code2.CompanyCodeCode).Change(false);
        cut.WaitForAssertion(() => Assert.Empty(cut.FindAll(".ant-checkbox-group input[checked], .ant-checkbox-indeterminate")));
        Search(cut);
        cut.WaitForAssertion(() => Assert.Equal(["A", "B", "C"], Names(cut)));
    }

    [Fact]
    public void TheSoftwareOfAnEmployeeIsListedWithItsLicenceAndRulesAndBundledSoftwareUnderItsBundle()
    {
        var (catalogs, licence) = Software();
        int employee = Random.Shared.Next(1_000_000, int.MaxValue);
        // The API lists every node type but the workstation under the server reference type (GetSWListByIdAsync).
        Seed(new SWCatalogToObject { SWCatalogID = catalogs[0].SWCatalogID, SWLicensesID = licence.SWLicensesID, SWLicenseMetricID = licence.SWLicenseMetricID, RefType = 2, RefID = employee, LicRequirement = 1, LicQuantity = 1 },
            new SWCatalogToObject { SWCatalogID = catalogs[2].SWCatalogID, SWLicenseMetricID = licence.SWLicenseMetricID, RefType = 2, RefID = employee, IsCoveredByBundle = true },
            new SWCatalogToObject { SWCatalogID = catalogs[3].SWCatalogID, SWLicenseMetricID = licence.SWLicenseMetricID, RefType = 2, RefID = employee + 1 });

        var cut = Render<SoftwareCatalogToObjectTreeListWithType>(p => p.Add(x => x.DetailDataInfo, new FormDetailBaseData { PKID = employee }).Add(x => x.NodeType, ConnectedNodeType.Employee));

        cut.WaitForAssertion(() => Assert.NotNull(cut.FindAll("tbody tr").FirstOrDefault(r => r.TextContent.Contains($"A{tag}"))), TimeSpan.FromSeconds(10));
        var rows = cut.FindAll("tbody tr");
        Assert.Single(rows);
        Assert.Contains($"INV-{tag}", rows[0].TextContent);
        Assert.Equal("color: rgba(0,0,255,255);", rows[0].Children[0].GetAttribute("style"));
        // Auto-allocate on (rule 1), upgrade off; the bundled C hangs under A.
        Assert.Equal([true, false], new[] { ADLicenseManagementRESX.LicenseRule_IsAutoallocate, ADLicenseManagementRESX.LicenseRule_IsUpgrade }.Select(c => rows[0].Children[Column(cut, $"{ADLicenseManagementRESX.Rule}: {c}")].QuerySelector("input").HasAttribute("checked")));
        rows[0].QuerySelector("span").Click();
        cut.WaitForAssertion(() => Assert.Equal([$"A{tag}", $"C{tag}"], cut.FindAll("tbody tr").Select(r => r.Children[0].TextContent.Trim().TrimStart('▾', '▸').Trim())));
    }

    private IRenderedComponent<Report_LicenseOverview> Opened()
    {
        var cut = Render<Report_LicenseOverview>();
        cut.WaitForAssertion(() => cut.Find("input.dxbl-grid-search-box"), TimeSpan.FromSeconds(10));
        cut.Find("input.dxbl-grid-search-box").Input(tag);
        cut.WaitForAssertion(() => Assert.NotNull(Row(cut, "A")), TimeSpan.FromSeconds(10));
        return cut;
    }

    /// <summary>The checkbox of a label (a company code's code, "all", "without licences").</summary>
    private static IElement Box(IRenderedComponent<Report_LicenseOverview> cut, string label)
        => cut.FindAll("label").Single(l => l.TextContent.Trim() == label).QuerySelector("input");

    private static void Search(IRenderedComponent<Report_LicenseOverview> cut)
        => cut.FindAll("button").Single(b => b.TextContent.Trim() == ADLicenseManagementRESX.LMOverview_searchButton).Click();

    /// <summary>The names of this test's catalogs in the overview's rows, without the tag.</summary>
    private List<string> Names(IRenderedComponent<Report_LicenseOverview> cut)
        => cut.FindAll(".dxbl-grid > table > tbody > tr").Select(r => r.Children.Length > 1 ? r.Children[1].TextContent.Trim() : "").Where(n => n.EndsWith(tag)).Select(n => n[..^tag.Length]).ToList();

    private IElement Row(IRenderedComponent<Report_LicenseOverview> cut, string name)
        => cut.FindAll(".dxbl-grid > table > tbody > tr").FirstOrDefault(r => r.Children.Length > 1 && r.Children[1].TextContent.Trim() == name + tag);

    /// <summary>The styles of the difference, +/- and threshold cells of a catalog's row.</summary>
    private string[] Colours(IRenderedComponent<Report_LicenseOverview> cut, string name)
        => new[] { ADLicenseManagementRESX.Difference, ADLicenseManagementRESX.LicensesPlusMinus, ADLicenseManagementRESX.Threshold }.Select(c => Row(cut, name).Children[Column(cut, $"{ADLicenseManagementRESX.gridBandLicense}: {c}")].GetAttribute("style").Trim()).ToArray();

    private static int Column<T>(IRenderedComponent<T> cut, string caption) where T : Microsoft.AspNetCore.Components.IComponent
        => cut.FindAll("thead tr").Last().Children.Select(th => th.TextContent.Trim()).ToList().IndexOf(caption);

    /// <summary>
    /// Two company codes; catalogs A (licence of code 1, bundle covering C), B (licence of code 2, short), C and the
    /// catalog D that needs no licence; installations on a device of code 1 (A, C, D) and of code 2 (B twice).
    /// </summary>
    private (CompanyCode code1, CompanyCode code2) Overview()
    {
        var code1 = new CompanyCode { CompanyCodeCode = $"1{tag}", CompanyCodeName = "First" };
        var code2 = new CompanyCode { CompanyCodeCode = $"2{tag}", CompanyCodeName = "Second" };
        var category = new SWCategory { CategoryName = $"Cat {tag}", Color = unchecked((int)0xFF0000FF) };
        var metric = new SWLicenseMetric { SWLicenseMetricName = "Device" };
        var catalogs = "ABCD".Select(c => new SWCatalog { ProdName = $"{c}{tag}", IsLicenseRequired = c != 'D', SWCategory = category }).ToArray();
        var la = new SWLicenses { SWCatalog = catalogs[0], SWLicenseMetric = metric, Quantity = 3, CostCenter = new CostCenter { CompanyCode = code1, CostCenterName = tag } };
        var lb = new SWLicenses { SWCatalog = catalogs[1], SWLicenseMetric = metric, Quantity = 1, CostCenter = new CostCenter { CompanyCode = code2, CostCenterName = tag } };
        int dev1 = Random.Shared.Next(1_000_000, int.MaxValue), dev2 = dev1 - 1;
        Seed(la, lb, catalogs[2], catalogs[3]);
        Seed(new LogGroup { GroupName = "pc1", RefType = 3, RefID = dev1, CompanyCodeID = code1.CompanyCodeID },
            new LogGroup { GroupName = "pc2", RefType = 3, RefID = dev2, CompanyCodeID = code2.CompanyCodeID },
            new SWLicensesDowngradeCatalog { SWLicensesID = la.SWLicensesID, SWCatalogID = catalogs[2].SWCatalogID },
            new SWCatalogToObject { SWCatalogID = catalogs[0].SWCatalogID, SWLicensesID = la.SWLicensesID, SWLicenseMetricID = metric.SWLicenseMetricID, RefType = 1, RefID = dev1, LicRequirement = 1, LicQuantity = 1 },
            new SWCatalogToObject { SWCatalogID = catalogs[2].SWCatalogID, SWLicenseMetricID = metric.SWLicenseMetricID, RefType = 1, RefID = dev1, LicRequirement = 1, IsCoveredByBundle = true },
            new SWCatalogToObject { SWCatalogID = catalogs[3].SWCatalogID, SWLicenseMetricID = metric.SWLicenseMetricID, RefType = 1, RefID = dev1 },
            new SWCatalogToObject { SWCatalogID = catalogs[1].SWCatalogID, SWLicenseMetricID = metric.SWLicenseMetricID, RefType = 1, RefID = dev2, LicRequirement = 2 });
        return (code1, code2);
    }

    /// <summary>Catalogs A-D and a licence of A (inventory INV-tag) with the auto-allocate rule.</summary>
    private (SWCatalog[] catalogs, SWLicenses licence) Software()
    {
        var category = new SWCategory { CategoryName = $"Cat {tag}", Color = unchecked((int)0xFF0000FF) };
        var catalogs = "ABCD".Select(c => new SWCatalog { ProdName = $"{c}{tag}", IsLicenseRequired = true, SWCategory = category }).ToArray();
        var licence = new SWLicenses { SWCatalog = catalogs[0], SWLicenseMetric = new SWLicenseMetric { SWLicenseMetricName = "Device" }, Quantity = 3, InventoryNo = $"INV-{tag}" };
        Seed([licence, .. catalogs[1..]]);
        Seed(new SWLicensesToRules { SWLicensesID = licence.SWLicensesID, SWLicenseRuleType = 1 }, new SWLicensesDowngradeCatalog { SWLicensesID = licence.SWLicensesID, SWCatalogID = catalogs[2].SWCatalogID });
        return (catalogs, licence);
    }
}
