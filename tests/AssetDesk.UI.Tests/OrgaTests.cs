extern alias api;

using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Security.Claims;
using System.Text.Json.Nodes;
using AssetManagerUI;
using Bunit;
using Bunit.TestDoubles;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Setting;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.Controls.Controls;
using DRARIRA.AssetDesk.Orga.Detail;
using DRARIRA.Controls.Controls.Common;
using DRARIRA.Controls.Classes;
using DRARIRA.License;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;

namespace AssetDesk.UI.Tests;

/// <summary>
/// Object groups and types, chattel types, user roles and users (019), opened at the menu's addresses against the real API.
/// </summary>
public class OrgaTests : UiTestContext
{
    public OrgaTests(UiApi api) : base(api)
    {
    }

    /// <summary>The organisation page at /organisation/{id}, signed in as a stored user whose role holds the rights.</summary>
    private IRenderedComponent<App> Open(int id, params int[] rights)
    {
        JSInterop.Setup<string>("localStorage.getItem", "accessToken").SetResult($"\"{api.TokenForStoredUser(rights)}\"");
        Services.GetRequiredService<BunitNavigationManager>().NavigateTo($"/organisation/{id}");
        var cut = Render<App>();
        cut.WaitForAssertion(() => cut.Find(".drarira-toolbar"), TimeSpan.FromSeconds(20));
        return cut;
    }

    private static void Button(IRenderedComponent<App> cut, string text)
    {
        // Found and clicked in one step: the form may re-render between the two.
        cut.WaitForAssertion(() => cut.FindAll("button").Last(b => b.TextContent.Trim() == text).Click(), TimeSpan.FromSeconds(10));
    }

    /// <summary>The list after searching it for the text (it shows ten rows a page; other tests add rows).</summary>
    private static string Listed(IRenderedComponent<App> cut, string text)
    {
        Assert.Empty(cut.FindAll(".drarira-modal")); // the list is read once its form has closed
        // Typed once: typed at each check, each render checks again and types again, and the renders never stop.
        if (!cut.Find(".dxbl-grid").TextContent.Contains(text) && cut.Find(".dxbl-grid-search-box").GetAttribute("value") != text)
            cut.Find(".dxbl-grid-search-box").Input(text);
        return cut.Find(".dxbl-grid").TextContent;
    }

    /// <summary>Selects the list's row that shows the text.</summary>
    private static void Row(IRenderedComponent<App> cut, string text)
    {
        cut.WaitForAssertion(() => Assert.Contains(text, Listed(cut, text)), TimeSpan.FromSeconds(10));
        // Found and clicked in one step: the list may re-render between the two.
        cut.InvokeAsync(() => cut.FindAll("tr").Last(r => r.TextContent.Contains(text)).QuerySelector("td").Click()).Wait();
    }

    /// <summary>Picks the item of the selection list.</summary>
    private static void Pick(IRenderedComponent<App> cut, string select, string item)
    {
        string value = null;
        cut.WaitForAssertion(() => value = cut.Find(select).QuerySelectorAll("option").First(o => o.TextContent == item).GetAttribute("value"), TimeSpan.FromSeconds(10));
        cut.Find(select).Change(value);
    }

    /// <summary>New, the name in the field, Save; waits until the form closes or tells why it stays.</summary>
    private static void Create(IRenderedComponent<App> cut, string field, string name, Action fill = null)
    {
        Button(cut, "New");
        cut.WaitForElement(field, TimeSpan.FromSeconds(10)).Change(name);
        fill?.Invoke();
        Button(cut, "Save");
        cut.WaitForAssertion(() => Assert.True(cut.FindAll(".drarira-modal").Count == 0 || cut.FindAll(".drarira-modal .text-red-500").Count > 0), TimeSpan.FromSeconds(10));
    }

    [Fact]
    public void ObjectGroupsAreListedReadOnly()
    {
        Add(new DeviceGroup { DeviceGroupName = "Printers", Description = "all printers" });
        Add(new DeviceGroup { DeviceGroupName = "Phones" });
        var cut = Open(601);
        cut.WaitForAssertion(() => Assert.Contains("all printers", cut.Markup), TimeSpan.FromSeconds(10));
        Assert.Contains("Phones", cut.Markup);
        Assert.DoesNotContain(cut.FindAll(".drarira-toolbar button"), b => b.TextContent is "New" or "Delete");
    }

