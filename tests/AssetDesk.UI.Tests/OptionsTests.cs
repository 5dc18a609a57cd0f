using System.Net;
using System.Net.Sockets;
using System.Text;
using AngleSharp.Dom;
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
        Clear();
    }

    // Each test starts and leaves without options: the other screens read them (the bot its proxy, the tree its reasons).
    private void Clear() => Db(db =>
    {
        db.Set<ADManagerSet>().ExecuteDelete();
        db.Set<ADTrackerSet>().ExecuteDelete();
        db.Set<ADLoaderSettingsDomain>().ExecuteDelete();
        db.Set<ADMRemindEmailSettings>().ExecuteDelete();
    });

    protected override void Dispose(bool disposing)
    {
        Clear();
        DRARIRA.ActiveDirectory.ModActiveDirectory.UseSSL = false;
        base.Dispose(disposing);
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
        Leave();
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

    [Fact]
    public void DirectoryConnectionsAreListedCreatedAndTestedAndTheSslSwitchIsSaved()
    {
        // The local directory server (tests/ldap/start-ldap.sh): assetdesk.local on 127.0.0.1, bound as its admin.
        var ldap = System.Diagnostics.Process.Start("bash", Path.Combine(AppContext.BaseDirectory, "../../../../ldap/start-ldap.sh"));
        ldap.WaitForExit();
        Assert.Equal(0, ldap.ExitCode);
        Db(db => db.Add(new ADLoaderSettingsDomain { ADDomain = "other.local", ADServer = "127.0.0.1", IsImpersonation = true, LastUpdate = DateTime.Now }));
        var cut = Open("/start/1", ADOptionsRESX.ActiveDirectoryConnection);
        cut.WaitForAssertion(() => Assert.Contains("other.local", cut.Find(".dxbl-grid-table").TextContent), TimeSpan.FromSeconds(10));

        // A new connection without its user and password: the form names both and stores nothing.
        Press(cut, "New", ".drarira-toolbar");
        var fields = cut.FindAll(".drarira-modal input.drarira-textbox");
        fields[0].Change("assetdesk.local");
        fields[1].Change("127.0.0.1");
        Press(cut, "Save", ".drarira-modal-footer");
        cut.WaitForAssertion(() => Assert.Contains(ADOptionsRESX.User, cut.Find(".drarira-messagebox").TextContent), TimeSpan.FromSeconds(10));
        Assert.Contains(ADOptionsRESX.ADPassword, cut.Find(".drarira-messagebox").TextContent);
        Press(cut, "OK", ".drarira-messagebox");
        Assert.Single(Rows<ADLoaderSettingsDomain>());
        fields = cut.FindAll(".drarira-modal input.drarira-textbox");
        fields[2].Change("cn=admin,dc=assetdesk,dc=local");
        fields[3].Change("secret");
        Press(cut, "Save", ".drarira-modal-footer");
        cut.WaitForAssertion(() => Assert.Contains("assetdesk.local", cut.Find(".dxbl-grid-table").TextContent), TimeSpan.FromSeconds(10));
        Assert.Equal("secret", Rows<ADLoaderSettingsDomain>().Single(x => x.ADDomain == "assetdesk.local").ADPassword);

        // Edited and tested: a wrong password gets the directory's refusal, the right one connects.
        cut.InvokeAsync(() => cut.FindAll(".dxbl-grid-table td").First(td => td.TextContent == "assetdesk.local").Click()).Wait();
        Press(cut, "Edit", ".drarira-toolbar");
        cut.WaitForAssertion(() => Assert.Equal("secret", cut.FindAll(".drarira-modal input.drarira-textbox")[3].GetAttribute("value")), TimeSpan.FromSeconds(10));
        cut.FindAll(".drarira-modal input.drarira-textbox")[3].Change("wrong");
        string Tested()
        {
            Press(cut, ADOptionsRESX.TestConnection, ".drarira-modal");
            string text = cut.WaitForElement(".dxbl-popup", TimeSpan.FromSeconds(10)).TextContent;
            Press(cut, ADOptionsRESX.OK, ".dxbl-popup");
            return text;
        }
        Assert.Contains(ADOptionsRESX.ADConnectionFailed + Environment.NewLine + "The supplied credential is invalid.", Tested());
        cut.FindAll(".drarira-modal input.drarira-textbox")[3].Change("secret");
        Assert.Contains(ADOptionsRESX.ADConnectionOK, Tested());

        // Over SSL (port 636, where the local server doesn't listen) the same connection is unavailable; switched off again.
        void Ssl(bool on)
        {
            Press(cut, ADOptionsRESX.Edit);
            cut.FindAll("#mainboard_HotSwappable")[0].Change(on); // the page's switch, before the open form's own
            Save(cut); // the page takes the switch for its connections once the save is answered
            WaitForStored(() => Assert.Equal(on ? "1" : "0", Rows<ADTrackerSet>().SingleOrDefault(x => x.SettingName == "IsActiveDirectoryUseSSL")?.SettingValue), TimeSpan.FromSeconds(10));
        }
        Ssl(true);
        Assert.Contains("The LDAP server is unavailable.", Tested());
        Ssl(false);
        Assert.Contains(ADOptionsRESX.ADConnectionOK, Tested());
    }

    private static void Item(IRenderedComponent<App> cut, string item, Action shown)
    {
        cut.InvokeAsync(() => cut.FindAll(".option-items a").Single(a => a.TextContent == item).Click()).Wait();
        cut.WaitForAssertion(shown, TimeSpan.FromSeconds(10));
    }

    [Fact]
    public void DocumentReceiptCommercialHistoryAndPerformanceOptionsAreShownSavedAndReadBack()
    {
        Db(db =>
        {
            db.AddRange(new[] { ("DocumentAllocationPath", "/srv/docs"), ("CurrencyCode", "EUR"), ("CountryCode", "DEU"), ("IsLogGroupHistory", "True"),
                ("Audit_LastScanDateOlderThanWeeks", "4") }.Select(x => new ADManagerSet { SettingName = x.Item1, SettingValue = x.Item2 }));
        });
        var cut = Open("/start/1");
        IElement Input(string selector, int index = 0) => cut.FindAll(selector)[index];

        Item(cut, ADOptionsRESX.AppDocument, () => Assert.Equal("/srv/docs", Value(cut, "#docuPath")));
        Press(cut, ADOptionsRESX.Edit);
        Input("#docuPath").Change("/srv/documents");
        Input("#username").Change("docuser");
        Input("#password").Change("pw1");
        Save(cut);

        // The receipts are saved after signing unless switched off.
        Item(cut, ADOptionsRESX.AppHandoverReturn, () => Assert.True(Input("#saveReceipt").HasAttribute("checked")));
        Press(cut, ADOptionsRESX.Edit);
        Input("#receiptpath").Change("/srv/receipts");
        Input("#username").Change("receiptuser");
        Input("#password").Change("pw2");
        Input("#saveReceipt").Change(false);
        Save(cut);

        Item(cut, ADOptionsRESX.AppCommercialData, () =>
        {
            Assert.Equal(["EUR", "DEU"], cut.FindAll("input.drarira-combobox").Select(i => i.GetAttribute("value")));
            Assert.All(cut.FindAll("datalist"), list => Assert.NotEmpty(list.Children)); // the currencies and countries to choose from
        });
        Press(cut, ADOptionsRESX.Edit);
        Input("input.drarira-combobox").Change("USD");
        Input("input.drarira-combobox", 1).Change("AUT");
        Save(cut);

        // The switches are locked until Edit.
        Item(cut, ADOptionsRESX.HistoryGeneral, () => Assert.Equal((true, true), (Input("input[name=groupMoves]").HasAttribute("checked"), Input("input[name=groupMoves]").HasAttribute("disabled"))));
        Press(cut, ADOptionsRESX.Edit);
        Input("input[name=groupMoveReason]").Change(true);
        Input("input[name=enableContract]").Change(true);
        Save(cut);

        Item(cut, ADOptionsRESX.LifecyclePerformance, () => Assert.Equal("4", Value(cut, "input.drarira-numeric")));
        Press(cut, ADOptionsRESX.Edit);
        Input("input.drarira-numeric").Change("6");
        Input("input.drarira-numeric", 1).Change("12");
        Input("#enableHwHistory").Change(true);
        Save(cut);

        Assert.Equal(("/srv/documents", "docuser", "pw1", "/srv/receipts", "receiptuser", "pw2", "False"),
            (Setting("DocumentAllocationPath"), Setting("DocumentAllocationUsername"), PasswordEncodingHelper.PasswordDecode(Setting("DocumentAllocationPassword")),
             Setting("HandoverReturnReceiptPath"), Setting("HandoverReturnReceiptUsername"), PasswordEncodingHelper.PasswordDecode(Setting("HandoverReturnReceiptPassword")),
             Setting("HandoverReturnSaveReceiptsAfterSignature")));
        Assert.Equal(("USD", "AUT"), (Setting("CurrencyCode"), Setting("CountryCode")));
        Assert.Equal(("True", "True", "True", null), (Setting("IsLogGroupHistory"), Setting("IsLogGroupHistoryReason"), Setting("UHIST_IsActive_Contract"), Setting("UHIST_IsActive_Device")));
        Assert.Equal(("6", "12", "True"), (Setting("Audit_LastScanDateOlderThanWeeks"), Setting("Inventory_InventoryDateOlderThanMonth"), Setting("Inventory_InventoryDateOlderThanWhenNoScanDateIsPresent")));

        // Read back on the screens opened anew.
        cut = Open("/start/1");
        Item(cut, ADOptionsRESX.AppDocument, () => Assert.Equal(("/srv/documents", "docuser"), (Value(cut, "#docuPath"), Value(cut, "#username"))));
        Item(cut, ADOptionsRESX.AppHandoverReturn, () => Assert.Equal(("/srv/receipts", false), (Value(cut, "#receiptpath"), Input("#saveReceipt").HasAttribute("checked"))));
        Item(cut, ADOptionsRESX.AppCommercialData, () => Assert.Equal(["USD", "AUT"], cut.FindAll("input.drarira-combobox").Select(i => i.GetAttribute("value"))));
        Item(cut, ADOptionsRESX.HistoryGeneral, () => Assert.Equal([true, true, false, true], cut.FindAll(".card-body input[type=checkbox]").Select(i => i.HasAttribute("checked"))));
        Item(cut, ADOptionsRESX.LifecyclePerformance, () => Assert.Equal(["6", "12"], cut.FindAll("input.drarira-numeric").Select(i => i.GetAttribute("value"))));
    }

    [Fact]
    public void ReminderEmailsAreSwitchedOnListedAndEditedWithTheDefaultTexts()
    {
        Db(db => db.AddRange(new ADMRemindEmailSettings { ReminderType = 3, ReminderSubType = 12, IsActive = false, EmailAddress = "it@example.org", EmailSubject = "Wartung fällig", EmailContent = Encoding.UTF8.GetBytes("Bitte warten.") },
            new ADMRemindEmailSettings { ReminderType = 1, ReminderSubType = 1, IsActive = true }, new ADMRemindEmailSettings { ReminderType = 2, ReminderSubType = 7, IsActive = true }));
        var cut = Open("/start/2");
        // A type without its own texts lists the default texts of its type; the types are sorted, the subtype within the type.
        string Grid() => cut.Find(".dxbl-grid-table tbody").TextContent;
        cut.WaitForAssertion(() => Assert.Matches($"{ADReminderRESX.RemindEmailSettingsContractWarrantySubject}.*Wartung fällig", Grid()), TimeSpan.FromSeconds(10));
        Assert.Contains(ADReminderRESX.RemindEmailSettingsContractWarrantyContent, Grid());
        Assert.Contains(ADReminderRESX.RemindEmailSettingsOrderComplaintContent, Grid()); // an order complaint's, not a device complaint's

        // The types can be edited only while the e-mails are switched on.
        Assert.DoesNotContain(cut.FindAll(".drarira-toolbar button"), b => b.TextContent == "Edit");
        Press(cut, ADOptionsRESX.Edit);
        cut.Find("#enableEmailTransmission").Change(true);
        Save(cut);
        Assert.Equal("True", Setting("IsReminderEmailActive"));

        cut.InvokeAsync(() => cut.FindAll(".dxbl-grid-table td").First(td => td.TextContent == ADReminderRESX.RemindEmailSettingsContractWarrantySubject).Click()).Wait();
        Press(cut, "Edit", ".drarira-toolbar");
        cut.WaitForAssertion(() => Assert.Equal(ADReminderRESX.RemindEmailSettingsContractWarrantySubject, Value(cut, "#EmailSubject")), TimeSpan.FromSeconds(10));
        Assert.Equal(ADReminderRESX.RemindEmailSettingsContractWarrantyContent, cut.Find("textarea#EmailContent").GetAttribute("value"));
        cut.Find("#EmailAddress").Change("contracts@example.org");
        cut.Find("#EmailSubject").Change("Garantie endet");
        Press(cut, "Save", ".drarira-modal-footer");
        cut.WaitForAssertion(() => Assert.Contains("contracts@example.org", Grid()), TimeSpan.FromSeconds(10));
        // The text still at its default is stored empty, so it follows the default texts.
        var row = Rows<ADMRemindEmailSettings>().Single(x => x.ReminderType == 1);
        Assert.Equal(("contracts@example.org", "Garantie endet", 0), (row.EmailAddress, row.EmailSubject, row.EmailContent.Length));
        Assert.Contains(ADReminderRESX.RemindEmailSettingsContractWarrantyContent, Grid());
    }

    [Fact]
    public void EveryReminderTypeHasItsOwnDefaultSubjectAndTextAndAnUnknownOneNone()
    {
        (int, int)[] types = [(1, 1), (1, 2), (1, 3), (1, 4), (1, 11), (2, 6), (2, 7), (3, 1), (3, 7), (3, 12), (4, 8), (4, 9), (4, 10)];
        var subjects = types.Select(t => ReminderEmailDefaultTextHelper.GetDefaultEmailSubject(t.Item1, t.Item2)).ToArray();
        var texts = types.Select(t => ReminderEmailDefaultTextHelper.GetDefaultEmailContent(t.Item1, t.Item2)).ToArray();
        Assert.All(subjects.Concat(texts), text => Assert.False(string.IsNullOrEmpty(text)));
        Assert.Equal(types.Length, subjects.Distinct().Count());
        Assert.Equal((string.Empty, string.Empty), (ReminderEmailDefaultTextHelper.GetDefaultEmailSubject(3, 2), ReminderEmailDefaultTextHelper.GetDefaultEmailContent(3, 2)));
    }
}
