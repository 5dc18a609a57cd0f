using System.Net;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using AngleSharp.Dom;
using AssetManagerUI;
using Bunit;
using Bunit.TestDoubles;
using DRARIRA.AssetDesk.API.BLL.IOModels.Loader;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Model.Entities.Loader;
using DRARIRA.AssetDesk.Cloud.Resources;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using UiTexts = AssetManagerUI.Resources.LocalizationRESX;

namespace AssetDesk.UI.Tests;

/// <summary>
/// The cloud loader (010): Entra ID settings and transfer options (/Cloud/Config), cloud users (/cloud/Data) in the
/// code's own demo mode, against the real API.
/// </summary>
public class CloudTests : UiTestContext
{
    private static readonly TimeSpan Wait = TimeSpan.FromSeconds(20);
    private const string Combos = ".dxbl-tabs-content select.drarira-combobox";

    public CloudTests(UiApi api) : base(api)
    {
        Services.AddSingleton<IConfiguration>(new ConfigurationBuilder()
            .AddInMemoryCollection(new Dictionary<string, string> { ["ApplicationSettings:CloudDemoMode"] = "true" }).Build());
    }

    /// <summary>The program at an address, signed in with a token of a stored user whose role holds the rights.</summary>
    private IRenderedComponent<App> Open(string address, params int[] rights)
    {
        Leave(); // the page opened before is no longer used
        JSInterop.Setup<string>("localStorage.getItem", "accessToken").SetResult($"\"{api.TokenForStoredUser(rights)}\"");
        Services.GetRequiredService<BunitNavigationManager>().NavigateTo(address);
        return Render<App>();
    }

    /// <summary>Finds and triggers in one go, so that a render in between doesn't take the handler away.</summary>
    private static void On(IRenderedComponent<App> cut, Action act) => cut.InvokeAsync(act).Wait();

    private static IElement Box(IRenderedComponent<App> cut, string label) =>
        cut.FindAll("label.drarira-checkbox").Single(l => l.TextContent.Trim() == label).QuerySelector("input");

    [Fact]
    public void EntraIdSettingsAreSavedReadBackAndValidated()
    {
        var cut = Open("/Cloud/Config", 76, 79);
        cut.WaitForElement("#TenantId", Wait);
        On(cut, () => cut.Find("#DisplayName").Change("Contoso"));
        On(cut, () => cut.Find("#TenantId").Change("contoso-tenant"));
        On(cut, () => cut.Find("#ClientId").Change("client-1"));
        On(cut, () => cut.Find("#ClientSecret").Change("secret-1"));
        On(cut, () => cut.Find("form").Submit());
        WaitForStored(() => Assert.Equal("contoso-tenant", Db(c => c.Set<ADW_CloudSet>().Single()).TenantId), Wait);

        // Read back: the page opened again shows what was stored.
        cut = Open("/Cloud/Config", 76, 79);
        cut.WaitForAssertion(() => Assert.Equal("contoso-tenant", cut.Find("#TenantId").GetAttribute("value")), Wait);
        Assert.Equal("Contoso", cut.Find("#DisplayName").GetAttribute("value"));
        Assert.Equal("client-1", cut.Find("#ClientId").GetAttribute("value"));

        // Validation asks Entra ID for a token, which can't be had: the code's error for failed credentials. (The
        // request goes to a closed loopback port, not out.)
        var proxy = HttpClient.DefaultProxy;
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:9", true);
        try
        {
            On(cut, () => cut.FindAll("button").Single(b => b.TextContent.Trim() == ADCloudRESX.ValidateSettingsButton).Click());
            cut.WaitForAssertion(() => Assert.Contains(ADCloudRESX.IncorrectCredentials, cut.Markup), Wait);
        }
        finally
        {
            HttpClient.DefaultProxy = proxy;
        }

        // A required field left empty: the form says so and nothing is stored.
        On(cut, () => cut.Find("#ClientId").Change(""));
        On(cut, () => cut.Find("form").Submit());
        Assert.Contains(string.Format(ADCloudRESX.RequiredError, ADCloudRESX.ADLoaderClientId), cut.Markup);
        Assert.Equal("client-1", Db(c => c.Set<ADW_CloudSet>().Single()).ClientId);

        // The session has ended meanwhile: the save is refused and the form says so.
        On(cut, () => cut.Find("#ClientId").Change("client-2"));
        JSInterop.Setup<string>("localStorage.getItem", "accessToken").SetResult("\"expired\"");
        On(cut, () => cut.Find("form").Submit());
        cut.WaitForAssertion(() => Assert.Contains(ADCloudRESX.SaveError, cut.Markup), Wait);
        Assert.Equal("client-1", Db(c => c.Set<ADW_CloudSet>().Single()).ClientId);
    }