    [Fact]
    public void ObjectTypesAreCreatedEditedAndDeleted()
    {
        Add(new DeviceGroup { DeviceGroupName = "Servers" });
        var cut = Open(602, 36, 37, 115);

        foreach (var name in new[] { "Rack server", "Blade server" })
            Create(cut, "#devicetype-name", name, () => Pick(cut, "#devicetype-assetgroupname", "Servers"));
        cut.WaitForAssertion(() => Assert.Contains("Blade server", Listed(cut, "Blade server")), TimeSpan.FromSeconds(10));

        Row(cut, "Rack server");
        Button(cut, "Edit");
        cut.WaitForAssertion(() => Assert.Equal("Rack server", cut.Find("#devicetype-name").GetAttribute("value")), TimeSpan.FromSeconds(10));
        cut.Find("#devicetype-name").Change("Blade server");
        Button(cut, "Save");
        // A duplicate name is refused (638) and told under the fields; the form stays open.
        cut.WaitForAssertion(() => Assert.Contains(DRARIRA.AssetDesk.Orga.Resources.ADOrgaRESX.DuplicateDeviceType, cut.Find(".drarira-modal").TextContent), TimeSpan.FromSeconds(10));
        cut.Find("#devicetype-name").Change("Tower server");
        Button(cut, "Save");
        cut.WaitForAssertion(() => Assert.Contains("Tower server", Listed(cut, "Tower server")), TimeSpan.FromSeconds(10));

        Row(cut, "Tower server");
        Button(cut, "Delete");
        WaitForStored(() => Assert.False(Db(c => c.Set<DeviceType>().Any(x => x.TypeName == "Tower server"))), TimeSpan.FromSeconds(10));
        Assert.Contains("Blade server", Listed(cut, "Blade server"));
    }

    [Fact]
    public void ChattelTypesAreCreatedAndDeleted()
    {
        ChattelGroup();
        var cut = Open(603, 36, 37, 115);
        foreach (var name in new[] { "Chair", "Desk", "Chair" })
            Create(cut, "#devicetype-name", name);
        // The second chair is refused as a duplicate (638), told in the open form.
        cut.WaitForAssertion(() => Assert.Contains(DRARIRA.AssetDesk.Orga.Resources.ADOrgaRESX.DuplicateChattelType, cut.Find(".drarira-modal").TextContent), TimeSpan.FromSeconds(10));
        cut.Find("#devicetype-name").Change("Stool");
        Button(cut, "Save");
        cut.WaitForAssertion(() => Assert.Empty(cut.FindAll(".drarira-modal")), TimeSpan.FromSeconds(10));
        cut.WaitForAssertion(() => Assert.Contains("Stool", Listed(cut, "Stool")), TimeSpan.FromSeconds(10));

        Row(cut, "Chair");
        Button(cut, "Delete");
        WaitForStored(() => Assert.False(Db(c => c.Set<DeviceType>().Any(x => x.TypeName == "Chair"))), TimeSpan.FromSeconds(10));
    }

    /// <summary>The object group of the chattels, numbered 10 as the code has it.</summary>
    private void ChattelGroup()
    {
        if (Db(c => c.Set<DeviceGroup>().Find(10)) == null)
            Add(new DeviceGroup { DeviceGroupID = 10, DeviceGroupName = "Chattels" });
    }

    /// <summary>Ticks the row's box in the open form's tab (the rows of its tree list).</summary>
    private static void Tick(IRenderedComponent<App> cut, string text) =>
        cut.WaitForAssertion(() => cut.FindAll(".drarira-modal tr").Last(r => r.TextContent.Contains(text)).QuerySelector("input[type=checkbox]").Change(true), TimeSpan.FromSeconds(10));

