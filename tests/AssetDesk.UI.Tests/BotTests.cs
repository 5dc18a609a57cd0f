using System.Net;
using System.Net.Sockets;
using AssetManagerUI;
using Bunit;
using Bunit.TestDoubles;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.Bot.Helper;
using DRARIRA.AssetDesk.Controls.Controllers;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace AssetDesk.UI.Tests;

/// <summary>
/// The help bot (008, 009): chat, training texts, model versions and the context the answer uses, against the real
/// API and the language-model stand-in (stubs/BotLLMServer) on a free port, which BotAddress points at.
/// </summary>
public class BotTests : UiTestContext
{
    private static readonly Lazy<string> LlmUrl = new(() =>
    {
        string url = FreeUrl();
        BotLLMServer.Start(url);
        return url;
    });

    private static string FreeUrl()
    {
        var free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        return $"http://127.0.0.1:{port}";
    }

    private const string Imported = "BotModelContainerFileDate";
    private const string Toner = "Drucker: Der Toner für den Drucker liegt im Lager im Keller.";
    private const string Logout = "Abmelden: Zum Abmelden klicken Sie oben rechts auf Ihren Namen und dann auf Abmelden.";

    public BotTests(UiApi api) : base(api)
    {
        // Each test starts with no texts, no models, the bot's address at the stand-in and the shipped texts counted as
        // imported (BotModelContainer.config, which the layout imports when the UI opens).
        Db(db =>
        {
            db.Set<ADW_BotTextAndVector>().ExecuteDelete();
            db.Set<ADW_BotRAGModel>().ExecuteDelete();
            db.Set<ADManagerSet>().Where(x => x.SettingName == "BotAddress" || x.SettingName == Imported).ExecuteDelete();
            db.Add(new ADManagerSet { SettingName = "BotAddress", SettingValue = LlmUrl.Value });
            db.Add(new ADManagerSet { SettingName = Imported, SettingValue = DateTime.Now.ToString("s") });
        });
    }

    private void Db(Action<ApplicationDbContext> action)
    {
        using var scope = api.Services.CreateScope();
        var db = scope.ServiceProvider.GetRequiredService<ApplicationDbContext>();
        action(db);
        db.SaveChanges();
    }

    private void SignIn(params int[] rights) =>
        JSInterop.Setup<string>("localStorage.getItem", "accessToken").SetResult($"\"{api.TokenForStoredUser(rights)}\"");

    /// <summary>Stores the texts and trains the bot on them, as the training texts' toolbar button does.</summary>
    private async Task<BotRAG> Trained(params string[] texts)
    {
        Db(db => db.AddRange(texts.Select(t => new ADW_BotTextAndVector { Purpose = t.Split(": ")[0], TextContent = t.Split(": ")[1], IsActive = true, DateAdded = DateTime.Now })));
        var rag = new BotRAG(Services.GetRequiredService<ApiHttpClientFactory>());
        Assert.True(await rag.TrainAndTransformAsync(null, await rag.LoadMergedTextsFromDBAsync(), true));
        return rag;
    }

    [Fact]
    public async Task TheMostSimilarTextIsTheContextAndAnUnrelatedQuestionGoesWithout()
    {
        SignIn();
        // An inactive text is left out of the training and never becomes the context.
        const string buildings = "Die Gebäude finden Sie in den Stammdaten unter Gebäude.";
        Db(db => db.Add(new ADW_BotTextAndVector { Purpose = "Gebäude", TextContent = buildings, IsActive = false, DateAdded = DateTime.Now }));
        var rag = await Trained(Toner, Logout);
        // A text stored without a vector (not trained yet) is loaded and never becomes the context.
        Db(db => db.Add(new ADW_BotTextAndVector { Purpose = "Gebäude", TextContent = buildings, IsActive = true, Features = null, DateAdded = DateTime.Now }));
        await rag.LoadFromDBAsync();
        Assert.NotEqual(buildings, await rag.FindMostSimilarTextAsync("Wo finde ich die Gebäude in den Stammdaten?"));
        Assert.Equal(Logout.Split(": ")[1], await rag.FindMostSimilarTextAsync("Wie kann ich mich abmelden?"));
        Assert.Equal(Toner.Split(": ")[1], await rag.FindMostSimilarTextAsync("Wo liegt der Toner?"));
        Assert.Equal("Mistral", await rag.FindMostSimilarTextAsync("Quantenphysik xyz"));
    }

    private IRenderedComponent<App> Open(string address)
    {
        Leave();
        Services.GetRequiredService<BunitNavigationManager>().NavigateTo(address);
        return Render<App>();
    }

