extern alias api;

using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Security.Claims;
using AssetManagerUI;
using AssetManagerUI.Pages;
using Blazored.LocalStorage;
using Bunit;
using Bunit.TestDoubles;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Setting;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Localization;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Npgsql;
using UiTexts = AssetManagerUI.Resources.LocalizationRESX;

namespace AssetDesk.UI.Tests;

/// <summary>
/// The real API on a local port, on a database of its own (the API tests recreate theirs).
/// </summary>
public class UiApi : WebApplicationFactory<api::Program>
{
    private static readonly NpgsqlConnectionStringBuilder TestDb = new(Environment.GetEnvironmentVariable("ASSETDESK_TEST_DB")
        ?? "Server=127.0.0.1;Port=5432;Database=assetdesk_test;User Id=postgres;Password=postgres");
    private static readonly string ConnectionString = $"Server={TestDb.Host};Port={TestDb.Port};Database=assetdesk_uitest;User Id={TestDb.Username};Password={TestDb.Password}";

    public string ApiUrl { get; }

    public UiApi()
    {
        using (var context = new ApplicationDbContext(new DbContextOptionsBuilder<ApplicationDbContext>().UseNpgsql(ConnectionString).Options))
            context.Database.EnsureDeleted();
        var free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        UseKestrel(options => options.Listen(IPAddress.Loopback, port));
        StartServer();
        ApiUrl = $"http://127.0.0.1:{port}/api/";
    }

    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        builder.UseEnvironment("Development");
        builder.UseSetting("ConnectionStrings:SqlServer", ConnectionString);
        builder.UseSetting("DatabaseProvider", "PostgreSQL");
    }

    /// <summary>A stored user and a token issued for it with the API's token settings, as the login would.</summary>
    public string TokenForStoredUser()
    {
        using var scope = Services.CreateScope();
        var context = scope.ServiceProvider.GetRequiredService<ApplicationDbContext>();
        var user = new UserAdmin { UserName = "admin", UserFullName = "Admin User", LastUpdate = DateTime.Now };
        context.Add(user);
        context.SaveChanges();
        return api::DRARIRA.AssetDesk.API.WebAPI.Services.TokenManagerService.CreateToken(Services.GetRequiredService<IOptions<SiteSetting>>().Value.TokenSetting,
            [new Claim("UserAdminID", user.UserAdminID.ToString()), new Claim("UserName", user.UserName), new Claim("UserFullName", user.UserFullName), new Claim("UserRoleID", "")]);
    }
}

/// <summary>
/// The UI program's jobs: its App, pages and layout with the services Program.cs registers, against the real API.
/// </summary>
public class ShellTests : BunitContext, IClassFixture<UiApi>
{
    private readonly UiApi api;

    public ShellTests(UiApi api)
    {
        this.api = api;
        JSInterop.Mode = JSRuntimeMode.Loose;
        JSInterop.Setup<string>("localStorage.getItem", "culture").SetResult("en-US");
        Services.AddSingleton<IConfiguration>(new ConfigurationBuilder().Build());
        Services.AddBlazoredLocalStorage();
        Services.AddAntDesign();
        Services.AddDataProtection();
        Services.AddScoped<ProtectedLocalStorage>();
        Services.AddScoped<ProtectedSessionStorage>();
        Services.AddAuthorizationCore();
        Services.AddSingleton<IAuthorizationService, DefaultAuthorizationService>();
        Services.AddSingleton(Options.Create(new ApplicationSettings { ApiUrl = api.ApiUrl }));
        Services.AddSingleton(api.Services.GetRequiredService<IOptions<SiteSetting>>());
        Services.AddScoped(_ => new HttpClient());
        Services.AddScoped<ApiHttpClientFactory>();
        Services.AddScoped<LocalizationDataHelper>();
        Services.AddScoped<DictionaryHelper>();
        Services.AddScoped<ADManagerSetHelper>();
        Services.AddScoped<SearchEventService>();
        Services.AddScoped<AuthenticationStateProvider, CustomAuthStateProvider>();
    }