    [Fact]
    public void TransferOptionsMapTheAttributesAndSetTheMatchingRules()
    {
        var south = new CompanyCode { CompanyCodeCode = "CC2", CompanyCodeName = "South" };
        Db(c =>
        {
            c.AddRange(new CompanyCode { CompanyCodeCode = "CC1", CompanyCodeName = "North" }, south);
            return c.SaveChanges();
        });
        var cut = OpenTransferOptions();
        foreach (var label in new[] { ADCloudRESX.TransferLocationLabel, ADCloudRESX.TransferRoomLabel, ADCloudRESX.TransferDepartmentLabel,
                     ADCloudRESX.TransferCostCenterLabel, ADCloudRESX.TransferAccountingAreaLabel, ADCloudRESX.UserEmail, ADCloudRESX.UserFullName, ADCloudRESX.UserWithSameLocation })
            On(cut, () => Box(cut, label).Change(true));
        string[] choice = ["OfficeLocation", "OfficeLocation", "EmployeeOrgData.Division", "EmployeeOrgData.CostCenter", "CC2 South"];
        for (int i = 0; i < choice.Length; i++)
            On(cut, () =>
            {
                var list = cut.FindAll(Combos)[i];
                list.Change(list.QuerySelectorAll("option").Single(o => o.TextContent == choice[i]).GetAttribute("value"));
            });
        On(cut, () => cut.Find("form").Submit());
        WaitForStored(() => Assert.True(Db(c => c.Set<ADW_CloudTransferOption>().Any(o => o.OptionName == "AccountingArea" && o.AttributeName == south.CompanyCodeID.ToString()))), Wait);
        // The options are stored one after the other: the page is opened again once the save's reply has closed the loading panel.
        cut.WaitForAssertion(() => Assert.Empty(cut.FindAll(".drarira-loadingpanel-overlay")), Wait);

        cut = OpenTransferOptions();
        Assert.Equal(choice, cut.FindAll(Combos).Select(s => s.QuerySelector("option[selected]")?.TextContent));
        Assert.All([ADCloudRESX.TransferLocationLabel, ADCloudRESX.TransferRoomLabel, ADCloudRESX.TransferAccountingAreaLabel, ADCloudRESX.UserWithSameLocation],
            label => Assert.True(Box(cut, label).HasAttribute("checked")));
        Assert.False(Box(cut, ADCloudRESX.Username).HasAttribute("checked"));
        Assert.False(Box(cut, ADCloudRESX.UserWithSameRoom).HasAttribute("checked"));
    }

    private IRenderedComponent<App> OpenTransferOptions()
    {
        var cut = Open("/Cloud/Config", 76, 79);
        cut.WaitForElement("#TenantId", Wait);
        On(cut, () => cut.FindAll("li.dxbl-tabs-item").Single(t => t.TextContent.Trim() == UiTexts.TabCloudTransferOptions).Click());
        // Loaded: the company codes are in the last list.
        cut.WaitForAssertion(() => Assert.Contains("CC2 South", cut.FindAll(Combos)[4].TextContent), Wait);
        return cut;
    }