    /// <summary>The chat at /askbot once it has loaded its history and texts (its last step scrolls to the newest message), as a user sees it before asking.</summary>
    private IRenderedComponent<App> OpenChat()
    {
        int before = JSInterop.Invocations["onNewMessage"].Count;
        var cut = Open("/askbot");
        cut.WaitForAssertion(() => Assert.True(JSInterop.Invocations["onNewMessage"].Count > before), TimeSpan.FromSeconds(10));
        return cut;
    }

    private static void Ask(IRenderedComponent<App> cut, string question)
    {
        cut.WaitForElement("#userinput").Change(question);
        cut.Find(".send-button").Click();
    }

    private string Stored()
    {
        using var scope = api.Services.CreateScope();
        return string.Concat(scope.ServiceProvider.GetRequiredService<ApplicationDbContext>().Set<ADW_BotChatHistory>().AsEnumerable().Select(h => System.Text.Encoding.UTF8.GetString(h.ChatMessage ?? [])));
    }

    private static string[] Messages(IRenderedComponent<App> cut) => cut.FindAll(".chatContainer p").Select(p => p.TextContent).ToArray();

    [Fact]
    public async Task ChatAnswersTwoQuestionsKeepsTheHistoryAndResetsIt()
    {
        SignIn();
        await Trained(Toner, Logout);
        var cut = OpenChat();
        Ask(cut, ""); // an empty question is not sent
        Ask(cut, "Wo liegt der Toner?");
        // The stand-in streams the context passage of the prompt back word by word.
        cut.WaitForAssertion(() => Assert.Equal(["Wo liegt der Toner?", Toner.Split(": ")[1]], Messages(cut)), TimeSpan.FromSeconds(10));
        Ask(cut, "Quantenphysik xyz");
        // No stored text is close: the prompt is the question alone, which the stand-in returns.
        cut.WaitForAssertion(() => Assert.Equal(["Quantenphysik xyz", "Quantenphysik xyz"], Messages(cut)[2..]), TimeSpan.FromSeconds(10));

        // Reopened, the stored history shows again; the reset clears it, on the screen and in the database.
        var history = Messages(cut);
        // The view stores each turn without awaiting it: the second turn must be in before the reopening.
        Assert.True(SpinWait.SpinUntil(() => Stored().Contains("Quantenphysik"), 5000));
        cut = OpenChat();
        cut.WaitForAssertion(() => Assert.Equal(history, Messages(cut)), TimeSpan.FromSeconds(10));
        cut.FindAll(".bot-popup-footer button").Single(b => b.TextContent.Contains("Clear chat history")).Click();
        cut.WaitForAssertion(() => Assert.Empty(Messages(cut)), TimeSpan.FromSeconds(10));
        Assert.True(SpinWait.SpinUntil(() => !Stored().Contains("Quantenphysik"), 5000));
    }

    // Found and clicked in one go: the toasts re-render the page in between.
    private static void Select(IRenderedComponent<App> cut, string text) =>
        cut.InvokeAsync(() => cut.FindAll(".dxbl-grid-table td").First(td => td.TextContent.Contains(text)).Click()).Wait();

    private static void Press(IRenderedComponent<App> cut, string text) =>
        cut.InvokeAsync(() => cut.FindAll("button").First(b => b.TextContent.Trim() == text).Click()).Wait();

    private static string Grid(IRenderedComponent<App> cut) => cut.Find(".dxbl-grid-table").TextContent;

    private T[] Rows<T>() where T : class
    {
        using var scope = api.Services.CreateScope();
        return scope.ServiceProvider.GetRequiredService<ApplicationDbContext>().Set<T>().AsNoTracking().ToArray();
    }

    [Fact]
    public void TheEditorAddressWithoutANumberShowsTheModels()
    {
        SignIn(40, 41, 117);
        var cut = Open("/boteditor/802");
        cut.WaitForAssertion(() => Assert.Contains("Training Texts", cut.Markup), TimeSpan.FromSeconds(10));
        // The same page without the number: the router hands the number in as null.
        cut.InvokeAsync(() => Services.GetRequiredService<BunitNavigationManager>().NavigateTo("/boteditor")).Wait();
        cut.WaitForAssertion(() => Assert.Contains("Models", cut.Markup), TimeSpan.FromSeconds(10));
    }