    [Fact]
    public void UserRolesAreCreatedWithMembersRightsCompanyCodesAndGroupsAndDeleted()
    {
        var member = Add(new UserAdmin { UserName = "rmember", UserFullName = "Member, Rita", LastUpdate = DateTime.Now });
        var code = Add(new CompanyCode { CompanyCodeCode = "CC-R1", CompanyCodeName = "Berlin office" });
        var group = Add(new LogGroup { GroupName = "Berlin site", RefType = 9 });
        var cut = Open(604, 13);

        Button(cut, "New");
        cut.WaitForElement("#user-name", TimeSpan.FromSeconds(10)).Change("Helpdesk");
        Button(cut, "Add");
        cut.WaitForElement(".dxbl-popup input[type=text]", TimeSpan.FromSeconds(10)).Input("rmember");
        cut.FindAll(".dxbl-popup button").Last(b => b.TextContent.Trim() == "Search").Click();
        cut.WaitForAssertion(() => cut.FindAll(".dxbl-popup tr").Last(r => r.TextContent.Contains("Member, Rita")).QuerySelector("td").Click(), TimeSpan.FromSeconds(10));
        Button(cut, "Apply");
        cut.WaitForAssertion(() => Assert.Contains("Member, Rita", cut.Find(".drarira-modal .card-body").TextContent), TimeSpan.FromSeconds(10));
        cut.FindAll(".drarira-modal tr").Last(r => r.TextContent.Contains("Rights")).QuerySelector("span").Click(); // opens the rights category
        Tick(cut, "right 13");
        Tick(cut, "CC-R1"); // its box goes unchecked, indeterminate, checked
        Tick(cut, "CC-R1");
        Tick(cut, "Berlin site");
        Button(cut, "Save");
        cut.WaitForAssertion(() => Assert.Contains("Helpdesk", Listed(cut, "Helpdesk")), TimeSpan.FromSeconds(10));

        var role = Db(c => c.Set<UserRole>().Single(x => x.UserRoleName == "Helpdesk"));
        Assert.NotNull(Db(c => c.Set<UserAdminToUserRole>().SingleOrDefault(x => x.UserRoleID == role.UserRoleID && x.UserAdminID == member.UserAdminID)));
        Assert.NotNull(Db(c => c.Set<RightsToUserRole>().SingleOrDefault(x => x.UserRoleID == role.UserRoleID && x.RightAssetDeskID == 13)));
        Assert.NotNull(Db(c => c.Set<UserRoleToCompanyCode>().SingleOrDefault(x => x.UserRoleID == role.UserRoleID && x.CompanyCodeID == code.CompanyCodeID)));
        Assert.NotNull(Db(c => c.Set<UserRoleToLogGroup>().SingleOrDefault(x => x.UserRoleID == role.UserRoleID && x.LogGroupID == group.LogGroupID)));
        Assert.Contains("CC-R1", Listed(cut, "CC-R1"));

        Button(cut, "New");
        cut.WaitForElement("#user-name", TimeSpan.FromSeconds(10)).Change("Service desk");
        Button(cut, "Save");
        cut.WaitForAssertion(() => Assert.Contains("Service desk", Listed(cut, "Service desk")), TimeSpan.FromSeconds(10));
        // A name that another role has is refused (641): the form stays open with the message; a free name is stored.
        Row(cut, "Service desk");
        Button(cut, "Edit");
        cut.WaitForAssertion(() => Assert.Equal("Service desk", cut.Find("#user-name").GetAttribute("value")), TimeSpan.FromSeconds(10));
        cut.Find("#user-name").Change("Helpdesk");
        Button(cut, "Save");
        cut.WaitForAssertion(() => Assert.Contains("This user role already exists.", cut.Find(".drarira-modal .text-red-500").TextContent), TimeSpan.FromSeconds(10));
        Assert.Equal(1, Db(c => c.Set<UserRole>().Count(x => x.UserRoleName == "Helpdesk")));
        cut.Find("#user-name").Change("Service centre");
        Button(cut, "Save");
        cut.WaitForAssertion(() => Assert.Contains("Service centre", Listed(cut, "Service centre")), TimeSpan.FromSeconds(10));

        Row(cut, "Service centre");
        Button(cut, "Delete");
        WaitForStored(() => Assert.Null(Db(c => c.Set<UserRole>().SingleOrDefault(x => x.UserRoleName == "Service centre"))), TimeSpan.FromSeconds(10));
    }

    /// <summary>Chooses the option in the combo box of the row that shows the text.</summary>
    private static void Choose(IRenderedComponent<IComponent> cut, string row, string option)
    {
        AngleSharp.Dom.IElement cell = null;
        cut.WaitForAssertion(() => cell = cut.FindAll("tr").Last(r => r.QuerySelector("td")?.TextContent.Contains(row) == true), TimeSpan.FromSeconds(10));
        if (cell.QuerySelector("select") is { } select)
        {
            select.Change(select.QuerySelectorAll("option").First(o => o.TextContent == option).GetAttribute("value"));
            return;
        }
        cut.WaitForAssertion(() =>
        {
            if (cut.FindAll(".dxbl-dropdown").Count == 0)
                cut.FindAll("tr").Last(r => r.QuerySelector("td")?.TextContent.Contains(row) == true).QuerySelector(".dxbl-combobox input").Click();
            cut.FindAll(".dxbl-dropdown tr").First(r => r.TextContent.Trim() == option).MouseDown();
        }, TimeSpan.FromSeconds(10));
    }

    /// <summary>The API's answer at the address for the stored user (as a token of the login would carry it).</summary>
    private JsonNode Get(UserAdmin user, string address)
    {
        var token = api::DRARIRA.AssetDesk.API.WebAPI.Services.TokenManagerService.CreateToken(api.Services.GetRequiredService<IOptions<SiteSetting>>().Value.TokenSetting,
            [new Claim("UserAdminID", user.UserAdminID.ToString()), new Claim("UserName", user.UserName), new Claim("UserFullName", user.UserFullName), new Claim("UserRoleID", "")]);
        using var client = new HttpClient { BaseAddress = new Uri(api.ApiUrl) };
        client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
        return client.GetFromJsonAsync<JsonNode>(address).Result;
    }