    [Fact]
    public async Task CloudUsersAreListedExcludedComparedAndApplied()
    {
        // Stored settings, matching by e-mail only, and one employee whom the cloud knows by that address.
        long settingId = await CloudSettings();
        await MatchBy("CheckForEmail");
        Db(c => { c.Add(new Employee { Name = "Muster", Prename = "Anne", Email = "amuster@demo-tenant.example" }); return c.SaveChanges(); });

        var cut = Open("/cloud/Data", 76, 78);
        cut.WaitForAssertion(() => Assert.Contains("dtester@demo-tenant.example", cut.Find("table").TextContent), Wait);

        // Two excluded, the selection stored.
        foreach (var mail in new[] { "bbeispiel@demo-tenant.example", "csample@demo-tenant.example" })
            On(cut, () => cut.FindAll("tr").First(r => r.TextContent.Contains(mail)).QuerySelector("input[type=checkbox]").Change(false));
        Press(cut, ADCloudRESX.StoreSelection);
        WaitForStored(() => Assert.Equal(["7f0a60be-5e52-4e81-a820-b8b06d335309", "99cf846a-b3fe-469e-b89b-98ef2744c7a7"],
            Db(c => c.Set<ADW_CloudExcluded>().Where(x => x.ADW_CloudSetID == settingId).Select(x => x.ExternalId).OrderBy(x => x).ToList())), Wait);

        // The differences: Anna Muster is matched and changed, the others are new.
        Press(cut, ADCloudRESX.ShowDifferences);
        cut.WaitForAssertion(() => Assert.Contains(ADCloudRESX.Differences_New, cut.Find(".dxbl-modal-body").TextContent), Wait);
        Assert.DoesNotContain("Beispiel", cut.Find(".dxbl-modal-body").TextContent);
        On(cut, () => cut.FindAll(".dxbl-modal-body tr.dxbl-grid-group-row td").Single(g => g.TextContent.Contains("Muster, Anna")).Click());
        Assert.Contains(ADCloudRESX.Difference_Count, cut.Find(".dxbl-modal-body").TextContent);
        Assert.Contains("PrenameAnneAnna", cut.Find(".dxbl-modal-body").TextContent.Replace(" ", ""));
        Assert.Equal("Anne", Db(c => c.Set<Employee>().Single(e => e.Email == "amuster@demo-tenant.example").Prename)); // only shown

        // Applied: the matched employee is changed, the others are created, the excluded ones are not.
        On(cut, () => Button(cut, ADCloudRESX.Apply).Click());
        WaitForStored(() => Assert.Equal("Anna", Db(c => c.Set<Employee>().Single(e => e.Email == "amuster@demo-tenant.example").Prename)), Wait);
        // The employees are stored one after the other: the call may still be running.
        WaitForStored(() =>
        {
            var mails = Db(c => c.Set<Employee>().Select(e => e.Email).ToList());
            Assert.Contains("dtester@demo-tenant.example", mails);
            Assert.DoesNotContain("bbeispiel@demo-tenant.example", mails);
            Assert.Single(mails, "amuster@demo-tenant.example");
        }, Wait);
    }

    [Fact]
    public async Task EmployeesAreFoundByTheirLinkAndByFullNameOnlyAtTheSameLocation()
    {
        long settingId = await CloudSettings();
        await MatchBy("CheckForFullName", "UserSameLocation");
        Db(c =>
        {
            var hq = new Location { ShortName = "HQ" };
            c.AddRange(new Employee { Name = "Roe", Prename = "Jane" }, new Employee { Name = "Doe", Prename = "John", Location = hq });
            return c.SaveChanges();
        });
        CloudEmployeeModel jane = new() { ADguid = "g-jane", Name = "Roe", PreName = "Jane" },
            john = new() { ADguid = "g-john", Name = "Doe", PreName = "John", OfficeLocation = "HQ", Email = "john@example.org" };

        // Jane has no office location, so the name alone doesn't find her: new. John is found at his location.
        var diff = await Post($"Cloud/Differences/{settingId}", jane, john);
        Assert.All(diff.Where(d => d.DisplayValue == "Roe, Jane"), d => Assert.Equal(DifferenceState.New, d.State));
        Assert.Equal(DifferenceState.Changed, diff.Single(d => d.DisplayValue == "Doe, John").State);

        // Applied, each is linked: found by the link next time, even under another name.
        await Post($"Cloud/Store/{settingId}", jane, john);
        john.Name = "Doe-Smith";
        diff = await Post($"Cloud/Differences/{settingId}", jane, john);
        Assert.Equal([DifferenceState.Identical, DifferenceState.Changed], diff.Select(d => d.State));
        Assert.Equal(2, Db(c => c.Set<Employee>().Count(e => e.Name == "Roe" && e.Prename == "Jane")));
    }

