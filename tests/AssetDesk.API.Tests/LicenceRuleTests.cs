using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

namespace AssetDesk.API.Tests;

/// <summary>
/// The software of one object (SWCatalogToObject/GetSWById) carries the rules of its licence as flags.
/// </summary>
[Collection("Database")]
public class LicenceRuleTests(ApiFactory factory)
{
    [Fact]
    public async Task AnObjectsSoftwareCarriesTheRulesOfItsLicenceOnly()
    {
        int refID = Random.Shared.Next(1_000_000, int.MaxValue);
        await using var db = TestDatabase.NewContext();
        var metric = new SWLicenseMetric { SWLicenseMetricName = "Device" };
        var catalog = new SWCatalog { ProdName = $"Suite {refID}", IsLicenseRequired = true, SWCategory = new SWCategory { CategoryName = "Office" } };
        var licence = new SWLicenses { SWCatalog = catalog, SWLicenseMetric = metric, Quantity = 2 };
        var other = new SWLicenses { SWCatalog = catalog, SWLicenseMetric = metric, Quantity = 1 };
        db.AddRange(other, new SWCatalogToObject { SWCatalog = catalog, SWLicenses = licence, SWLicenseMetric = metric, RefType = 1, RefID = refID },
            new SWCatalogToObject { SWCatalog = catalog, SWLicenseMetric = metric, RefType = 1, RefID = refID });
        await db.SaveChangesAsync();
        db.AddRange(new SWLicensesToRules { SWLicensesID = licence.SWLicensesID, SWLicenseRuleType = 2 },
            new SWLicensesToRules { SWLicensesID = licence.SWLicensesID, SWLicenseRuleType = 9 },
            new SWLicensesToRules { SWLicensesID = other.SWLicensesID, SWLicenseRuleType = 10 });
        await db.SaveChangesAsync();

        var rows = (await factory.ClientFor(1, "admin").GetAsync($"api/SWCatalogToObject/GetSWById/36/{refID}").ReadResponse<List<SWCatalogToObject_SWResponseModel>>()).Data;

        static bool[] Flags(SWCatalogToObject_SWResponseModel r) => [r.SWLicensesRule_IsAutoallocate, r.SWLicensesRule_IsUpgrade, r.SWLicensesRule_IsBackupLicense,
            r.SWLicensesRule_IsTestLicense, r.SWLicensesRule_IsSecondaryUseRight, r.SWLicensesRule_IsServerDataCenterLicense, r.SWLicensesRule_IsServerStandardLicense,
            r.SWLicensesRule_IsUnlimitedLicense, r.SWLicensesRule_IsBundleDowngradeLicense, r.SWLicensesRule_IsOEMLicense];
        Assert.Equal([false, true, false, false, false, false, false, false, true, false], Flags(rows.Single(r => r.SWLicensesID == licence.SWLicensesID)));
        Assert.DoesNotContain(true, Flags(rows.Single(r => r.SWLicensesID == null)));
    }
}