    [Fact]
    public void RoleRightsOnObjectGroupsContractsAndFieldsAreStoredAndEnforced()
    {
        ChattelGroup();
        var member = Add(new UserAdmin { UserName = "fstaff", UserFullName = "Field Staff", LastUpdate = DateTime.Now });
        var role = Add(new UserRole { UserRoleName = "Field staff", LastUpdate = DateTime.Now });
        var other = Add(new UserRole { UserRoleName = "Auditors", LastUpdate = DateTime.Now });
        Add(new UserAdminToUserRole { UserAdminID = member.UserAdminID, UserRoleID = role.UserRoleID });
        var leasing = Add(new ContractGroup { ShortName = "Leasing", LastUpdate = DateTime.Now });
        var secret = Add(new ContractGroup { ShortName = "Secret deals", LastUpdate = DateTime.Now });
        var bench = Add(new DeviceType { TypeName = "Workbench", DeviceGroupID = 10, LastUpdate = DateTime.Now });
        Add(new Contract { ContractGroupID = leasing.ContractGroupID, Description = "Copier lease", InventoryNo = "L-1", LastUpdate = DateTime.Now });
        Add(new UserDefInfosSetting { UserDefInfosTableType = 13, ColumnName = "ShoeSize", Caption = "Shoe size" });
        Add(new UserDefInfosSetting { UserDefInfosTableType = 13, ColumnName = "Salary", Caption = "Salary" });
        // Another role's right on a contract group stays when this role's rights are stored.
        Add(new UserRoleToAbstract { UserRoleID = other.UserRoleID, AbstractRefType = 2, AbstractRefID = leasing.ContractGroupID, AbstractRight = 2 });
        // This role's own right on a group, set to the default and then to Hide before saving: Hide is stored.
        Add(new UserRoleToAbstract { UserRoleID = role.UserRoleID, AbstractRefType = 2, AbstractRefID = secret.ContractGroupID, AbstractRight = 2 });

        JSInterop.Setup<string>("localStorage.getItem", "accessToken").SetResult($"\"{api.TokenForStoredUser(13)}\"");
        var licence = new LicenseDataManagerAssetDesk { ModuleData = [new LicenseModuleData { Module = TypeOfLicenseModuleAssetDesk.Contracts, IsActive = true }] };
        IRenderedComponent<IComponent> cut = Render<DetailUserRole>(p => p
            .Add(x => x.DetailDataInfo, new FormDetailBaseData { PKName = "UserRoleID", PKID = role.UserRoleID })
            .AddCascadingValue(new List<int> { 13 })
            .AddCascadingValue(licence));
        Choose(cut, "Chattels", "Read");
        cut.FindAll("tr").Last(r => r.QuerySelector("td")?.TextContent.Contains("Chattels") == true).QuerySelector("span").Click(); // opens the group
        Choose(cut, "Workbench", "Hide"); // a type's right is stored with its group's
        Choose(cut, "Secret deals", "Write");
        Choose(cut, "Secret deals", "Hide");
        cut.FindAll("tr").Last(r => r.QuerySelector("td")?.TextContent.Contains("Leasing") == true).QuerySelector("span").Click(); // opens the group
        Choose(cut, "Copier lease", "Read");
        Choose(cut, "Salary", "Hide");
        Choose(cut, "Shoe size", "Read");
        cut.WaitForAssertion(() => Assert.Equal("Field staff", cut.Find("#user-name").GetAttribute("value")), TimeSpan.FromSeconds(10)); // the role's form has loaded
        cut.InvokeAsync(((DetailUserRole)cut.Instance).Store).Wait(); // the edit form's Save

        Assert.Equal(2, Db(c => c.Set<UserRoleToDeviceGroup>().Single(x => x.UserRoleID == role.UserRoleID && x.DeviceGroupID == 10).ObjectRight));
        Assert.Equal(0, Db(c => c.Set<UserRoleToDeviceType>().Single(x => x.UserRoleID == role.UserRoleID && x.DeviceTypeID == bench.DeviceTypeID).ObjectRight));
        Assert.Equal(2, Db(c => c.Set<UserRoleToAbstract>().Single(x => x.UserRoleID == other.UserRoleID).AbstractRight));
        var groups = Get(member, "ContractGroup/GetSelectList")["data"].AsArray().Select(x => x["ShortName"]?.ToString() ?? x["shortName"]?.ToString()).ToList();
        Assert.Contains("Leasing", groups);
        Assert.DoesNotContain("Secret deals", groups);
        var fields = Get(member, "Employee/GetFullInfoList")["data"]["userDefInfosSettings"].AsArray().Where(x => x["columnName"].ToString() is "ShoeSize" or "Salary").ToList();
        Assert.Equal(["ShoeSize"], fields.Select(x => x["columnName"].ToString()));
        Assert.Equal(2, (int)fields[0]["abstractRight"]);
    }