    [Fact]
    public async Task AnEntryWithoutUserNameIsNewAndGetsItsRoomThoughNoRoomIsStoredYet()
    {
        long settingId = await CloudSettings();
        await MatchBy("CheckForUserName", "TransferRoom");
        OfficeRoomType();
        Seed(new Employee { Name = "Stored", Prename = "Nouser" });
        CloudEmployeeModel ann = new() { ADguid = "g-ann", Name = "Lee", PreName = "Ann", Room = "R 101" };

        // No user name matches no one: new, and the stored employee without one is left as it is.
        Assert.All(await Post($"Cloud/Differences/{settingId}", ann), d => Assert.Equal(DifferenceState.New, d.State));
        await Post($"Cloud/Store/{settingId}", ann);
        Assert.Equal("R 101", Db(c => c.Set<Employee>().Where(e => e.Name == "Lee").Select(e => e.Room.RoomName).Single()));
        Assert.Equal("Nouser", Db(c => c.Set<Employee>().Single(e => e.Name == "Stored").Prename));
    }

    [Fact]
    public async Task StoredEmployeesMovingAlikeAreComparedAlikeAndKeepTheirLocationInANewRoom()
    {
        long settingId = await CloudSettings();
        await MatchBy("CheckForUserName", "TransferLocation", "TransferRoom");
        OfficeRoomType();
        var hq = new Location { ShortName = "Main" };
        var room = new Room { RoomName = "R 1", RoomTypeID = 1, Location = hq };
        Seed(new Employee { Name = "Move", Prename = "Amy", UserName = "amove", Location = hq, Room = room },
            new Employee { Name = "Move", Prename = "Bob", UserName = "bmove", Location = hq, Room = room });
        CloudEmployeeModel amy = new() { ADguid = "g-amy", Name = "Move", PreName = "Amy", UserName = "amove", OfficeLocation = "Berlin", Room = "R 1" },
            bob = new() { ADguid = "g-bob", Name = "Move", PreName = "Bob", UserName = "bmove", OfficeLocation = "Berlin", Room = "R 1" };

        // Both move to the same new office: the comparison shows both the same changes.
        var diff = await Post($"Cloud/Differences/{settingId}", amy, bob);
        Assert.Equal(diff.Where(d => d.DisplayValue == "Move, Amy").Select(d => d.Property), diff.Where(d => d.DisplayValue == "Move, Bob").Select(d => d.Property));

        // Without the location transfer, a new room is created where the employee is, who stays there.
        await MatchBy("CheckForUserName", "TransferRoom");
        amy.Room = "R 2";
        await Post($"Cloud/Store/{settingId}", amy);
        Assert.Equal(["R 2", "Main", "Main"], Db(c => c.Set<Employee>().Where(e => e.UserName == "amove").Select(e => new[] { e.Room.RoomName, e.Room.Location.ShortName, e.Location.ShortName }).Single()));
    }

    /// <summary>The room type that the loader gives the rooms it creates.</summary>
    private void OfficeRoomType()
    {
        if (Db(c => c.Set<RoomType>().Find(1)) == null)
            Seed(new RoomType { RoomTypeID = 1, TypeName = "Office" });
    }

    [Fact]
    public async Task CloudUsersSayWhenSettingsAreMissingOrTheComparisonFails()
    {
        Db(c => c.Set<ADW_CloudExcluded>().ExecuteDelete() + c.Set<ADW_CloudSet>().ExecuteDelete());
        var cut = Open("/cloud/Data", 76, 78);
        cut.WaitForAssertion(() => Assert.Contains(ADCloudRESX.CloudSettingsMissing, cut.Markup), Wait);
        Assert.Empty(cut.FindAll("table tbody tr"));

        await CloudSettings();
        cut = Open("/cloud/Data", 76, 78);
        cut.WaitForAssertion(() => Assert.Contains("dtester@demo-tenant.example", cut.Find("table").TextContent), Wait);
        // The session has ended meanwhile: the comparison is refused, the popup shows one error row.
        JSInterop.Setup<string>("localStorage.getItem", "accessToken").SetResult("\"expired\"");
        Press(cut, ADCloudRESX.ShowDifferences);
        cut.WaitForAssertion(() => Assert.Contains(ADCloudRESX.UnexpectedError, cut.Find(".dxbl-modal-body").TextContent), Wait);
    }

