extern alias api;

using AssetManagerUI;
using Bunit;
using Bunit.TestDoubles;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.Extensions.DependencyInjection;

namespace AssetDesk.UI.Tests;

/// <summary>
/// Object groups and types, chattel types, user roles and users (019), opened at the menu's addresses against the real API.
/// </summary>
public class OrgaTests : UiTestContext
{
    public OrgaTests(UiApi api) : base(api)
    {
    }

    private T Add<T>(T entity) where T : class
    {
        using var scope = api.Services.CreateScope();
        var context = scope.ServiceProvider.GetRequiredService<ApplicationDbContext>();
        context.Add(entity);
        context.SaveChanges();
        return entity;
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
        AngleSharp.Dom.IElement button = null;
        cut.WaitForAssertion(() => button = cut.FindAll("button").Last(b => b.TextContent.Trim() == text), TimeSpan.FromSeconds(10));
        button.Click();
    }

    /// <summary>Selects the grid row that shows the text.</summary>
    private static void Row(IRenderedComponent<App> cut, string text) =>
        cut.WaitForAssertion(() => cut.FindAll("tr").Last(r => r.TextContent.Contains(text)).QuerySelector("td").Click(), TimeSpan.FromSeconds(10));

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
        cut.WaitForAssertion(() => Assert.Contains("Blade server", cut.Find(".dxbl-grid").TextContent), TimeSpan.FromSeconds(10));

        Row(cut, "Rack server");
        Button(cut, "Edit");
        cut.WaitForAssertion(() => Assert.Equal("Rack server", cut.Find("#devicetype-name").GetAttribute("value")), TimeSpan.FromSeconds(10));
        cut.Find("#devicetype-name").Change("Blade server");
        Button(cut, "Save");
        // A duplicate name is refused (638) and told under the fields; the form stays open.
        cut.WaitForAssertion(() => Assert.Contains(DRARIRA.AssetDesk.Orga.Resources.ADOrgaRESX.DuplicateDeviceType, cut.Find(".drarira-modal").TextContent), TimeSpan.FromSeconds(10));
        cut.Find("#devicetype-name").Change("Tower server");
        Button(cut, "Save");
        cut.WaitForAssertion(() => Assert.Contains("Tower server", cut.Find(".dxbl-grid").TextContent), TimeSpan.FromSeconds(10));