    [Fact]
    public void ARolesUnsavedContractRightsAreAskedAboutOnCancel()
    {
        var role = Add(new UserRole { UserRoleName = "Lessees", LastUpdate = DateTime.Now });
        Add(new ContractGroup { ShortName = "Rentals", LastUpdate = DateTime.Now });
        JSInterop.Setup<string>("localStorage.getItem", "accessToken").SetResult($"\"{api.TokenForStoredUser(13)}\"");
        var licence = new LicenseDataManagerAssetDesk { ModuleData = [new LicenseModuleData { Module = TypeOfLicenseModuleAssetDesk.Contracts, IsActive = true }] };
        IRenderedComponent<IComponent> cut = Render<DetailUserRole>(p => p
            .Add(x => x.DetailDataInfo, new FormDetailBaseData { PKName = "UserRoleID", PKID = role.UserRoleID })
            .AddCascadingValue(new List<int> { 13 })
            .AddCascadingValue(licence)
            .AddCascadingValue(new DRARIRAEditFormWarningDataChanged()));
        cut.WaitForAssertion(() => Assert.Equal("Lessees", cut.Find("#user-name").GetAttribute("value")), TimeSpan.FromSeconds(10));
        Choose(cut, "Rentals", "Hide");
        // The warning, not rendered here, has no popup to ask with: the changed tab keeps the form open.
        Assert.Equal(TypeOfCancelResult.GoBack, cut.InvokeAsync(((DetailUserRole)cut.Instance).Cancel).Result);
    }

    [Fact]
    public void ARoleWhoseOtherTabFailsToSaveIsNotReportedSaved()
    {
        var role = Add(new UserRole { UserRoleName = "Kiosk staff", LastUpdate = DateTime.Now });
        ChattelGroup();
        var turnstile = Add(new DeviceType { TypeName = "Turnstile", DeviceGroupID = 10, LastUpdate = DateTime.Now });
        JSInterop.Setup<string>("localStorage.getItem", "accessToken").SetResult($"\"{api.TokenForStoredUser(13)}\"");
        var box = Render<DRARIRAPopupMessageBox>();
        IRenderedComponent<IComponent> cut = Render<DetailUserRole>(p => p
            .Add(x => x.DetailDataInfo, new FormDetailBaseData { PKName = "UserRoleID", PKID = role.UserRoleID })
            .AddCascadingValue(new List<int> { 13 })
            .AddCascadingValue(box.Instance));
        cut.WaitForAssertion(() => Assert.Equal("Kiosk staff", cut.Find("#user-name").GetAttribute("value")), TimeSpan.FromSeconds(10));
        cut.Find("#user-name").Change("Kiosk team");
        cut.WaitForAssertion(() => cut.FindAll("tr").Last(r => r.QuerySelector("td")?.TextContent.Contains("Chattels") == true).QuerySelector("span").Click(), TimeSpan.FromSeconds(10)); // opens the group
        Choose(cut, "Turnstile", "Hide");
        Db(c => { c.Remove(c.Set<DeviceType>().Find(turnstile.DeviceTypeID)); return c.SaveChanges(); }); // removed meanwhile: the object types' save fails

        var store = cut.InvokeAsync(((DetailUserRole)cut.Instance).Store);
        box.WaitForAssertion(() => box.Find(".drarira-messagebox button").Click(), TimeSpan.FromSeconds(10));
        Assert.Equal(TypeOfStoreResult.Error, store.Result);
        Assert.Equal("Kiosk team", Db(c => c.Set<UserRole>().Find(role.UserRoleID).UserRoleName)); // the name's tab saved
    }

    /// <summary>Ticks the role in the open form's role box.</summary>
    private static void Role(IRenderedComponent<App> cut, string role) =>
        cut.WaitForAssertion(() => cut.FindAll(".drarira-modal .drarira-tag").First(t => t.TextContent.Contains(role)).QuerySelector("input").Change(true), TimeSpan.FromSeconds(10));

