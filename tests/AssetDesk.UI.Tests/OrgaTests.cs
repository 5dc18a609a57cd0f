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
}
