using AssetManagerUI;
using AssetManagerUI.Shared.Components.Details.Asset.Overview._05_TabLocalizationHistory;
using AssetManagerUI.Shared.Components.Details.Resources;
using Bunit;
using Bunit.TestDoubles;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.Controls.Class;
using DRARIRA.AssetDesk.Controls.Controls;
using DRARIRA.AssetDesk.MasterData.Detail.Tab;
using DRARIRA.AssetDesk.MasterData.Resources;
using DRARIRA.AssetDesk.Tree.Resources;
using DRARIRA.Controls.Classes;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using UiTexts = AssetManagerUI.Resources.LocalizationRESX;

namespace AssetDesk.UI.Tests;

/// <summary>
/// The organisation master data (017): the lists the menu opens at /organisation/401-409, their forms and the API behind them.
/// </summary>
public class OrganisationUiTests : UiTestContext
{
    private static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);
    private readonly string tag = Guid.NewGuid().ToString("N")[..6];

    public OrganisationUiTests(UiApi api) : base(api) { }

    /// <summary>The organisation page at the menu's address, signed in as a stored user whose role holds the rights.</summary>
    private IRenderedComponent<App> Open(int id, params int[] rights) => Open(id, null, rights);

    /// <summary>As Open, with a company code given to the user's role (the lists show the rows of the role's company codes).</summary>
    private IRenderedComponent<App> Open(int id, CompanyCode code, params int[] rights)
    {
        Leave();
        JSInterop.Setup<string>("localStorage.getItem", "accessToken").SetResult($"\"{api.TokenForStoredUser(rights)}\"");
        if (code != null)
            Add(new UserRoleToCompanyCode { UserRoleID = Db(db => db.Set<UserRole>().Max(x => x.UserRoleID)), CompanyCodeID = code.CompanyCodeID });
        Services.GetRequiredService<BunitNavigationManager>().NavigateTo($"/organisation/{id}");
        var cut = Render<App>();
        cut.WaitForAssertion(() => cut.Find(".drarira-toolbar"), TimeSpan.FromSeconds(20));
        return cut;
    }

    private static void Button(IRenderedComponent<App> cut, string text)
    {
        AngleSharp.Dom.IElement button = null;
        cut.WaitForAssertion(() => button = cut.FindAll("button").Last(b => b.TextContent.Trim() == text), Wait);
        button.Click();
    }

    private static void Row(IRenderedComponent<App> cut, string text) =>
        cut.WaitForAssertion(() => cut.FindAll(".dxbl-grid tr").Last(r => r.TextContent.Contains(text)).QuerySelector("td").Click(), Wait);

    /// <summary>The open form's text box number n (0 the first).</summary>
    private static void Type(IRenderedComponent<App> cut, int n, string text) =>
        cut.WaitForAssertion(() => cut.FindAll(".drarira-modal input[type=text], .drarira-modal input:not([type])")[n].Change(text), Wait);

    /// <summary>Waits until the form has closed and the list shows the text.</summary>
    private static void Saved(IRenderedComponent<App> cut, string text) =>
        cut.WaitForAssertion(() => { Assert.Empty(cut.FindAll(".drarira-modal")); Assert.Contains(text, cut.Find(".dxbl-grid").TextContent); }, Wait);

    /// <summary>New, the texts in the form's first boxes, Save.</summary>
    private static void Create(IRenderedComponent<App> cut, params string[] texts)
    {
        Button(cut, "New");
        for (int n = 0; n < texts.Length; n++)
            Type(cut, n, texts[n]);
        Button(cut, "Save");
    }

    /// <summary>The row opened with Edit, once its form shows the row's name in its first box.</summary>
    private static void Edit(IRenderedComponent<App> cut, string row)
    {
        Row(cut, row);
        Button(cut, "Edit");
        cut.WaitForAssertion(() => Assert.Equal(row, cut.Find(".drarira-modal input").GetAttribute("value")), Wait);
    }

    /// <summary>The row opened with Edit, its first box renamed, Save.</summary>
    private static void Rename(IRenderedComponent<App> cut, string from, string to)
    {
        Edit(cut, from);
        Type(cut, 0, to);
        Button(cut, "Save");
    }

    private static void Delete(IRenderedComponent<App> cut, string text)
    {
        Row(cut, text);
        Button(cut, "Delete");
    }

    private void Gone(IRenderedComponent<App> cut, string text) =>
        cut.WaitForAssertion(() => Assert.DoesNotContain(text, cut.Find(".dxbl-grid").TextContent), Wait);

    [Fact]
    public void LocationsAreCreatedEditedAndDeleted()
    {
        var cut = Open(401, 42, 43, 118);
        Create(cut, $"HQ {tag}", "Head office");
        Saved(cut, $"HQ {tag}");
        Create(cut, $"Depot {tag}");
        Saved(cut, $"Depot {tag}");
        Rename(cut, $"HQ {tag}", $"Main {tag}");
        Saved(cut, $"Main {tag}");
        Assert.Equal("Head office", Db(db => db.Set<Location>().Single(x => x.ShortName == $"Main {tag}").Name1));
        Delete(cut, $"Depot {tag}");
        Gone(cut, $"Depot {tag}");
        Assert.False(Db(db => db.Set<Location>().Any(x => x.ShortName == $"Depot {tag}")));
    }

    /// <summary>Picks the option of the open form's selection list number n (0 the first).</summary>
    private static void Pick(IRenderedComponent<App> cut, int n, string option)
    {
        string value = null;
        cut.WaitForAssertion(() => value = cut.FindAll(".drarira-modal select")[n].QuerySelectorAll("option").First(o => o.TextContent.Contains(option)).GetAttribute("value"), Wait);
        cut.FindAll(".drarira-modal select")[n].Change(value);
    }

    [Fact]
    public void ABuildingGoesInALocationAFloorInABuildingARoomOnAFloor()
    {
        Reasons(false);
        var north = Add(new Location { ShortName = $"North {tag}", LastUpdate = DateTime.Now });
        var south = Add(new Location { ShortName = $"South {tag}", LastUpdate = DateTime.Now });
        Add(new Building { BuildingName = $"Annex {tag}", LocationID = south.LocationID, LastUpdate = DateTime.Now });
        Add(new RoomType { TypeName = $"Office {tag}" });
        int[] rights = [28, 44, 45, 46, 47, 48, 49, 119, 120, 121];

        var cut = Open(402, rights);
        Button(cut, "New");
        Type(cut, 0, $"Tower {tag}");
        Pick(cut, 0, $"North {tag}");
        Button(cut, "Save");
        Saved(cut, $"Tower {tag}");
        var tower = Db(db => db.Set<Building>().Single(x => x.BuildingName == $"Tower {tag}"));
        Assert.Equal(north.LocationID, tower.LocationID);

        cut = Open(403, rights);
        Button(cut, "New");
        Type(cut, 0, $"Ground {tag}");
        Pick(cut, 0, $"North {tag}");
        // The building box offers the buildings of the chosen location only.
        cut.WaitForAssertion(() => Assert.Contains($"Tower {tag}", cut.FindAll(".drarira-modal select")[1].TextContent), Wait);
        Assert.DoesNotContain($"Annex {tag}", cut.FindAll(".drarira-modal select")[1].TextContent);
        Pick(cut, 1, $"Tower {tag}");
        Button(cut, "Save");
        Saved(cut, $"Ground {tag}");
        var ground = Db(db => db.Set<Floor>().Single(x => x.FloorName == $"Ground {tag}"));
        Assert.Equal((north.LocationID, tower.BuildingID), (ground.LocationID, ground.BuildingID));

        cut = Open(404, rights);
        Button(cut, "New");
        Type(cut, 0, $"R101 {tag}");
        Pick(cut, 0, $"Office {tag}");
        Pick(cut, 1, $"North {tag}");
        Pick(cut, 2, $"Tower {tag}");
        Pick(cut, 3, $"Ground {tag}");
        Button(cut, "Save");
        Saved(cut, $"R101 {tag}");
        var room = Db(db => db.Set<Room>().Single(x => x.RoomName == $"R101 {tag}"));
        Assert.Equal((north.LocationID, tower.BuildingID, ground.FloorID), (room.LocationID, room.BuildingID, room.FloorID));
        Delete(cut, $"R101 {tag}");
        Gone(cut, $"R101 {tag}");
    }

    private static void Fill(IRenderedComponent<App> cut, string selector, string text) =>
        cut.WaitForAssertion(() => cut.Find(selector).Change(text), Wait);

    [Fact]
    public void DepartmentsAreCreatedEditedAndDeleted()
    {
        var cut = Open(405, 50, 51, 122, 148);
        foreach (var name in new[] { $"Sales {tag}", $"Support {tag}" })
        {
            Button(cut, "New");
            Fill(cut, "#department-name", name);
            Fill(cut, "#department-description", "first floor");
            Button(cut, "Save");
            Saved(cut, name);
        }
        Rename(cut, $"Sales {tag}", $"Sales EU {tag}");
        Saved(cut, $"Sales EU {tag}");
        Delete(cut, $"Support {tag}");
        Gone(cut, $"Support {tag}");
        Assert.Equal("first floor", Db(db => db.Set<Department>().Single(x => x.DepartmentName == $"Sales EU {tag}").Description));
    }

    [Fact]
    public void EmployeesAreCreatedEditedAndDeleted()
    {
        var cut = Open(406, 34, 20, 31, 148);
        foreach (var name in new[] { $"Doe {tag}", $"Roe {tag}" })
        {
            Button(cut, "New");
            Fill(cut, "#employee-lastname", name);
            Fill(cut, "#employee-firstname", "Jane");
            Fill(cut, "#employee-email", "jane@example.org");
            Button(cut, "Save");
            Saved(cut, name);
        }
        Rename(cut, $"Doe {tag}", $"Dole {tag}");
        Saved(cut, $"Dole {tag}");
        Delete(cut, $"Roe {tag}");
        Gone(cut, $"Roe {tag}");
        var jane = Db(db => db.Set<Employee>().Single(x => x.Name == $"Dole {tag}"));
        Assert.Equal(("Jane", "jane@example.org"), (jane.Prename, jane.Email));
    }

    [Fact]
    public void CostCentresAreCreatedEditedAndDeleted()
    {
        var code = Add(new CompanyCode { CompanyCodeCode = "9" + tag[..4], CompanyCodeName = $"Berlin {tag}" });
        var cut = Open(407, code, 40, 41, 117);
        foreach (var name in new[] { $"4711 {tag}", $"4712 {tag}" })
        {
            Button(cut, "New");
            Fill(cut, "#costCenter-CostCenterName", name);
            Pick(cut, 0, $"Berlin {tag}");
            Button(cut, "Save");
            Saved(cut, name);
        }
        Rename(cut, $"4711 {tag}", $"4710 {tag}");
        Saved(cut, $"4710 {tag}");
        Delete(cut, $"4712 {tag}");
        Gone(cut, $"4712 {tag}");
        Assert.Equal(code.CompanyCodeID, Db(db => db.Set<CostCenter>().Single(x => x.CostCenterName == $"4710 {tag}").CompanyCodeID));
    }

    [Fact]
    public void CompanyCodesTakeTheNextNumberShowTheirRunDatesAndAreDeleted()
    {
        var run = Add(new CompanyCode { CompanyCodeCode = "X" + tag[..4], CompanyCodeName = $"Run {tag}", LastAFARunDate = new DateTime(2026, 3, 31) });
        long next = Db(db => db.Set<CompanyCode>().Select(x => x.CompanyCodeCode).ToList()).Select(x => long.TryParse(x, out long n) ? n : 0).Max() + 1;
        var cut = Open(408, 145, 146, 147);

        Button(cut, "New");
        // The number generator fills the code: one more than the highest number, at least three digits.
        cut.WaitForAssertion(() => Assert.Equal(next.ToString("000"), cut.Find(".drarira-modal input").GetAttribute("value")), Wait);
        Fill(cut, "#companyCode-CompanyCodeName", $"Hamburg {tag}");
        Pick(cut, 0, "AUT"); // the countries shipped with the schema
        Button(cut, "Save");
        Saved(cut, $"Hamburg {tag}");
        Assert.True(Db(db => db.Set<CompanyCode>().Any(x => x.CompanyCodeCode == next.ToString("000") && x.CompanyCodeName == $"Hamburg {tag}" && x.Country.CountryKey == "AUT")));

        Row(cut, $"Run {tag}");
        Button(cut, "Edit");
        cut.WaitForAssertion(() => Assert.Equal("2026-03-31", cut.Find("#companyCode-LastAFARunDate").GetAttribute("value")), Wait);
        Fill(cut, "#companyCode-CompanyCodeName", $"Run EU {tag}");
        Pick(cut, 0, "CHE");
        Button(cut, "Save");
        Saved(cut, $"Run EU {tag}");
        Assert.Equal(new DateTime(2026, 3, 31), Db(db => db.Set<CompanyCode>().Single(x => x.CompanyCodeID == run.CompanyCodeID).LastAFARunDate));

        Delete(cut, $"Hamburg {tag}");
        Gone(cut, $"Hamburg {tag}");
    }

    [Fact]
    public void ALocationAndABuildingWithAnAddressAndNoCountryAreStoredWithTheDefaultCountry()
    {
        Reasons(false);
        var cut = Open(401, 42, 43, 118);
        Button(cut, "New");
        Type(cut, 0, $"Spare {tag}");
        Fill(cut, "#location-city", $"Bremen {tag}");
        Button(cut, "Save");
        Saved(cut, $"Spare {tag}");
        Assert.Contains("Germany", cut.FindAll(".dxbl-grid tr").Last(r => r.TextContent.Contains($"Bremen {tag}")).TextContent);

        cut = Open(402, 28, 44, 119);
        Button(cut, "New");
        Type(cut, 0, $"Shed {tag}");
        Pick(cut, 0, $"Spare {tag}");
        Fill(cut, "#building-city", $"Bremen {tag}");
        Button(cut, "Save");
        Saved(cut, $"Shed {tag}");
        Assert.Contains("Germany", cut.FindAll(".dxbl-grid tr").Last(r => r.TextContent.Contains($"Bremen {tag}")).TextContent);
        Assert.Equal([7, 7], Db(db => db.Set<Address>().Where(x => x.City == $"Bremen {tag}").Select(x => x.CountryID).ToList()));
    }

    [Fact]
    public void DistributorsAreCreatedWithAddressAndTermsEditedAndDeleted()
    {
        var terms = Add(new TermsOfPayment { TermsName = $"30 days {tag}", LastUpdate = DateTime.Now });
        var cut = Open(409, 58, 59, 124);
        foreach (var (name, number) in new[] { ($"Acme {tag}", "V1" + tag), ($"Bolt {tag}", "V2" + tag) })
        {
            Button(cut, "New");
            Type(cut, 0, name);
            Type(cut, 1, number);
            Type(cut, 2, name + " Ltd");
            Type(cut, 6, "Main street 1");
            Type(cut, 8, "Hamburg");
            Pick(cut, 1, $"30 days {tag}");
            Button(cut, "Save");
            Saved(cut, name);
        }
        Rename(cut, $"Acme {tag}", $"Acme EU {tag}");
        Saved(cut, $"Acme EU {tag}");
        Delete(cut, $"Bolt {tag}");
        Gone(cut, $"Bolt {tag}");
        var acme = Db(db => db.Set<Vendor>().Single(x => x.VendorNameShort == $"Acme EU {tag}"));
        Assert.Equal(("Main street 1", "Hamburg", terms.TermsOfPaymentID), (acme.Street, acme.City, acme.TermsOfPaymentID));
    }

    /// <summary>The options that ask for a reason when a node moves (a building's first location counts as a move).</summary>
    private void Reasons(bool on) => Db(db =>
    {
        db.Set<ADManagerSet>().Where(x => x.SettingName == "IsLogGroupHistory" || x.SettingName == "IsLogGroupHistoryReason").ExecuteDelete();
        db.AddRange(new ADManagerSet { SettingName = "IsLogGroupHistory", SettingValue = "1" }, new ADManagerSet { SettingName = "IsLogGroupHistoryReason", SettingValue = on ? "1" : "0" });
        return db.SaveChanges();
    });

    /// <summary>As the tree's node detail shows the building (with its Edit button): Edit, the location picked, Save.</summary>
    private IRenderedComponent<Building_Overview> MoveBuilding(Building building, string location)
    {
        var cut = Render<Building_Overview>(p => p
            .Add(x => x.DetailDataInfo, new FormDetailBaseData { PKName = "BuildingID", PKID = building.BuildingID })
            .Add(x => x.DetailFormWithEditBtn, true)
            .AddCascadingValue(new List<int> { 28, 44, 119 }));
        cut.WaitForAssertion(() => Assert.Equal(building.BuildingName, cut.Find("input").GetAttribute("value")), Wait);
        cut.FindAll("button").First(b => b.TextContent.Trim() == ADMasterDataRESX.Edit).Click();
        cut.WaitForAssertion(() => cut.Find("select").Change(cut.Find("select").QuerySelectorAll("option").First(o => o.TextContent == location).GetAttribute("value")), Wait);
        cut.FindAll("button").First(b => b.TextContent.Trim() == ADMasterDataRESX.Save).Click();
        return cut;
    }

    [Fact]
    public void ABuildingMovedInItsNodeDetailAsksForTheReasonAndCarriesItsNodeAndDevicesAlong()
    {
        var from = Add(new Location { ShortName = $"Old town {tag}", LastUpdate = DateTime.Now });
        var to = Add(new Location { ShortName = $"New town {tag}", LastUpdate = DateTime.Now });
        var building = Add(new Building { BuildingName = $"Mill {tag}", LocationID = from.LocationID, LastUpdate = DateTime.Now });
        var (fromNode, toNode) = (Add(new LogGroup { GroupName = from.ShortName, RefType = 9, RefID = from.LocationID }), Add(new LogGroup { GroupName = to.ShortName, RefType = 9, RefID = to.LocationID }));
        var buildingNode = Add(new LogGroup { GroupName = building.BuildingName, RefType = 7, RefID = building.BuildingID, ParentLogGroupID = fromNode.LogGroupID });
        var type = Add(new DeviceType { TypeName = $"T{tag}", DeviceGroup = new DeviceGroup { DeviceGroupID = Random.Shared.Next(1_000_000, int.MaxValue), DeviceGroupName = $"G{tag}" }, LastUpdate = DateTime.Now });
        var places = new[] { $"pc-{tag}", $"pc2-{tag}" }.Select(name =>
        {
            var device = Add(new Device { HostName = name, DeviceTypeID = type.DeviceTypeID, LastUpdate = DateTime.Now });
            var place = Add(new DeviceMDLogGroup { DeviceID = device.DeviceID, LocationID = from.LocationID, BuildingID = building.BuildingID });
            Seed(new LogGroup { GroupName = name, RefType = 3, RefID = device.DeviceID, RefSubtype = device.DeviceTypeID, DeviceMDLogGroupID = place.DeviceMDLogGroupID, ParentLogGroupID = buildingNode.LogGroupID },
                new LogGroupHistory { DeviceID = device.DeviceID, FromDateTime = DateTime.Now, Description = "Bought" });
            return place;
        }).ToList();
        Reasons(true);
        JSInterop.Setup<string>("localStorage.getItem", "accessToken").SetResult($"\"{api.TokenForStoredUser()}\"");

        var cut = MoveBuilding(building, $"New town {tag}");

        cut.WaitForAssertion(() => Assert.Contains(ADTreeRESX.ReasonDialog, cut.Markup), Wait);
        cut.Find("#ReasonEditForm").Submit();
        cut.WaitForAssertion(() => Assert.Contains(ADTreeRESX.DescriptionRequired, cut.Markup), Wait);
        cut.Find("#desc").Change($"Moved {tag}");
        cut.Find("#ReasonEditForm").Submit();

        cut.WaitForAssertion(() => Assert.Equal($"/7/{building.BuildingID}", NavigatedTo), Wait);
        Assert.Equal($"New town {tag}", Db(db => db.Set<Building>().Where(x => x.BuildingID == building.BuildingID).Select(x => x.Location.ShortName).Single()));
        Assert.Equal(toNode.LogGroupID, Db(db => db.Set<LogGroup>().Find(buildingNode.LogGroupID).ParentLogGroupID));
        var ids = places.Select(x => x.DeviceID).ToList();
        Assert.All(Db(db => db.Set<DeviceMDLogGroup>().Where(x => ids.Contains(x.DeviceID)).ToList()), x => Assert.Equal(to.LocationID, x.LocationID));
        // Each device's entry of its earlier place ends; a new one tells the move with its reason.
        Assert.Equal(ids.SelectMany(id => new[] { (id, "Bought", true), (id, $"Moved {tag}", false) }).Order(),
            Db(db => db.Set<LogGroupHistory>().Where(x => ids.Contains(x.DeviceID)).AsEnumerable().Select(x => (x.DeviceID, x.Description, x.ToDateTime != null)).Order().ToList()));
        Leave();
        var history = Render<AssetLocalizationHistory>(p => p.Add(x => x.NodeDetailInfo, new NodeDetailData { PKID = ids[0] }));
        // The reason column starts hidden: the grid's column chooser shows it.
        history.WaitForAssertion(() => history.FindAll("button").First(b => b.TextContent == "Column chooser").Click(), Wait);
        history.WaitForAssertion(() => history.Find($".dxbl-grid-column-chooser label:contains('{LocalizationDetailRESX.MovementReason}') input").Change(true), Wait);
        history.WaitForAssertion(() => Assert.Contains($"Moved {tag}", history.Find(".dxbl-grid-table").TextContent), Wait);
    }

    [Fact]
    public void ABuildingWithoutDevicesMovesWithoutTheReasonPopup()
    {
        var from = Add(new Location { ShortName = $"Old town {tag}", LastUpdate = DateTime.Now });
        Add(new Location { ShortName = $"New town {tag}", LastUpdate = DateTime.Now });
        var building = Add(new Building { BuildingName = $"Shed {tag}", LocationID = from.LocationID, LastUpdate = DateTime.Now });
        Reasons(true);
        JSInterop.Setup<string>("localStorage.getItem", "accessToken").SetResult($"\"{api.TokenForStoredUser()}\"");

        var cut = MoveBuilding(building, $"New town {tag}");

        cut.WaitForAssertion(() => Assert.Equal($"/7/{building.BuildingID}", NavigatedTo), Wait);
        Assert.DoesNotContain(ADTreeRESX.ReasonDialog, cut.Markup);
        Assert.Equal($"New town {tag}", Db(db => db.Set<Building>().Where(x => x.BuildingID == building.BuildingID).Select(x => x.Location.ShortName).Single()));
    }

    [Fact]
    public void ABuildingWithoutAnAddressLeftAsItIsHasNothingToAskOrStore()
    {
        var place = Add(new Location { ShortName = $"Farm {tag}", LastUpdate = DateTime.Now });
        var building = Add(new Building { BuildingName = $"Barn {tag}", LocationID = place.LocationID, LastUpdate = DateTime.Now });
        JSInterop.Setup<string>("localStorage.getItem", "accessToken").SetResult($"\"{api.TokenForStoredUser()}\"");
        var cut = Render<Building_Overview>(p => p
            .Add(x => x.DetailDataInfo, new FormDetailBaseData { PKName = "BuildingID", PKID = building.BuildingID })
            .AddCascadingValue(new List<int> { 28, 44, 119 })
            .AddCascadingValue("EditFormWarningDataChanged", new DRARIRAEditFormWarningDataChanged()));
        cut.WaitForAssertion(() => Assert.Equal(building.BuildingName, cut.Find("input").GetAttribute("value")), Wait);

        Assert.Equal(TypeOfCancelResult.NotShow, cut.InvokeAsync(cut.Instance.Cancel).Result);
        Assert.Equal(TypeOfStoreResult.SuccessWithoutChanges, cut.InvokeAsync(cut.Instance.Store).Result);
    }

    [Fact]
    public void ALocationNeedsANameATakenNameIsToldAndALocationInUseStays()
    {
        var used = Add(new Location { ShortName = $"Campus {tag}", LastUpdate = DateTime.Now });
        Add(new Building { BuildingName = $"Lab {tag}", LocationID = used.LocationID, LastUpdate = DateTime.Now });
        var cut = Open(401, 42, 43, 118);

        Button(cut, "New");
        Button(cut, "Save");
        // The name is required: the message names the field and the form stays open.
        cut.WaitForAssertion(() => Assert.Contains(ADMasterDataRESX.DisplayName, cut.Find(".drarira-messagebox").TextContent), Wait);
        Button(cut, "OK");
        Type(cut, 0, $"Campus {tag}");
        Button(cut, "Save");
        // Another location's name (629) is told under the fields.
        cut.WaitForAssertion(() => Assert.Contains(ADMasterDataRESX.DuplicateLocation, cut.Find(".drarira-modal").TextContent), Wait);
        Assert.Equal(1, Db(db => db.Set<Location>().Count(x => x.ShortName == $"Campus {tag}")));
        Type(cut, 0, $"Campus 2 {tag}");
        Button(cut, "Save");
        Saved(cut, $"Campus 2 {tag}");

        // A location with a building is not deleted (621): the warning names it.
        Delete(cut, $"Campus {tag}");
        cut.WaitForAssertion(() => Assert.Contains($"Campus {tag}", cut.Find(".drarira-messagebox").TextContent), Wait);
        Assert.True(Db(db => db.Set<Location>().Any(x => x.LocationID == used.LocationID)));
    }

    /// <summary>The stored value of the location's (or the given table's) user-defined field.</summary>
    private string Value(string field, long locationId, string table = "Location") =>
        Db(db => db.Database.SqlQueryRaw<string>($"SELECT \"{field}\" AS \"Value\" FROM \"UserDefInfos{table}\" WHERE \"{table}ID\" = {{0}}", locationId).SingleOrDefault());

    /// <summary>The open form's user-defined tab, opened once it has loaded (set to three columns), its text box number n.</summary>
    private static void Field(IRenderedComponent<App> cut, int n, string text) => cut.WaitForAssertion(() =>
    {
        cut.FindAll(".drarira-modal .dxbl-tabs-item").Single(t => t.TextContent.Trim() == ADMasterDataRESX.TabUserDefined).Click();
        cut.Find(".drarira-modal .grid-cols-colcount3").QuerySelectorAll("input")[n].Change(text);
    }, Wait);

    [Fact]
    public void ALocationsUserDefinedValuesAreStoredFromTheNewFormAloneOrNotWithAnEmptyName()
    {
        string gate = $"Gate{tag}", dock = $"Dock{tag}";
        UserDefined(21, gate);
        UserDefined(21, dock, 2);
        var cut = Open(401, 42, 43, 118, 23, 196);
        Button(cut, "New");
        Type(cut, 0, $"Plant {tag}");
        Field(cut, 0, "North gate");
        Field(cut, 1, "Dock 7");
        Button(cut, "Save");
        Saved(cut, $"Plant {tag}");
        long id = Db(db => db.Set<Location>().Single(x => x.ShortName == $"Plant {tag}").LocationID);
        Assert.Equal(("North gate", "Dock 7"), (Value(gate, id), Value(dock, id)));

        // Only a field changed: stored.
        void Edit()
        {
            Row(cut, $"Plant {tag}");
            Button(cut, "Edit");
            cut.WaitForAssertion(() => Assert.Equal($"Plant {tag}", cut.Find(".drarira-modal input").GetAttribute("value")), Wait);
        }
        Edit();
        Field(cut, 1, "Dock 8");
        Button(cut, "Save");
        WaitForStored(() => Assert.Equal("Dock 8", Value(dock, id)), Wait);
        // The name emptied: refused, the field not stored either (the save goes on once the message is confirmed).
        cut.WaitForAssertion(() => Assert.Empty(cut.FindAll(".drarira-modal")), Wait);
        Edit();
        Field(cut, 1, "Dock 9");
        Type(cut, 0, "");
        var saving = cut.FindAll("button").Last(b => b.TextContent.Trim() == "Save").ClickAsync(new());
        cut.WaitForAssertion(() => Assert.Contains(ADMasterDataRESX.DisplayName, cut.Find(".drarira-messagebox").TextContent), Wait);
        Button(cut, "OK");
        Assert.True(saving.Wait(Wait));
        Assert.Equal(("Dock 8", $"Plant {tag}"), (Value(dock, id), Db(db => db.Set<Location>().Single(x => x.LocationID == id).ShortName)));
    }

    /// <summary>A user-defined field of the given kind, the forms set to show three columns of them.</summary>
    private void UserDefined(int tableType, string column, int sortNo = 1)
    {
        Add(new UserDefInfosSetting { UserDefInfosTableType = tableType, ColumnName = column, Caption = column, SortNo = sortNo });
        if (!Db(db => db.Set<ADManagerSet>().Any(x => x.SettingName == "NumberDisplayUserDefiniedColumns")))
            Add(new ADManagerSet { SettingName = "NumberDisplayUserDefiniedColumns", SettingValue = "3" });
    }

    [Fact]
    public void AFloorsFieldChangedAloneIsStored()
    {
        string wing = $"Wing{tag}";
        UserDefined(18, wing);
        var floor = Add(new Floor { FloorName = $"Attic {tag}", LastUpdate = DateTime.Now });
        var cut = Open(403, 45, 46, 47, 120);
        Edit(cut, $"Attic {tag}");
        Field(cut, 0, "East");
        Button(cut, "Save");
        WaitForStored(() => Assert.Equal("East", Value(wing, floor.FloorID, "Floor")), Wait);
    }

    [Fact]
    public void ATakenNameIsToldInTheOpenFormOfBuildingsDepartmentsAndCostCentres()
    {
        Reasons(false);
        var place = Add(new Location { ShortName = $"Dock {tag}", LastUpdate = DateTime.Now });
        Add(new Building { BuildingName = $"Hall {tag}", LocationID = place.LocationID, LastUpdate = DateTime.Now });
        Add(new Department { DepartmentName = $"Audit {tag}", LastUpdate = DateTime.Now });
        var code = Add(new CompanyCode { CompanyCodeCode = "Y" + tag[..4], CompanyCodeName = $"Bonn {tag}" });
        Add(new CostCenter { CostCenterName = $"5000 {tag}", CompanyCodeID = code.CompanyCodeID, LastUpdate = DateTime.Now });

        var cut = Open(402, 28, 44, 119);
        Button(cut, "New");
        Type(cut, 0, $"Hall {tag}");
        Pick(cut, 0, $"Dock {tag}");
        Button(cut, "Save");
        cut.WaitForAssertion(() => Assert.Contains(ADMasterDataRESX.DuplicateBuilding, cut.Find(".drarira-modal").TextContent), Wait);
        // Renamed to the taken name with a user-defined field changed too: the form stays open once the save is done.
        Add(new Building { BuildingName = $"Hall 2 {tag}", LocationID = place.LocationID, LastUpdate = DateTime.Now });
        UserDefined(7, $"Bay{tag}");
        cut = Open(402, 28, 44, 119);
        Edit(cut, $"Hall 2 {tag}");
        Field(cut, 0, "West");
        Type(cut, 0, $"Hall {tag}");
        Assert.True(cut.FindAll("button").Last(b => b.TextContent.Trim() == "Save").ClickAsync(new()).Wait(Wait));
        cut.WaitForAssertion(() => Assert.Contains(ADMasterDataRESX.DuplicateBuilding, cut.Find(".drarira-modal").TextContent), Wait);

        cut = Open(405, 50, 122, 148);
        Button(cut, "New");
        Fill(cut, "#department-name", $"Audit {tag}");
        Button(cut, "Save");
        cut.WaitForAssertion(() => Assert.Contains(ADMasterDataRESX.DuplicateDepartment, cut.Find(".drarira-modal").TextContent), Wait);

        cut = Open(407, code, 40, 117);
        Button(cut, "New");
        Fill(cut, "#costCenter-CostCenterName", $"5000 {tag}");
        Pick(cut, 0, $"Bonn {tag}");
        Button(cut, "Save");
        cut.WaitForAssertion(() => Assert.Contains(ADMasterDataRESX.DuplicateCostCenter, cut.Find(".drarira-modal").TextContent), Wait);
        Assert.Equal((1, 1, 1), Db(db => (db.Set<Building>().Count(x => x.BuildingName == $"Hall {tag}"),
            db.Set<Department>().Count(x => x.DepartmentName == $"Audit {tag}"), db.Set<CostCenter>().Count(x => x.CostCenterName == $"5000 {tag}"))));
    }

    /// <summary>Old town › Mill › F1 › R1 › Doe, Jane (placed in R1), each with its tree node, and Barn in New town.</summary>
    private (Location, Floor, Room, LogGroup[]) Branch()
    {
        Reasons(false);
        var old = Add(new Location { ShortName = $"Old town {tag}", LastUpdate = DateTime.Now });
        var mill = Add(new Building { BuildingName = $"Mill {tag}", LocationID = old.LocationID, LastUpdate = DateTime.Now });
        Add(new Building { BuildingName = $"Barn {tag}", Location = new Location { ShortName = $"New town {tag}", LastUpdate = DateTime.Now }, LastUpdate = DateTime.Now });
        var floor = Add(new Floor { FloorName = $"F1 {tag}", LocationID = old.LocationID, BuildingID = mill.BuildingID, LastUpdate = DateTime.Now });
        var room = Add(new Room { RoomName = $"R1 {tag}", RoomType = new RoomType { TypeName = $"Office {tag}" }, LocationID = old.LocationID, BuildingID = mill.BuildingID, FloorID = floor.FloorID, LastUpdate = DateTime.Now });
        var doe = Add(new Employee { Name = $"Doe {tag}", Prename = "Jane", LocationID = old.LocationID, BuildingID = mill.BuildingID, FloorID = floor.FloorID, RoomID = room.RoomID, LastUpdate = DateTime.Now });
        LogGroup parent = null;
        var nodes = new[] { (9, old.LocationID, old.ShortName), (7, mill.BuildingID, mill.BuildingName), (16, floor.FloorID, floor.FloorName), (4, room.RoomID, room.RoomName), (6, doe.EmployeeID, $"Doe {tag}, Jane") }
            .Select(x => parent = Add(new LogGroup { RefType = x.Item1, RefID = x.Item2, GroupName = x.Item3, ParentLogGroupID = parent?.LogGroupID, HasChild = x.Item1 != 6, LastUpdate = DateTime.Now })).ToArray();
        return (old, floor, room, nodes);
    }

    private static readonly int[] Places = [42, 43, 118, 28, 44, 45, 46, 47, 48, 49, 119, 120, 121, 34, 20, 31, 148];

    [Fact]
    public void RenamedMasterDataRenamesItsTreeNodesAndATakenNameLeavesThem()
    {
        var (old, _, _, nodes) = Branch();
        Add(new Building { BuildingName = $"Silo {tag}", LocationID = old.LocationID, LastUpdate = DateTime.Now });
        foreach (var (list, name) in new[] { (401, $"Old town {tag}"), (402, $"Mill {tag}"), (403, $"F1 {tag}"), (404, $"R1 {tag}"), (406, $"Doe {tag}") })
        {
            var cut = Open(list, Places);
            Rename(cut, name, "New " + name);
            Saved(cut, "New " + name);
        }
        var taken = Open(402, Places);
        Rename(taken, $"New Mill {tag}", $"Silo {tag}");
        taken.WaitForAssertion(() => Assert.Contains(ADMasterDataRESX.DuplicateBuilding, taken.Find(".drarira-modal").TextContent), Wait);

        // The tree, opened anew at the employee's node, shows the branch by the new names.
        Tree($"/{nodes[4].LogGroupID}", nodes, $"New Old town {tag}", $"New Mill {tag}", $"New F1 {tag}", $"New R1 {tag}", $"New Doe {tag}, Jane");
    }

    /// <summary>The tree opened anew at the address by a user whose role is granted the nodes; it shows the titles.</summary>
    private IRenderedComponent<App> Tree(string address, IEnumerable<LogGroup> granted, params string[] titles)
    {
        Leave();
        JSInterop.Setup<string>("localStorage.getItem", "accessToken").SetResult($"\"{api.TokenForStoredUser([107, 122, .. Places])}\"");
        int role = Db(db => db.Set<UserRole>().Max(x => x.UserRoleID));
        foreach (var node in granted)
            Add(new UserRoleToLogGroup { UserRoleID = role, LogGroupID = node.LogGroupID });
        Services.GetRequiredService<BunitNavigationManager>().NavigateTo(address);
        var tree = Render<App>();
        tree.WaitForAssertion(() => Assert.Equal(titles, tree.FindAll(".ant-tree-title").Select(x => x.TextContent.Trim())), Wait);
        return tree;
    }

    /// <summary>Start › Group in tree › Generate tree in the menu, and the message that tells it done confirmed.</summary>
    private static void GenerateTree(IRenderedComponent<App> cut)
    {
        cut.WaitForAssertion(() => cut.Find(".navMenu a[href='/']").Click(), Wait);
        cut.WaitForAssertion(() => cut.FindAll(".navMenu li > div").Single(x => x.TextContent.Trim() == UiTexts.MenuStart_GroupInTree).Click(), Wait);
        cut.WaitForAssertion(() => cut.FindAll(".navMenu a").Single(x => x.TextContent.Trim() == UiTexts.MenuStart_GenerateTree).Click(), Wait);
        cut.WaitForAssertion(() => Assert.Contains(UiTexts.TreeRegenerated, cut.Find(".drarira-messagebox").TextContent), Wait);
        Button(cut, "OK");
    }

    [Fact]
    public void GenerateTreeGivesDepartmentsAndTheEmployeesMarkedForItTheirNodesOnceAndOpenInTreeOpensThem()
    {
        var yard = Add(new Location { ShortName = $"Yard {tag}", LastUpdate = DateTime.Now });
        var hall = Add(new Building { BuildingName = $"Hall {tag}", LocationID = yard.LocationID, LastUpdate = DateTime.Now });
        var floor = Add(new Floor { FloorName = $"L0 {tag}", LocationID = yard.LocationID, BuildingID = hall.BuildingID, LastUpdate = DateTime.Now });
        var room = Add(new Room { RoomName = $"Box {tag}", RoomType = new RoomType { TypeName = $"Office {tag}" }, LocationID = yard.LocationID, BuildingID = hall.BuildingID, FloorID = floor.FloorID, LastUpdate = DateTime.Now });
        var (sales, audit) = (Add(new Department { DepartmentName = $"Sales {tag}", LastUpdate = DateTime.Now }), Add(new Department { DepartmentName = $"Audit {tag}", LastUpdate = DateTime.Now }));
        var ann = Add(new Employee { Name = $"Ann {tag}", Prename = "Lee", LocationID = yard.LocationID, BuildingID = hall.BuildingID, FloorID = floor.FloorID, RoomID = room.RoomID, IsCreateEmployeeInTree = true, LastUpdate = DateTime.Now });
        var bob = Add(new Employee { Name = $"Bob {tag}", Prename = "Ray", DepartmentID = audit.DepartmentID, IsCreateEmployeeInTree = true, LastUpdate = DateTime.Now });
        var cid = Add(new Employee { Name = $"Cid {tag}", RoomID = room.RoomID, LastUpdate = DateTime.Now });
        LogGroup[] Nodes(int type, int id) => Db(db => db.Set<LogGroup>().Where(x => x.RefType == type && x.RefID == id).ToArray());
        // Departments at the top; Ann under her room, Bob under his department, Cid (not marked) without a node; one node each, also after a second run.
        for (int run = 0; run < 2; run++)
        {
            GenerateTree(Open(405, [.. Places, 249]));
            Assert.Equal((null, null, Nodes(4, room.RoomID).Single().LogGroupID, Nodes(5, audit.DepartmentID).Single().LogGroupID, $"Ann {tag}, Lee", 0),
                (Nodes(5, sales.DepartmentID).Single().ParentLogGroupID, Nodes(5, audit.DepartmentID).Single().ParentLogGroupID, Nodes(6, ann.EmployeeID).Single().ParentLogGroupID,
                Nodes(6, bob.EmployeeID).Single().ParentLogGroupID, Nodes(6, ann.EmployeeID).Single().GroupName, Nodes(6, cid.EmployeeID).Length));
        }

        // "Open in tree" in the lists opens the tree at the node, with the master data in the detail.
        foreach (var (list, row, address) in new[] { (405, $"Sales {tag}", $"/5/{sales.DepartmentID}"), (406, $"Ann {tag}", $"/6/{ann.EmployeeID}"),
            (401, $"Yard {tag}", $"/9/{yard.LocationID}"), (402, $"Hall {tag}", $"/7/{hall.BuildingID}"), (403, $"L0 {tag}", $"/16/{floor.FloorID}"), (404, $"Box {tag}", $"/4/{room.RoomID}") })
        {
            var cut = Open(list, Places);
            Row(cut, row);
            Button(cut, ADMasterDataRESX.CaptionBranchToGroup);
            cut.WaitForAssertion(() => Assert.Equal(address, JSInterop.Invocations["open"].Last().Arguments[0]), Wait);
        }
        var view = Tree($"/5/{sales.DepartmentID}", Nodes(5, sales.DepartmentID), $"Sales {tag}");
        view.WaitForAssertion(() => Assert.Contains($"Sales {tag}", view.FindAll(".rootDetail input").Select(x => x.GetAttribute("value"))), Wait);
        var branch = new[] { Nodes(9, yard.LocationID), Nodes(7, hall.BuildingID), Nodes(16, floor.FloorID), Nodes(4, room.RoomID), Nodes(6, ann.EmployeeID) }.Select(x => x.Single()).ToArray();
        var tree = Tree($"/6/{ann.EmployeeID}", branch, branch.Select(x => x.GroupName).ToArray());
        tree.WaitForAssertion(() => Assert.Contains($"Ann {tag}", tree.FindAll(".rootDetail input").Select(x => x.GetAttribute("value"))), Wait);
    }

    [Fact]
    public void ARenamedDepartmentRenamesItsNodeAndATakenNameLeavesIt()
    {
        var sales = Add(new Department { DepartmentName = $"Sales {tag}", LastUpdate = DateTime.Now });
        Add(new Department { DepartmentName = $"Audit {tag}", LastUpdate = DateTime.Now });
        var node = Add(new LogGroup { RefType = 5, RefID = sales.DepartmentID, GroupName = sales.DepartmentName, LastUpdate = DateTime.Now });
        var cut = Open(405, [.. Places, 50, 122]);
        Rename(cut, $"Sales {tag}", $"Sales EU {tag}");
        Saved(cut, $"Sales EU {tag}");
        Rename(cut, $"Sales EU {tag}", $"Audit {tag}");
        cut.WaitForAssertion(() => Assert.Contains(ADMasterDataRESX.DuplicateDepartment, cut.Find(".drarira-modal").TextContent), Wait);
        Tree($"/{node.LogGroupID}", [node], $"Sales EU {tag}");
    }

    /// <summary>The row opened with Edit, the options picked in its selection lists (0 the first), Save.</summary>
    private static void Move(IRenderedComponent<App> cut, string row, params string[] options)
    {
        Edit(cut, row);
        for (int n = 0; n < options.Length; n++)
            if (options[n] != null) Pick(cut, n, options[n]);
        Button(cut, "Save");
    }

    /// <summary>The list's row holds the texts.</summary>
    private static void Listed(IRenderedComponent<App> cut, string row, params string[] texts) => cut.WaitForAssertion(() =>
    {
        Assert.Empty(cut.FindAll(".drarira-modal"));
        Assert.All(texts, text => Assert.Contains(text, cut.FindAll(".dxbl-grid tr").Last(r => r.TextContent.Contains(row)).TextContent));
    }, Wait);

    [Fact]
    public void AMovedBuildingOrFloorCarriesTheFloorsRoomsAndEmployeesInItAlong()
    {
        var (_, floor, room, nodes) = Branch();
        var cut = Open(402, Places);
        Move(cut, $"Mill {tag}", $"New town {tag}");
        Listed(cut, $"Mill {tag}", $"New town {tag}");
        cut = Open(403, Places);
        Listed(cut, $"F1 {tag}", $"New town {tag}", $"Mill {tag}");
        cut = Open(404, Places);
        Listed(cut, $"R1 {tag}", $"New town {tag}", $"Mill {tag}");
        cut = Open(406, Places);
        Listed(cut, $"Doe {tag}", $"New town {tag}", $"Mill {tag}", $"R1 {tag}");

        // The floor's building box offers the buildings of its (new) location.
        cut = Open(403, Places);
        Move(cut, $"F1 {tag}", null, $"Barn {tag}");
        Listed(cut, $"F1 {tag}", $"Barn {tag}");
        cut = Open(404, Places);
        Listed(cut, $"R1 {tag}", $"New town {tag}", $"Barn {tag}");
        cut = Open(406, Places);
        Listed(cut, $"Doe {tag}", $"New town {tag}", $"Barn {tag}", $"R1 {tag}");
        // His node stays under his room's.
        Assert.Equal(nodes[3].LogGroupID, Db(db => db.Set<LogGroup>().Find(nodes[4].LogGroupID).ParentLogGroupID));
        var barn = Db(db => db.Set<Building>().Single(x => x.BuildingName == $"Barn {tag}"));
        Assert.Equal((barn.LocationID, barn.LocationID, (int?)barn.BuildingID), Db(db => (db.Set<Floor>().Find(floor.FloorID).LocationID, db.Set<Room>().Find(room.RoomID).LocationID, db.Set<Room>().Find(room.RoomID).BuildingID)));
    }
}