    [Fact]
    public void UsersAreCreatedWithRolesEmployeeAndPasswordAndDeleted()
    {
        Directory();
        Add(new UserRole { UserRoleName = "Editors", LastUpdate = DateTime.Now });
        var employee = Add(new Employee { Name = "Doe", Prename = "John", LastUpdate = DateTime.Now });
        var cut = Open(605, 13, 148); // 148: rows without a company code, such as the employee

        Button(cut, "New");
        cut.WaitForElement("#user-name", TimeSpan.FromSeconds(10)).Change("jdoe");
        cut.Find("#user-completename").Change("Doe, John");
        Pick(cut, ".drarira-modal select.drarira-combobox", "Doe, John");
        Button(cut, "Change password");
        cut.WaitForElement("#new-psw", TimeSpan.FromSeconds(10)).Change("S3cret!pw");
        cut.Find("#new-psw2").Change("S3cret!pw");
        cut.Find("#PasswordEditForm").Submit();
        Role(cut, "Editors");
        Button(cut, "Save");
        cut.WaitForAssertion(() => Assert.Contains("jdoe", Listed(cut, "jdoe")), TimeSpan.FromSeconds(10));
        var user = Db(c => c.Set<UserAdmin>().Single(x => x.UserName == "jdoe"));
        Assert.Equal(employee.EmployeeID, user.EmployeeID);
        Assert.Equal("S3cret!pw", DRARIRA.CommonFunct.Classes.PasswordEncodingHelper.PasswordDecode(user.UserPassword));
        Assert.Equal("Editors", Db(c => c.Set<UserAdminToUserRole>().Where(x => x.UserAdminID == user.UserAdminID).Select(x => x.UserRole.UserRoleName).Single()));

        // Linked to his directory account.
        Row(cut, "jdoe");
        Button(cut, "Edit");
        cut.WaitForAssertion(() => Assert.Equal("jdoe", cut.Find("#user-name").GetAttribute("value")), TimeSpan.FromSeconds(10));
        Button(cut, "Search");
        cut.WaitForElement(".dxbl-popup input[type=text]", TimeSpan.FromSeconds(10)).Input("doe");
        cut.FindAll(".dxbl-popup button").Last(b => b.TextContent.Trim() == "Search").Click();
        cut.WaitForAssertion(() => Assert.Contains("John", cut.Find(".dxbl-popup tbody").TextContent), TimeSpan.FromSeconds(10));
        cut.WaitForAssertion(() => cut.FindAll(".dxbl-popup tr").Last(r => r.TextContent.Contains("John")).QuerySelector("td").Click(), TimeSpan.FromSeconds(10));
        Button(cut, "Apply");
        cut.WaitForAssertion(() => Assert.Equal("jdoe", cut.Find("#user-ADUsername").GetAttribute("value")), TimeSpan.FromSeconds(10));
        Button(cut, "Save");
        WaitForStored(() => Assert.Equal(new Guid(Convert.FromHexString("0f1e2d3c4b5a69788796a5b4c3d2e1f0")).ToString(),
            Db(c => c.Set<UserAdmin>().Single(x => x.UserName == "jdoe").ADguid)), TimeSpan.FromSeconds(10));
        cut.WaitForAssertion(() => Assert.Empty(cut.FindAll(".drarira-modal")), TimeSpan.FromSeconds(10));

        // The same name again is refused (640) and told in the open form.
        Button(cut, "New");
        cut.WaitForElement("#user-name", TimeSpan.FromSeconds(10)).Change("jdoe");
        Role(cut, "Editors");
        Button(cut, "Save");
        cut.WaitForAssertion(() => Assert.Contains(DRARIRA.AssetDesk.Orga.Resources.ADOrgaRESX.DuplicateUser, cut.Find(".drarira-modal").TextContent), TimeSpan.FromSeconds(10));
        cut.Find("#user-name").Change("bjones");
        Button(cut, "Save");
        cut.WaitForAssertion(() => Assert.Contains("bjones", Listed(cut, "bjones")), TimeSpan.FromSeconds(10));

        Row(cut, "bjones");
        Button(cut, "Delete");
        WaitForStored(() => Assert.Null(Db(c => c.Set<UserAdmin>().SingleOrDefault(x => x.UserName == "bjones"))), TimeSpan.FromSeconds(10));
    }

    [Fact]
    public void ANewUserWithoutARoleIsRefusedWithARoleStored()
    {
        Add(new UserRole { UserRoleName = "Clerks", LastUpdate = DateTime.Now });
        var cut = Open(605, 13, 148);
        Button(cut, "New");
        cut.WaitForElement("#user-name", TimeSpan.FromSeconds(10)).Change("nrole");
        Button(cut, "Save");
        cut.WaitForAssertion(() => Assert.Contains(DRARIRA.AssetDesk.Orga.Resources.ADOrgaRESX.UserRoles_ErrorMsg, cut.Find(".drarira-modal").TextContent), TimeSpan.FromSeconds(10));
        Assert.False(Db(c => c.Set<UserAdmin>().Any(x => x.UserName == "nrole")));
        Role(cut, "Clerks");
        Button(cut, "Save");
        cut.WaitForAssertion(() => Assert.Contains("nrole", Listed(cut, "nrole")), TimeSpan.FromSeconds(10));
        Assert.Equal("Clerks", Db(c => c.Set<UserAdminToUserRole>().Where(x => x.UserAdmin.UserName == "nrole").Select(x => x.UserRole.UserRoleName).Single()));
    }

