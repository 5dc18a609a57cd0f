using System.Globalization;
using AssetManagerUI;
using AssetManagerUI.Pages;
using Bunit;
using Bunit.TestDoubles;
using DRARIRA.AssetDesk.Controls.Controllers;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Localization;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using UiTexts = AssetManagerUI.Resources.LocalizationRESX;

namespace AssetDesk.UI.Tests;

/// <summary>
/// The UI program's jobs: its App, pages and layout with the services Program.cs registers, against the real API.
/// </summary>
public class ShellTests : UiTestContext
{
    public ShellTests(UiApi api) : base(api)
    {
    }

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
        // The tree page at / goes there through /redirectToLogin, which the login page's address carries.
        cut.WaitForAssertion(() => Assert.StartsWith("/login?culture=en-US&redirectUri=/login", NavigatedTo), TimeSpan.FromSeconds(10));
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
    public void LoginShowsAnUnreachableServerAndClearsTheLoadingPanel()
    {
        // Nothing listens on port 1: the request fails before any answer.
        Services.AddSingleton(Options.Create(new ApplicationSettings { ApiUrl = "http://127.0.0.1:1/api/" }));
        var cut = Render<Login>();
        cut.Find("#username").Change("admin");
        cut.Find("#password").Change("secret");
        cut.Find("form").Submit();
        cut.WaitForAssertion(() => Assert.Contains("127.0.0.1:1", cut.Find(".text-red-500").TextContent), TimeSpan.FromSeconds(20));
        Assert.Empty(cut.FindAll(".drarira-loadingpanel-overlay"));
    }

    [Fact]
    public void RootShowsTheLayoutWithLicensedGroupsDisabled()
    {
        var cut = SignedIn();
        Assert.Equal("admin", cut.Find(".topbar__user-icon span").TextContent);
        Assert.Equal("Start", cut.Find(".navMenu a[href='/'] span").TextContent);
        Assert.Equal(6, cut.FindAll(".navMenu div.text-disable").Count);
    }

    [Fact]
    public void AboutShowsTheLicenceInfoError()
    {
        var cut = SignedIn();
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
            Leave();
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
