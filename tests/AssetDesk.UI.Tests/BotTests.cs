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
        var free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        string url = $"http://127.0.0.1:{((IPEndPoint)free.LocalEndpoint).Port}";
        free.Stop();
        BotLLMServer.Start(url);
        return url;
    });

    private const string Toner = "Drucker: Der Toner für den Drucker liegt im Lager im Keller.";
    private const string Logout = "Abmelden: Zum Abmelden klicken Sie oben rechts auf Ihren Namen und dann auf Abmelden.";

    public BotTests(UiApi api) : base(api)
    {
        // Each test starts with no texts, no models and the bot's address at the stand-in.
        Db(db =>
        {
            db.Set<ADW_BotTextAndVector>().ExecuteDelete();
            db.Set<ADW_BotRAGModel>().ExecuteDelete();
            db.Set<ADManagerSet>().Where(x => x.SettingName == "BotAddress").ExecuteDelete();
            db.Add(new ADManagerSet { SettingName = "BotAddress", SettingValue = LlmUrl.Value });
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
        var rag = await Trained(Toner, Logout);
        await rag.LoadFromDBAsync();
        Assert.Equal(Logout.Split(": ")[1], await rag.FindMostSimilarTextAsync("Wie kann ich mich abmelden?"));
        Assert.Equal(Toner.Split(": ")[1], await rag.FindMostSimilarTextAsync("Wo liegt der Toner?"));
        Assert.Equal("Mistral", await rag.FindMostSimilarTextAsync("Quantenphysik xyz"));
    }

    private IRenderedComponent<App> Open(string address)
    {
        Services.GetRequiredService<BunitNavigationManager>().NavigateTo(address);
        return Render<App>();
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
        var cut = Open("/askbot");
        Ask(cut, "Wo liegt der Toner?");
        // The stand-in streams the context passage of the prompt back word by word.
        cut.WaitForAssertion(() => Assert.Equal(["Wo liegt der Toner?", Toner.Split(": ")[1]], Messages(cut)), TimeSpan.FromSeconds(10));
        Ask(cut, "Quantenphysik xyz");
        // No stored text is close: the prompt is the question alone, which the stand-in returns.
        cut.WaitForAssertion(() => Assert.Equal(["Quantenphysik xyz", "Quantenphysik xyz"], Messages(cut)[2..]), TimeSpan.FromSeconds(10));

        // Reopened, the stored history shows again; the reset clears it, also for the next opening.
        var history = Messages(cut);
        // The view stores each turn without awaiting it: the second turn must be in before the reopening.
        Assert.True(SpinWait.SpinUntil(() => Stored().Contains("Quantenphysik"), 5000));
        cut = Open("/askbot");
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
    }
}