    [Fact]
    public void TrainingTextsAreListedCreatedEditedDeletedAndTrainTheModel()
    {
        // The form vectorizes a text with the active model, so the first text comes in untrained (as an import would).
        Db(db => db.Add(new ADW_BotTextAndVector { Purpose = "Drucker", TextContent = Toner.Split(": ")[1], IsActive = true, DateAdded = DateTime.Now }));
        SignIn(40, 41, 117);
        var cut = Open("/boteditor/802");
        cut.WaitForAssertion(() => Assert.Contains("Der Toner für den Drucker", Grid(cut)), TimeSpan.FromSeconds(10));

        Press(cut, "Bot mit aktiven Texten trainieren");
        cut.WaitForAssertion(() => Assert.Contains("Training erfolgreich", cut.Find(".drarira-toasts").TextContent), TimeSpan.FromSeconds(20));
        var model = Assert.Single(Rows<ADW_BotRAGModel>());
        Assert.True(model.IsActive);
        Assert.NotEmpty(Assert.Single(Rows<ADW_BotTextAndVector>()).Features);

        Press(cut, "New");
        cut.Find("#trainingtext-purpose").Change("Abmelden");
        cut.Find("#trainingtext-text").Change("Zum Abmelden klicken Sie oben rechts.");
        Press(cut, "Save");
        cut.WaitForAssertion(() => Assert.Contains("Zum Abmelden klicken Sie oben rechts.", Grid(cut)), TimeSpan.FromSeconds(10));
        Assert.Contains("The data has been saved.", cut.Find(".drarira-toasts").TextContent);

        Select(cut, "Zum Abmelden");
        Press(cut, "Edit");
        cut.WaitForAssertion(() => Assert.Equal("Zum Abmelden klicken Sie oben rechts.", cut.Find("#trainingtext-text").GetAttribute("value")), TimeSpan.FromSeconds(10));
        cut.Find("#trainingtext-text").Change("Zum Abmelden klicken Sie auf Ihren Namen.");
        Press(cut, "Save");
        cut.WaitForAssertion(() => Assert.Contains("Zum Abmelden klicken Sie auf Ihren Namen.", Grid(cut)), TimeSpan.FromSeconds(10));
        Assert.Equal(2, Rows<ADW_BotTextAndVector>().Length);

        Select(cut, "Zum Abmelden");
        Press(cut, "Delete");
        cut.WaitForAssertion(() => Assert.DoesNotContain("Zum Abmelden", Grid(cut)), TimeSpan.FromSeconds(10));
        Assert.Single(Rows<ADW_BotTextAndVector>());

        // A text without a purpose keeps its colon, when the form saves it and when the list trains again.
        const string desk = "Printer toner: order at the front desk";
        Press(cut, "New");
        cut.Find("#trainingtext-text").Change(desk);
        Press(cut, "Save");
        cut.WaitForAssertion(() => Assert.Contains("front desk", Grid(cut)), TimeSpan.FromSeconds(10));
        var saved = Rows<ADW_BotTextAndVector>().Single(t => t.TextContent.Contains("front desk"));
        Assert.Equal((desk, ""), (saved.TextContent, saved.Purpose ?? ""));
        Press(cut, "Bot mit aktiven Texten trainieren");
        cut.WaitForAssertion(() =>
        {
            var trained = Rows<ADW_BotTextAndVector>().Single(t => t.ADW_BotTextAndVectorID == saved.ADW_BotTextAndVectorID);
            Assert.NotEqual(saved.DateAdded, trained.DateAdded); // stored again by the training
            Assert.Equal((desk, ""), (trained.TextContent, trained.Purpose ?? ""));
        }, TimeSpan.FromSeconds(20));
    }

    [Fact]
    public async Task ModelVersionsAreListedEditedActivatedAndDeleted()
    {
        SignIn(40, 41, 117);
        var rag = await Trained(Toner);
        Assert.True(await rag.TrainAndTransformAsync(null, await rag.LoadMergedTextsFromDBAsync()));
        var (older, newer) = (Rows<ADW_BotRAGModel>().MinBy(m => m.ADW_BotRAGModelID), Rows<ADW_BotRAGModel>().MaxBy(m => m.ADW_BotRAGModelID));
        // A new version is stored active and the one before is switched off.
        Assert.Equal((false, true), (older.IsActive, newer.IsActive));
        var cut = Open("/boteditor/801");
        cut.WaitForAssertion(() => Assert.Contains(older.VersionName, Grid(cut)), TimeSpan.FromSeconds(10));
        Assert.Contains(newer.VersionName, Grid(cut));

        // The older version, renamed and activated; the newer one switched off.
        Edit(cut, older.VersionName, "Version Alpha", true);
        Edit(cut, newer.VersionName, newer.VersionName, false);
        Assert.Equal("Version Alpha", Rows<ADW_BotRAGModel>().Single(m => m.IsActive == true).VersionName);

        Select(cut, newer.VersionName);
        Press(cut, "Delete");
        cut.WaitForAssertion(() => Assert.DoesNotContain(newer.VersionName, Grid(cut)), TimeSpan.FromSeconds(10));
        Assert.Equal(older.ADW_BotRAGModelID, Assert.Single(Rows<ADW_BotRAGModel>()).ADW_BotRAGModelID);
    }