        Row(cut, "Tower server");
        Button(cut, "Delete");
        cut.WaitForAssertion(() => Assert.DoesNotContain("Tower server", cut.Find(".dxbl-grid").TextContent), TimeSpan.FromSeconds(10));
        Assert.Contains("Blade server", cut.Find(".dxbl-grid").TextContent);
    }

    [Fact]
    public void ChattelTypesAreCreatedAndDeleted()
    {
        using (var scope = api.Services.CreateScope())
        {
            var context = scope.ServiceProvider.GetRequiredService<ApplicationDbContext>();
            if (context.Set<DeviceGroup>().Find(10) == null)
                Add(new DeviceGroup { DeviceGroupID = 10, DeviceGroupName = "Chattels" }); // the chattel group, as the code numbers it
        }
        var cut = Open(603, 36, 37, 115);
        foreach (var name in new[] { "Chair", "Desk", "Chair" })
            Create(cut, "#devicetype-name", name);
        // The second chair is refused as a duplicate (638), told in the open form.
        cut.WaitForAssertion(() => Assert.Contains(DRARIRA.AssetDesk.Orga.Resources.ADOrgaRESX.DuplicateChattelType, cut.Find(".drarira-modal").TextContent), TimeSpan.FromSeconds(10));
        Button(cut, "Cancel");
        cut.WaitForAssertion(() => Assert.Contains("Desk", cut.Find(".dxbl-grid").TextContent), TimeSpan.FromSeconds(10));

        Row(cut, "Chair");
        Button(cut, "Delete");
        cut.WaitForAssertion(() => Assert.DoesNotContain("Chair", cut.Find(".dxbl-grid").TextContent), TimeSpan.FromSeconds(10));
    }

    private R Db<R>(Func<ApplicationDbContext, R> query)
    {
        using var scope = api.Services.CreateScope();
        return query(scope.ServiceProvider.GetRequiredService<ApplicationDbContext>());
    }

    /// <summary>Ticks the row's box in the open form's tab (the rows of its tree list).</summary>
    private static void Tick(IRenderedComponent<App> cut, string text) =>
        cut.WaitForAssertion(() => cut.FindAll(".drarira-modal tr").Last(r => r.TextContent.Contains(text)).QuerySelector("input[type=checkbox]").Change(true), TimeSpan.FromSeconds(10));

    [Fact]
    public void UserRolesAreCreatedWithMembersRightsCompanyCodesAndGroupsAndDeleted()
    {
        var member = Add(new UserAdmin { UserName = "jdoe", UserFullName = "Doe, John", LastUpdate = DateTime.Now });
        var code = Add(new CompanyCode { CompanyCodeCode = "CC-R1", CompanyCodeName = "Berlin office" });
        var group = Add(new LogGroup { GroupName = "Berlin site", RefType = 9 });
        var cut = Open(604, 13);

        Button(cut, "New");
        cut.WaitForElement("#user-name", TimeSpan.FromSeconds(10)).Change("Helpdesk");
        Button(cut, "Add");
        Row(cut, "Doe, John");
        Button(cut, "Apply");
        cut.WaitForAssertion(() => Assert.Contains("Doe, John", cut.Find(".drarira-modal .card-body").TextContent), TimeSpan.FromSeconds(10));
        cut.FindAll(".drarira-modal tr").Last(r => r.TextContent.Contains("Rights")).QuerySelector("span").Click(); // opens the rights category
        Tick(cut, "right 13");
        Tick(cut, "CC-R1"); // its box goes unchecked, indeterminate, checked
        Tick(cut, "CC-R1");
        Tick(cut, "Berlin site");
        Button(cut, "Save");
        cut.WaitForAssertion(() => Assert.Contains("Helpdesk", cut.Find(".dxbl-grid").TextContent), TimeSpan.FromSeconds(10));

        var role = Db(c => c.Set<UserRole>().Single(x => x.UserRoleName == "Helpdesk"));
        Assert.NotNull(Db(c => c.Set<UserAdminToUserRole>().SingleOrDefault(x => x.UserRoleID == role.UserRoleID && x.UserAdminID == member.UserAdminID)));
        Assert.NotNull(Db(c => c.Set<RightsToUserRole>().SingleOrDefault(x => x.UserRoleID == role.UserRoleID && x.RightAssetDeskID == 13)));
        Assert.NotNull(Db(c => c.Set<UserRoleToCompanyCode>().SingleOrDefault(x => x.UserRoleID == role.UserRoleID && x.CompanyCodeID == code.CompanyCodeID)));
        Assert.NotNull(Db(c => c.Set<UserRoleToLogGroup>().SingleOrDefault(x => x.UserRoleID == role.UserRoleID && x.LogGroupID == group.LogGroupID)));
        Assert.Contains("CC-R1", cut.Find(".dxbl-grid").TextContent);

        Button(cut, "New");
        cut.WaitForElement("#user-name", TimeSpan.FromSeconds(10)).Change("Service desk");
        Button(cut, "Save");
        cut.WaitForAssertion(() => Assert.Contains("Service desk", cut.Find(".dxbl-grid").TextContent), TimeSpan.FromSeconds(10));
        // A name that another role has is refused (641).
        Row(cut, "Service desk");
        Button(cut, "Edit");
        cut.WaitForAssertion(() => Assert.Equal("Service desk", cut.Find("#user-name").GetAttribute("value")), TimeSpan.FromSeconds(10));
        cut.Find("#user-name").Change("Helpdesk");
        Button(cut, "Save");
        cut.WaitForAssertion(() => Assert.Empty(cut.FindAll(".drarira-modal")), TimeSpan.FromSeconds(10));
        Assert.Equal(1, Db(c => c.Set<UserRole>().Count(x => x.UserRoleName == "Helpdesk")));

        Row(cut, "Service desk");
        Button(cut, "Delete");
        cut.WaitForAssertion(() => Assert.DoesNotContain("Service desk", cut.Find(".dxbl-grid").TextContent), TimeSpan.FromSeconds(10));
        Assert.Null(Db(c => c.Set<UserRole>().SingleOrDefault(x => x.UserRoleName == "Service desk")));
    }
}