    [Fact]
    public void EmployeeFieldsAtWriteReadAndHideAreWritableReadOnlyAndHiddenInAMembersEmployeeForm()
    {
        int n = 0;
        foreach (var name in new[] { "Badge no", "Pay grade", "Bonus pct" })
            Add(new UserDefInfosSetting { UserDefInfosTableType = 13, ColumnName = name.Replace(" ", ""), Caption = name, SortNo = ++n });
        Add(new Employee { Name = "Poe", Prename = "Ed", LastUpdate = DateTime.Now });
        var cut = Open(406, 13, 20, 23, 34, 148, 179, 196); // the member: the token's user, in a role of its own

        IRenderedComponent<IComponent> role = Render<DetailUserRole>(p => p
            .Add(x => x.DetailDataInfo, new FormDetailBaseData { PKName = "UserRoleID", PKID = Db(c => c.Set<UserRole>().Max(x => x.UserRoleID)) })
            .AddCascadingValue(new List<int> { 13 }));
        Choose(role, "Badge no", "Write");
        Choose(role, "Pay grade", "Read");
        Choose(role, "Bonus pct", "Hide");
        role.WaitForAssertion(() => Assert.StartsWith("role ", role.Find("#user-name").GetAttribute("value")), TimeSpan.FromSeconds(10)); // the role's form has loaded
        role.InvokeAsync(((DetailUserRole)role.Instance).Store).Wait(); // the edit form's Save

        Row(cut, "Poe");
        Button(cut, "Edit");
        cut.WaitForAssertion(() => cut.FindAll(".drarira-modal .dxbl-tabs-item").Single(t => t.TextContent.Contains(DRARIRA.AssetDesk.MasterData.Resources.ADMasterDataRESX.TabUserDefined)).Click(), TimeSpan.FromSeconds(10));
        // Each field's box follows its caption; a hidden field has none.
        bool? ReadOnly(string field) => cut.FindAll(".drarira-modal .dxbl-tabs-page label").SingleOrDefault(l => l.TextContent == field + ":")?.ParentElement.NextElementSibling.HasAttribute("readonly");
        Assert.Equal((false, true, null), (ReadOnly("Badge no"), ReadOnly("Pay grade"), ReadOnly("Bonus pct")));
    }

    /// <summary>The local directory (tests/ldap/start-ldap.sh) as the stored domain.</summary>
    private void Directory()
    {
        var start = System.Diagnostics.Process.Start("bash", Path.Combine(AppContext.BaseDirectory, "../../../../ldap/start-ldap.sh"));
        start.WaitForExit();
        Assert.Equal(0, start.ExitCode);
        if (Db(c => c.Set<ADLoaderSettingsDomain>().Any(x => x.ADDomain == "assetdesk.local")))
            return;
        Add(new ADLoaderSettingsDomain { ADDomain = "assetdesk.local", ADServer = "127.0.0.1", ADUserName = "cn=admin,dc=assetdesk,dc=local",
            ADPassword = DRARIRA.CommonFunct.Classes.PasswordEncodingHelper.PasswordEncode("secret"), IsImpersonation = false, LastUpdate = DateTime.Now });
        DRARIRA.ActiveDirectory.DomainConfigManager.ResetStaticDic(); // as storing the domain through the API does
    }

    [Fact]
    public void DirectoryUsersAreImportedWithTheirRole()
    {
        Directory();
        var role = Add(new UserRole { UserRoleName = "Directory staff", LastUpdate = DateTime.Now });
        var code = Add(new CompanyCode { CompanyCodeCode = "CC-D1", CompanyCodeName = "Directory office" });
        Add(new UserRoleToCompanyCode { UserRoleID = role.UserRoleID, CompanyCodeID = code.CompanyCodeID });
        var cut = Open(605, 13);

        Button(cut, DRARIRA.AssetDesk.Orga.Resources.ADOrgaRESX.CaptionFromActiveDirectory);
        cut.WaitForElement(".dxbl-popup input[type=text]", TimeSpan.FromSeconds(10)).Input("m");
        Button(cut, "Search");
        foreach (var name in new[] { "Smith", "Miller" })
        {
            cut.WaitForAssertion(() => cut.FindAll(".dxbl-popup tr").Last(r => r.TextContent.Contains(name)).QuerySelector("td").Click(), TimeSpan.FromSeconds(10));
            cut.WaitForElement(".dxbl-popup tr.dxbl-grid-selected-row input[type=checkbox]:not([disabled])", TimeSpan.FromSeconds(10)).Change(true); // the row in edit
        }
        cut.FindAll(".dxbl-popup .drarira-tag").First(t => t.TextContent.Contains("Directory staff")).QuerySelector("input").Change(true);
        Button(cut, "Apply");
        // No licence can be had: its info is refused, told, and the import goes on without a user count.
        cut.WaitForAssertion(() => Assert.Contains("AssetDeskLicense/GetInfo", cut.Find(".drarira-messagebox").TextContent), TimeSpan.FromSeconds(10));
        cut.Find(".drarira-messagebox button").Click();
        WaitForStored(() => Assert.NotNull(Db(c => c.Set<UserAdmin>().SingleOrDefault(x => x.UserName == "bmiller"))), TimeSpan.FromSeconds(10));
        // The import stores user after user, each one's role after it: the call may still be running.
        WaitForStored(() =>
        {
            var imported = Db(c => c.Set<UserAdmin>().Where(x => x.UserName == "asmith" || x.UserName == "bmiller").ToList());
            Assert.Equal(["Miller, Bob", "Smith, Anna"], imported.Select(x => x.UserFullName).Order());
            Assert.Contains(imported, x => x.ADguid == new Guid(Convert.FromHexString("11223344556677889900aabbccddeeff")).ToString());
            Assert.All(imported, x => Assert.True(Db(c => c.Set<UserAdminToUserRole>().Any(r => r.UserAdminID == x.UserAdminID && r.UserRoleID == role.UserRoleID))));
        }, TimeSpan.FromSeconds(10));
        // The list names each user's directory account and, through the role, the company code.
        Button(cut, "Close");
        cut.WaitForAssertion(() => Assert.Contains("CC-D1", cut.FindAll("tr").Single(r => r.TextContent.Contains("bmiller") && r.TextContent.Contains("Miller, Bob")).TextContent), TimeSpan.FromSeconds(10));
    }

