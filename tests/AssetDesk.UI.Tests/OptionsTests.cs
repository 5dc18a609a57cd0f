using System.Net;
using System.Net.Sockets;
using AssetManagerUI;
using Bunit;
using Bunit.TestDoubles;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.Bot.Helper;
using DRARIRA.AssetDesk.Options.Detail.OptionItems.Reminder;
using DRARIRA.AssetDesk.Options.Detail.OptionItems.Reminder.Resources;
using DRARIRA.AssetDesk.Options.Resources;
using DRARIRA.CommonFunct.Classes;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace AssetDesk.UI.Tests;

/// <summary>
/// The options (018) at the menu's Start addresses: /start/1 lists the option items, /start/2 the reminder e-mails;
/// against the real API, the language-model stand-in and a directory server.
/// </summary>
public class OptionsTests : UiTestContext
{
    private static readonly Lazy<string> LlmUrl = new(() =>
        BotLLMServer.Start("http://127.0.0.1:0").Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First());

    public OptionsTests(UiApi api) : base(api)
    {
        JSInterop.Setup<string>("localStorage.getItem", "accessToken").SetResult($"\"{api.TokenForStoredUser(14, 8, 78)}\"");
        Db(db =>
        {
            db.Set<ADManagerSet>().ExecuteDelete();
            db.Set<ADTrackerSet>().ExecuteDelete();
            db.Set<ADLoaderSettingsDomain>().ExecuteDelete();
            db.Set<ADMRemindEmailSettings>().ExecuteDelete();
        });
    }

    private void Db(Action<ApplicationDbContext> action)
    {
        using var scope = api.Services.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<ApplicationDbContext>();
        action(db);
        db.SaveChanges();
    }

    private T[] Rows<T>() where T : class
    {
        using var scope = api.Services.CreateScope();
        return scope.ServiceProvider.GetRequiredService<ApplicationDbContext>().Set<T>().AsNoTracking().ToArray();
    }

    private string Setting(string name) => Rows<ADManagerSet>().SingleOrDefault(x => x.SettingName == name)?.SettingValue;

    private IRenderedComponent<App> Open(string address, string item = null)
    {
        Services.GetRequiredService<BunitNavigationManager>().NavigateTo(address);
        var cut = Render<App>();
        cut.WaitForAssertion(() => Assert.NotEmpty(cut.FindAll(".card-footer button")), TimeSpan.FromSeconds(20));
        if (item != null)
            cut.InvokeAsync(() => cut.FindAll(".option-items a").Single(a => a.TextContent == item).Click()).Wait();
        return cut;
    }

    // Found and clicked in one go: the toasts re-render the page in between.
    private static void Press(IRenderedComponent<App> cut, string text, string within = ".card-footer") =>
        cut.InvokeAsync(() => cut.FindAll($"{within} button").First(b => b.TextContent.Trim() == text).Click()).Wait();

    /// <summary>Saves the option item's form and waits for it to turn read-only again.</summary>
    private static void Save(IRenderedComponent<App> cut)
    {
        Press(cut, ADOptionsRESX.Save);
        cut.WaitForAssertion(() => Assert.Equal(ADOptionsRESX.Edit, cut.Find(".card-footer button").TextContent.Trim()), TimeSpan.FromSeconds(10));
    }

    private static string Value(IRenderedComponent<App> cut, string selector) => cut.Find(selector).GetAttribute("value");

    [Fact]
    public void BotConnectionIsTestedSavedAndReadBack()
    {
        var cut = Open("/start/1");
        cut.WaitForAssertion(() => Assert.Equal("http://localhost:11434", Value(cut, "#address")));
        Press(cut, ADOptionsRESX.Edit);

        // Nothing listens at the address: the test ends in the connection's error.
        var closed = new TcpListener(IPAddress.Loopback, 0);
        closed.Start();
        closed.Stop();
        cut.Find("#address").Change($"http://127.0.0.1:{((IPEndPoint)closed.LocalEndpoint).Port}");
        Press(cut, ADOptionsRESX.TestConnection, ".card-body");
        cut.WaitForAssertion(() => Assert.Contains("ERROR: Connection refused", cut.Find("span.text-danger").ParentElement.TextContent), TimeSpan.FromSeconds(10));

        cut.Find("#address").Change(LlmUrl.Value);
        cut.Find("#llm").Change("mistral-test");
        cut.Find("#username").Change("botuser");
        cut.Find("#password").Change("geheim");
        Press(cut, ADOptionsRESX.TestConnection, ".card-body");
        cut.WaitForAssertion(() => Assert.Equal(ADOptionsRESX.ValidateSettingsSuccess, cut.Find("span.text-success").TextContent), TimeSpan.FromSeconds(10));

        cut.FindAll("input[name=proxy-radio-group]")[2].Change(true);
        cut.Find("#proxyAddr").Change("127.0.0.1");
        cut.Find("#proxyPort").Change("3128");
        cut.Find("#proxyUser").Change("proxyuser");
        Save(cut);
        Assert.Equal((LlmUrl.Value, "mistral-test", "botuser", "geheim"),
            (Setting("BotAddress"), Setting("BotLLM"), Setting("BotAddressUserName"), PasswordEncodingHelper.PasswordDecode(Setting("BotAddressPassword"))));
        Assert.NotEqual("geheim", Setting("BotAddressPassword"));
        Assert.Equal(((int)TypeOfBotProxy.ManualProxy).ToString(), Setting("BotProxySetting"));
        Assert.Equal(("127.0.0.1", "3128", "proxyuser"), (Setting("BotProxyAddress"), Setting("BotProxyPort"), Setting("BotProxyUsername")));

        cut = Open("/start/1");
        cut.WaitForAssertion(() => Assert.Equal((LlmUrl.Value, "mistral-test", "3128"), (Value(cut, "#address"), Value(cut, "#llm"), Value(cut, "#proxyPort"))));
        Assert.True(cut.FindAll("input[name=proxy-radio-group]")[2].HasAttribute("checked"));
    }
}
