using System.Net;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using AngleSharp.Dom;
using AssetManagerUI;
using Bunit;
using Bunit.TestDoubles;
using DRARIRA.AssetDesk.API.BLL.IOModels.Loader;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Model.Entities.Loader;
using DRARIRA.AssetDesk.Cloud.Resources;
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

    public CloudTests(UiApi api) : base(api)
    {
        Services.AddSingleton<IConfiguration>(new ConfigurationBuilder()
            .AddInMemoryCollection(new Dictionary<string, string> { ["ApplicationSettings:CloudDemoMode"] = "true" }).Build());
    }

    /// <summary>The program at an address, signed in with a token of a stored user whose role holds the rights.</summary>
    private IRenderedComponent<App> Open(string address, params int[] rights)
    {
        JSInterop.Setup<string>("localStorage.getItem", "accessToken").SetResult($"\"{api.TokenForStoredUser(rights)}\"");
        Services.GetRequiredService<BunitNavigationManager>().NavigateTo(address);
        return Render<App>();
    }

    private T Db<T>(Func<ApplicationDbContext, T> read)
    {
        using var scope = api.Services.CreateScope();
        return read(scope.ServiceProvider.GetRequiredService<ApplicationDbContext>());
    }

    private static IElement Box(IRenderedComponent<App> cut, string label) =>
        cut.FindAll("label.drarira-checkbox").Single(l => l.TextContent.Trim() == label).QuerySelector("input");

    [Fact]
    public void EntraIdSettingsAreSavedReadBackAndValidated()
    {
        var cut = Open("/Cloud/Config", 76, 79);
        cut.WaitForElement("#TenantId", Wait);
        cut.Find("#DisplayName").Change("Contoso");
        cut.Find("#TenantId").Change("contoso-tenant");
        cut.Find("#ClientId").Change("client-1");
        cut.Find("#ClientSecret").Change("secret-1");
        cut.Find("form").Submit();
        cut.WaitForAssertion(() => Assert.Equal("contoso-tenant", Db(c => c.Set<ADW_CloudSet>().Single()).TenantId), Wait);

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
            cut.FindAll("button").Single(b => b.TextContent.Trim() == ADCloudRESX.ValidateSettingsButton).Click();
            cut.WaitForAssertion(() => Assert.Contains(ADCloudRESX.IncorrectCredentials, cut.Markup), Wait);
        }
        finally
        {
            HttpClient.DefaultProxy = proxy;
        }

        // A required field left empty: the form says so and nothing is stored.
        cut.Find("#ClientId").Change("");
        cut.Find("form").Submit();
        Assert.Contains(string.Format(ADCloudRESX.RequiredError, ADCloudRESX.ADLoaderClientId), cut.Markup);
        Assert.Equal("client-1", Db(c => c.Set<ADW_CloudSet>().Single()).ClientId);
    }
}