    [Fact]
    public void TheShippedTextsAreImportedOnceWhenTheUIOpensAndTheBotLearnsFromThem()
    {
        // A new installation: the layout imports the texts shipped with the API when the UI opens, without waiting.
        Db(db => db.Set<ADManagerSet>().Where(x => x.SettingName == Imported).ExecuteDelete());
        SignIn(40, 41, 117);
        Open("/boteditor/802");
        Assert.True(SpinWait.SpinUntil(() => Rows<ADManagerSet>().Any(x => x.SettingName == Imported), 10000));
        var cut = Open("/boteditor/802");
        cut.WaitForAssertion(() => Assert.Contains("listed in the menu under Lifecycle, Handovers / Returns.", Grid(cut)), TimeSpan.FromSeconds(10));
        Assert.Equal(3, Rows<ADW_BotTextAndVector>().Length);

        Press(cut, "Bot mit aktiven Texten trainieren");
        cut.WaitForAssertion(() => Assert.Contains("Training erfolgreich", cut.Find(".drarira-toasts").TextContent), TimeSpan.FromSeconds(20));
        Assert.True(Assert.Single(Rows<ADW_BotRAGModel>()).IsActive);
        Press(cut, "New");
        cut.Find("#trainingtext-purpose").Change("Printer");
        cut.Find("#trainingtext-text").Change("Toner for the printers is kept in the basement.");
        Press(cut, "Save");
        cut.WaitForAssertion(() => Assert.Contains("Toner for the printers", Grid(cut)), TimeSpan.FromSeconds(10));
        Assert.NotEmpty(Rows<ADW_BotTextAndVector>().Single(t => t.Purpose == "Printer").Features);

        // Opened again, the UI does not import the unchanged file again: the shipped texts keep their trained vectors.
        cut = OpenChat();
        Ask(cut, "Where are the handover receipts listed?");
        cut.WaitForAssertion(() => Assert.Equal("The handover and return receipts are listed in the menu under Lifecycle, Handovers / Returns.", Messages(cut)[1]), TimeSpan.FromSeconds(10));
        Assert.All(Rows<ADW_BotTextAndVector>(), t => Assert.NotEmpty(t.Features));
    }

    private static void Edit(IRenderedComponent<App> cut, string version, string newName, bool active)
    {
        Select(cut, version);
        Press(cut, "Edit");
        cut.WaitForAssertion(() => Assert.Equal(version, cut.Find(".drarira-modal input.drarira-textbox").GetAttribute("value")), TimeSpan.FromSeconds(10));
        cut.Find(".drarira-modal input.drarira-textbox").Change(newName);
        cut.Find(".drarira-modal input[type=checkbox]").Change(active);
        Press(cut, "Save");
        cut.WaitForAssertion(() => Assert.Empty(cut.FindAll(".drarira-modal")), TimeSpan.FromSeconds(10));
        cut.WaitForAssertion(() => Assert.Contains(newName, Grid(cut)), TimeSpan.FromSeconds(10));
    }

    [Fact]
    public async Task TheServersErrorsAndTheConnectionTestEndInTheirMessages()
    {
        var message = new DRARIRA.AssetDesk.API.BLL.Public.BotChatMessage();
        BotLLMAPIHelper Helper(string url) => new(new BotLLMAPIConnectionSetting { ApiUrl = url, ModelName = "m", Username = "", Password = "" }, "Frage", message, null, null);
        Assert.Equal((true, null), await Helper(LlmUrl.Value).TestApiConnectionAsync());

        // A path the server doesn't hold: the status is the answer.
        await Helper(LlmUrl.Value + "/wrong").ReadLLMResponseAsync();
        Assert.Equal($"ApiUrl: {LlmUrl.Value}/wrong/api/generate, Model: m, ERROR: NotFound", message.Message);

        // No server: the connection error is the answer, and the connection test fails with it.
        string closed = FreeUrl();
        await Helper(closed).ReadLLMResponseAsync();
        Assert.StartsWith($"ApiUrl: {closed} ERROR: ", message.Message);
        var (success, error) = await Helper(closed).TestApiConnectionAsync();
        Assert.False(success);
        Assert.Contains("refused", error);
    }
}