    [Fact]
    public async Task TwoQuickSortClicksOnANewLayoutStoreTheSecondInTheUsersOneRowWhichALaterClickUpdates()
    {
        await CloudSettings();
        var hold = HoldTheFirstLayoutSave();
        var cut = Open("/cloud/Data", 76, 78);
        cut.WaitForAssertion(() => Assert.Contains("dtester@demo-tenant.example", cut.Find("table").TextContent), Wait);
        var header = () => cut.FindAll("table.dxbl-grid-table thead th").First(x => x.TextContent.StartsWith(ADCloudRESX.Name));
        long user = Db(db => db.Set<UserAdmin>().Max(x => x.UserAdminID));

        // ▲ then ▼ while the first save (ID 0) has not reached the API: a second save sent meanwhile lets it go once
        // answered, else it goes once the second click is handled.
        On(cut, () => header().Click());
        On(cut, () => header().Click());
        if (hold.Sent == 1)
            hold.Release.TrySetResult();
        WaitForStored(() => Assert.Equal(2, hold.Answered), Wait);
        Assert.Matches("\"FieldName\":\"Name\"[^}]*\"SortOrder\":2", StoredLayout(0));
        // A later click updates that row.
        On(cut, () => header().Click());
        WaitForStored(() => Assert.Equal(3, hold.Answered), Wait);
        Assert.Matches("\"FieldName\":\"Name\"[^}]*\"SortOrder\":0", StoredLayout(0));
        Assert.Equal(1, Db(db => db.Set<ADW_UserGridSetting>().Count(x => x.UserAdminID == user && x.GridID == 0)));
    }

    private static IElement Button(IRenderedComponent<App> cut, string text) => cut.FindAll("button").Single(b => b.TextContent.Trim() == text);

    /// <summary>Clicks the toolbar's button once the toolbar shows it, enabled: the toolbar renders its items in a render after the list's, and not in every render.</summary>
    private static void Press(IRenderedComponent<App> cut, string text) => cut.WaitForAssertion(() => On(cut, () =>
    {
        var button = Button(cut, text);
        Assert.False(button.HasAttribute("disabled"));
        button.Click();
    }), Wait);

    private HttpClient ApiClient()
    {
        var client = new HttpClient { BaseAddress = new Uri(api.ApiUrl) };
        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", api.TokenForStoredUser());
        return client;
    }

    private async Task<List<DifferenceObject>> Post(string address, params CloudEmployeeModel[] employees)
    {
        var response = await (await ApiClient().PostAsJsonAsync(address, employees)).Content.ReadFromJsonAsync<JsonResponse<List<DifferenceObject>>>();
        Assert.True(response.IsSuccess, response.Message);
        return response.Data;
    }

    /// <summary>Stores the transfer options with only these active.</summary>
    private async Task MatchBy(params string[] active)
    {
        string[] all = ["TransferLocation", "TransferRoom", "TransferDepartment", "TransferCostCenter", "AccountingArea", "CheckForEmail", "CheckForFullName", "CheckForUserName", "UserSameRoom", "UserSameLocation"];
        var options = new CloudTransferOptionUpdateModel { Items = all.Select(n => new CloudTransferOptionModel { OptionName = n, IsActivated = active.Contains(n) }).ToList() };
        Assert.True((await ApiClient().PostAsJsonAsync("CloudTransferOption", options)).IsSuccessStatusCode);
    }

    /// <summary>The stored Entra ID settings' id; stored first if there are none.</summary>
    private async Task<long> CloudSettings()
    {
        var client = ApiClient();
        var stored = await client.GetFromJsonAsync<JsonResponse<ADW_CloudSetIOModel>>("CloudSettings");
        if (stored.IsSuccess)
            return stored.Data.ADW_CloudSetID;
        var model = new ADW_CloudSetIOModel { CloudAppType = CloudAppType.CloudWeb, DisplayName = "Demo", TenantId = "tenant", ClientId = "client", ClientSecret = "secret" };
        return (await (await client.PostAsJsonAsync("CloudSettings", model)).Content.ReadFromJsonAsync<JsonResponse<ADW_CloudSetIOModel>>()).Data.ADW_CloudSetID;
    }
}