    private string NavigatedTo => Services.GetRequiredService<BunitNavigationManager>().History.FirstOrDefault()?.Uri;

    private IRenderedComponent<App> SignedIn()
    {
        JSInterop.Setup<string>("localStorage.getItem", "accessToken").SetResult($"\"{api.TokenForStoredUser()}\"");
        var cut = Render<App>();
        cut.WaitForAssertion(() => Assert.Contains("reports_disable.svg", cut.Markup), TimeSpan.FromSeconds(20));
        return cut;
    }

    [Fact]
    public void RootSignedOutGoesToTheLogin()
    {
        var cut = Render<App>();
        cut.WaitForAssertion(() => Assert.Equal("/login?culture=en-US&redirectUri=/login", NavigatedTo), TimeSpan.FromSeconds(10));
    }

    [Fact]
    public void LoginShowsTheRequiredNameAndTheLicenceError()
    {
        var cut = Render<Login>();
        cut.Find("form").Submit();
        Assert.Contains(DRARIRA.AssetDesk.API.BLL.Resources.LocalizationRESX.Login_usernameRequired, cut.Markup);

        cut.Find("#username").Change("admin");
        cut.Find("#password").Change("secret");
        cut.Find("form").Submit();
        // Without a licence the API answers LicenseNoExists (622), which the page shows as its licence text.
        cut.WaitForAssertion(() => Assert.Contains(UiTexts.LicenseNotFound, cut.Markup), TimeSpan.FromSeconds(20));
    }

    [Fact]
    public void RootShowsTheLayoutWithLicensedGroupsDisabledAndAboutShowsTheLicenceInfo()
    {
        var cut = SignedIn();
        Assert.Equal("admin", cut.Find(".topbar__user-icon span").TextContent);
        Assert.Equal("Start", cut.Find(".navMenu a[href='/'] span").TextContent);
        Assert.Equal(6, cut.FindAll(".navMenu div.text-disable").Count);

        cut.Find("a.cursor-pointer").Click();
        // Without a licence the API's GetInfo fails, which the popup reports in the message box.
        cut.WaitForAssertion(() => Assert.Contains("GET " + api.ApiUrl + "AssetDeskLicense/GetInfo", cut.Find(".drarira-messagebox").TextContent), TimeSpan.FromSeconds(10));
    }

    [Fact]
    public void TheLanguageSwitchChangesTheTexts()
    {
        var cut = SignedIn();
        cut.Find("article select").Change("1");
        Assert.Equal("/Culture/SetCulture?culture=de-DE&redirectUri=%2F", NavigatedTo);

        var culture = new CultureController { ControllerContext = new() { HttpContext = new DefaultHttpContext() } };
        culture.SetCulture("de-DE", "/");
        var cookie = culture.Response.Headers.SetCookie.ToString();
        var chosen = CookieRequestCultureProvider.ParseCookieValue(Uri.UnescapeDataString(cookie[(cookie.IndexOf('=') + 1)..cookie.IndexOf(';')]));
        var before = CultureInfo.CurrentUICulture;
        CultureInfo.CurrentUICulture = new CultureInfo(chosen.UICultures[0].Value);
        try
        {
            Services.GetRequiredService<BunitNavigationManager>().NavigateTo("/"); // the controller's redirect
            cut = Render<App>();
            cut.WaitForAssertion(() => Assert.Contains("Berichte", cut.Find(".navMenu").TextContent), TimeSpan.FromSeconds(20));
            Assert.Contains("Deutsch", cut.Find("article select").TextContent);
        }
        finally
        {
            CultureInfo.CurrentUICulture = before;
        }
    }

    [Fact]
    public void LogoutRemovesTheTokenAndLeadsToTheLogin()
    {
        var cut = SignedIn();
        cut.Find(".ant-dropdown-link").ContextMenu();
        var logout = cut.WaitForElement("a[href='/login']");
        logout.Click();
        cut.WaitForAssertion(() => JSInterop.VerifyInvoke("localStorage.removeItem"), TimeSpan.FromSeconds(10));
    }
}