    [Fact]
    public void RolesRightsOnOneContractGroupAreStoredAndEnforced()
    {
        var readers = Add(new UserRole { UserRoleName = "Readers", LastUpdate = DateTime.Now });
        var hidden = Add(new UserRole { UserRoleName = "Outsiders", LastUpdate = DateTime.Now });
        var outsider = Add(new UserAdmin { UserName = "outsider", UserFullName = "Out Sider", LastUpdate = DateTime.Now });
        Add(new UserAdminToUserRole { UserAdminID = outsider.UserAdminID, UserRoleID = hidden.UserRoleID });
        var group = Add(new ContractGroup { ShortName = "Facility", LastUpdate = DateTime.Now });
        var otherGroup = Add(new ContractGroup { ShortName = "Telecom", LastUpdate = DateTime.Now });
        // The role's right on another group stays when this group's rights are stored.
        Add(new UserRoleToAbstract { UserRoleID = readers.UserRoleID, AbstractRefType = 2, AbstractRefID = otherGroup.ContractGroupID, AbstractRight = 0 });
        JSInterop.Setup<string>("localStorage.getItem", "accessToken").SetResult($"\"{api.TokenForStoredUser(13)}\"");

        IRenderedComponent<IComponent> cut = Render<DRARIRA.AssetDesk.Orga.Detail.Tab.AbstractRight_UserRole>(p => p
            .Add(x => x.DetailDataInfo, new FormDetailBaseData { PKName = "ContractGroupID", PKID = group.ContractGroupID })
            .Add(x => x.AbstractRefType, DRARIRA.AssetDesk.API.Core.Enums.TypeOfUserRoleToAbstract.ContractGroup)
            .AddCascadingValue(new List<int> { 13 }));
        Choose(cut, "Readers", "Read");
        Choose(cut, "Outsiders", "Hide");
        Assert.Equal(TypeOfStoreResult.Success, cut.InvokeAsync(((DRARIRA.AssetDesk.Orga.Detail.Tab.AbstractRight_UserRole)cut.Instance).Store).Result);

        var rights = Db(c => c.Set<UserRoleToAbstract>().Where(x => x.AbstractRefType == 2).ToList());
        Assert.Equal(2, rights.Single(x => x.UserRoleID == readers.UserRoleID && x.AbstractRefID == group.ContractGroupID).AbstractRight);
        Assert.Equal(0, rights.Single(x => x.UserRoleID == hidden.UserRoleID && x.AbstractRefID == group.ContractGroupID).AbstractRight);
        Assert.Equal(0, rights.Single(x => x.UserRoleID == readers.UserRoleID && x.AbstractRefID == otherGroup.ContractGroupID).AbstractRight);
        var groups = Get(outsider, "ContractGroup/GetSelectList")["data"].AsArray().Select(x => x["ShortName"]?.ToString() ?? x["shortName"]?.ToString()).ToList();
        Assert.Contains("Telecom", groups);
        Assert.DoesNotContain("Facility", groups);
    }

    [Theory]
    [InlineData(604, "System role")]
    [InlineData(605, "Administrator")]
    public void SystemRolesAndTheAdministratorCannotBeDeleted(int id, string name)
    {
        if (id == 604)
            Add(new UserRole { UserRoleName = name, IsSystem = true, LastUpdate = DateTime.Now });
        else if (!Db(c => c.Set<UserAdmin>().Any(x => x.UserName == name)))
            Add(new UserAdmin { UserName = name, UserFullName = name, LastUpdate = DateTime.Now });
        var cut = Open(id, 13);
        cut.WaitForAssertion(() => Assert.Contains(cut.FindAll(".drarira-toolbar button"), b => b.TextContent == "Delete"), TimeSpan.FromSeconds(10));
        Row(cut, name);
        cut.WaitForAssertion(() => Assert.True(cut.FindAll(".drarira-toolbar button").Single(b => b.TextContent == "Delete").HasAttribute("disabled")), TimeSpan.FromSeconds(5));
    }
}
