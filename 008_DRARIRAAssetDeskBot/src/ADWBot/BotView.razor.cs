/*
 * Runs a chat page in which the user's question is matched against a retrieval model loaded from
 * the database and then sent, with that match, to a language model whose reply is streamed into
 * the visible chat. On start the stored chat history is loaded first, then the retrieval model;
 * sending is blocked from producing a bot reply until that model exists. Each turn's user and bot
 * messages go into the shared _chatHistoryList for display and are also serialized as one JSON
 * pair and stored through the API. Further handlers reset the history, navigate to the bot editor
 * pages, run a console test of the retrieval model and trigger a model file export.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.Public;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Bot.Keys;
using DRARIRA.AssetDesk.Bot.Logging;
using DRARIRA.CommonFunct.Classes;
using DRARIRA.Controls.Controls;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Microsoft.VisualBasic;
using System.Linq.Expressions;
using System.Net.Http.Json;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.Controls.Controls;
using DRARIRA.AssetDesk.Bot.Helper;
using DRARIRA.Controls.Controls.Common;
using DRARIRA.AssetDesk.Bot.Resources;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.License;
using DRARIRA.AssetDesk.Controls.Controllers;
using System.Text;

namespace DRARIRA.AssetDesk.Bot.ADWBot
{
    public partial class BotView : DRARIRAEditFormTemplateAPI
    {
        /// <summary>
        /// Stays null until OnInitializedAsync has loaded it; SendUserInput checks for null and
        /// then gets no answer, so no bot reply is produced.
        /// </summary>
        private BotRAG? _botRAG;

        //für Lumi
        [CascadingParameter]
        DRARIRAPopupMessageBox? _popupMessageBox { get; set; }
        [CascadingParameter]
        public LicenseDataManagerAssetDesk? LicenseData { get; set; }

        /// <summary>
        /// Starts true, so the chat is shown by default.
        /// </summary>
        private bool _showChat { get; set; } = true;

        /// <summary>
        /// Text of the input box; SendUserInput clears it once a message has been captured.
        /// </summary>
        public string userInput { get; set; } = string.Empty;

        [CascadingParameter(Name = "LoginUser")]
        protected UserIOModel LoginUser { get; set; }

        //für LUMI Chat history
        private ADW_BotChatHistoryIOModel? _chatHistory { get; set; }

        /// <summary>
        /// Starts as an empty list so messages can be added before any history loads;
        /// LoadChatHistory replaces it with the deserialized stored list.
        /// </summary>
        private List<BotChatMessage>? _chatHistoryList { get; set; } = new List<BotChatMessage>();

        /// <summary>
        /// Set true while a message is processed and cleared again in SendUserInput's finally block
        /// or as soon as the bot reply refreshes the view.
        /// </summary>
        private bool _loadingPanelVisible { get; set; }
        private string? _loadingPanelCaption { get; set; }

        [CascadingParameter]
        private EventCallback<DRARIRAToastNotificationArguments> _showToastNotification { get; set; }


        /// <summary>
        /// History is loaded before the retrieval model, so a user can see past messages even while
        /// the model is still loading.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            #region LUMI Chat History
            await LoadChatHistory();
            #endregion LUMI Chat History

            _botRAG = new(apiHttpClient);
            await _botRAG.LoadFromDBAsync();

            // Calls the page's onNewMessage JavaScript function, the same call made after each
            // message and bot refresh.
            await JS.InvokeVoidAsync("onNewMessage");
        }


        #region OnKeyUp
        protected async Task OnKeyUp(KeyboardEventArgs e)
        {
            // Only the Enter key sends; other keys just update the bound text.
            if (e.Key == "Enter")
            {
                await OnSearch();
            }
        }


        private async Task OnSearch()
        {
            await SendUserInput(userInput);
        }
        #endregion OnKeyUp

        /// <summary>
        /// The parameter shadows the userInput property: the parameter carries the text being sent,
        /// while this.userInput is the input box that gets cleared.
        /// </summary>
        private async Task SendUserInput(string userInput)
        {

            _loadingPanelCaption = "Lade...";
            _loadingPanelVisible = true;
            await InvokeAsync(StateHasChanged);
            // Awaiting a short delay yields so the loading panel can render before the slower work
            // starts.
            await Task.Delay(1);
            #region send message to bot
            try
            {
                try
                {
                    // An empty input skips all work, and the finally block still hides the panel.
                    if (!string.IsNullOrEmpty(userInput))
                    {

                        #region UserChat
                        // Holds only this turn's user and bot messages; it is what gets stored,
                        // not the full history.
                        List<BotChatMessage> _botChatMessages = new List<BotChatMessage>();

                        var currentMessage = new BotChatMessage
                        {
                            Sender = "user",
                            Message = userInput,
                            Timestamp = DateTime.Now.ToString()
                        };

                        // Quotes, slashes and backslashes are removed only from the text sent
                        // onward; the displayed message keeps the original wording, so for example
                        // He said "hi" is shown with quotes but queried as He said hi.
                        userInput = System.Text.RegularExpressions.Regex.Replace(userInput, "[\"'/\\\\]", "");

                        _botChatMessages.Add(currentMessage);
                        _chatHistoryList?.Add(currentMessage);

                        // Clearing the box before the model call lets the user see the input reset
                        // while the answer is still being computed.
                        this.userInput = string.Empty;
                        await InvokeAsync(StateHasChanged);

                        #endregion UserChat

                        await Task.Delay(1);
                        #region BotChat

                        #region compute BotAnswer
                        string botAnswer = string.Empty;

                        if (_botRAG != null)
                            botAnswer = await _botRAG.FindMostSimilarTextAsync(userInput);

                        // With no retrieval match the method leaves early: the user message stays
                        // in the visible history, but no bot message is created and nothing is
                        // stored, while the finally block still runs.
                        if (botAnswer == null || botAnswer == string.Empty)
                        {
                            LogToFileAssetDeskBot.LOGFILE._LogToFile("botAnswer NULL or empty");
                            return;
                        }
                        #endregion compute BotAnswer

                        #region add stream answer

                        // The variable is reused for the bot message, which is handed to the
                        // helper and afterwards added to this turn's pair.
                        BotChatMessage chatMessageB = new();
                        chatMessageB.Sender = "bot";
                        currentMessage = chatMessageB;

                        // Each connection value is read from settings, with the second argument
                        // used as the default when unset.
                        var botAddress = await ADManagerSetClassic.GetValueString("BotAddress", "http://localhost:11434");
                        var model = await ADManagerSetClassic.GetValueString("BotLLM", "marco/em_german_mistral_v01");
                        var botUsername = await ADManagerSetClassic.GetValueString("BotAddressUserName", "");
                        // Stored passwords are decoded before use; the proxy password below is
                        // handled the same way.
                        var botPassword = PasswordEncodingHelper.PasswordDecode(await ADManagerSetClassic.GetValueString("BotAddressPassword", ""));

                        // Configure the connection setting
                        var setting = new BotLLMAPIConnectionSetting()
                        {
                            ApiUrl = botAddress,
                            ModelName = model,
                            Username = botUsername,
                            Password = botPassword,
                            ProxySetting = (TypeOfBotProxy)(await ADManagerSetClassic.GetValueInt("BotProxySetting", (int)TypeOfBotProxy.NoProxy)),
                            UseWinLogon = await ADManagerSetClassic.GetValueBool("BotProxyUseWinLogon", false),
                            ProxyAddress = await ADManagerSetClassic.GetValueString("BotProxyAddress", ""),
                            ProxyPort = await ADManagerSetClassic.GetValueInt("BotProxyPort", 8080),
                            ProxyUsername = await ADManagerSetClassic.GetValueString("BotProxyUsername", ""),
                            ProxyPassword = PasswordEncodingHelper.PasswordDecode(await ADManagerSetClassic.GetValueString("BotProxyPassword", "")),
                        };

                        // Instantiate the helper class
                        var llmHelper = new BotLLMAPIHelper(setting, userInput, currentMessage, AddBotChatMessage, RefreshStateHasChanged, botAnswer == "Mistral" ? null : botAnswer);

                        // Call the method to read the response from the API
                        await llmHelper.ReadLLMResponseAsync();

                        _botChatMessages.Add(currentMessage);

                        #endregion end stream 

                        #endregion BotChat

                        #region StoreChats

                        // The pair is serialized to JSON and then to UTF-8 bytes, the form
                        // LoadChatHistory decodes back into a list.
                        var jsonHistory = new JsonSerialization().Serialize(_botChatMessages);

                        ADW_BotChatHistoryIOModel historyEntry = new ADW_BotChatHistoryIOModel();
                        historyEntry.ChatMessage = System.Text.Encoding.UTF8.GetBytes(jsonHistory);

                        var httpAPI = await GetAuthenticatedClient(apiHttpClient);
                        var response = httpAPI.PutAsJsonAsync<ADW_BotChatHistoryIOModel>($"ADW_BotChatHistory/StoreUserChatHistory", historyEntry);

                        #endregion StoreChats
                    }
                }
                catch (Exception ex)
                {
                    // Any failure during the turn is logged to file and shown in a popup that
                    // names the log file.
                    Logging.LogToFileAssetDeskBot.LOGFILE._LogToFile(ex);
                    await _popupMessageBox.ShowError(ex.Message, LogToFileAssetDeskBot.LOGFILE.LogFileName);
                }
            }
            finally
            {
                // Runs on every path, including the early return and errors, so the loading panel
                // never stays visible after a send.
                _loadingPanelVisible = false;
                await JS.InvokeVoidAsync("onNewMessage");
            }
            #endregion send message to bot
        }



        /// <summary>
        /// Called by the LLM helper to put the bot message into the visible history.
        /// </summary>
        private void AddBotChatMessage(BotChatMessage currentMessage)
        {
            _chatHistoryList?.Add(currentMessage);
        }

        /// <summary>
        /// Called by the LLM helper as the reply arrives; it hides the loading panel, re-renders
        /// and notifies the page's JavaScript, and any exception is swallowed so a failed refresh
        /// does not end the reply.
        /// </summary>
        private async void RefreshStateHasChanged()
        {
            try
            {
                _loadingPanelVisible = false;
                StateHasChanged();
                await JS.InvokeVoidAsync("onNewMessage");
            }
            catch
            {
            }
        }


        #region BOT History
        /// <summary>
        /// On success the stored bytes are decoded as UTF-8 JSON and become the visible history,
        /// and _chatHistory keeps the record whose ID ResetChat deletes. An unauthorized result
        /// removes the access token and forces a reload to the login page; any other result shows
        /// an error popup.
        /// </summary>
        private async Task LoadChatHistory()
        {
            #region get stored chats from API

            var httpClient = await GetAuthenticatedClient(apiHttpClient);
            var request = httpClient.GetAsync("ADW_BotChatHistory/GetUserChatHistory");
            var response = await apiHttpClient.GetFromJsonAsync<JsonResponse<ADW_BotChatHistoryIOModel>>(request);

            if (response?.IsSuccess == true)
            {
                #region add to collection

                _chatHistory = response?.Data;
                if (_chatHistory?.ChatMessage != null) //rehydrate
                {
                    var history = System.Text.Encoding.UTF8.GetString(_chatHistory.ChatMessage);
                    _chatHistoryList = new JsonSerialization().Deserialize<List<BotChatMessage>>(history);
                }
                #endregion
            }
            else if (response?.ErrorCode == ErrorCodes.Unauthorized) //sessionexception
            {
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
            }
            else
            {
                await _popupMessageBox.ShowError(request, response?.Message);
            }

            #endregion
        }


        /// <summary>
        /// The visible history is always cleared; the stored record is deleted only when one was
        /// loaded at start.
        /// </summary>
        private async Task ResetChat()
        {
            userInput = string.Empty;
            _chatHistoryList?.Clear();

            if (_chatHistory != null)
            {
                var httpAPI = await GetAuthenticatedClient(apiHttpClient);
                var request = httpAPI.DeleteAsync($"ADW_BotChatHistory/{_chatHistory.ADW_BotChatHistoryID}");
                var response = await apiHttpClient.DeleteAsync(request);
            }

        }
        #endregion BOT History

        #region BOTEditor
        private void NavigateToRAGModels()
        {
            // The enum value is cast to its number to form the route segment of the editor page.
            NavigationManager.NavigateTo($"/boteditor/{(int)BotEditorRenderStyle.RAGModelEditor}", forceLoad: false);
        }

        private void NavigateToTrainingTexts()
        {
            NavigationManager.NavigateTo($"/boteditor/{(int)BotEditorRenderStyle.TrainigTextsEditor}", forceLoad: false);
        }
        #endregion BotEditor

        #region BotRAG

        /// <summary>
        /// Queries used only by RunRAGTest.
        /// </summary>
        private string[] testQueries = new string[]
{
    "Wie funktioniert das Abmelden?",
    "Was kann die Software?",
    "Wer bist du?",
    "Wo kann ich mich abmelden?",
    "Wie geht das mit der Abmeldung?",
    "Stelle dich vor!",
    "Was genau ist Asset.DeskWEB?",
    "Wo finde ich die Gebäude?",
    "Wie kann ich einen Übergabebeleg erzeugen?",
    "Erkläre mir die Performance View",
    "Wer hat dich entwickelt?",
    "Wie kann ich den Service erreichen?"
};



        /// <summary>
        /// Uses its own BotRAG instance, separate from _botRAG, loads it from the database and
        /// writes each test query with its matched answer to the console, separated by lines of 50
        /// dashes.
        /// </summary>
        public async Task RunRAGTest()
        {
            BotRAG botRAG = new(apiHttpClient);
            // Lade das Modell und die vorab berechneten Vektoren aus der Datenbank
            Console.WriteLine("Lade Modell und Vektoren aus der Datenbank...");
            await botRAG.LoadFromDBAsync();

            Console.WriteLine("###################################");
            Console.WriteLine();


            Console.WriteLine("Teste die Abfragefunktionalität:");
            foreach (var query in testQueries)
            {
                string ergebnis = await botRAG.FindMostSimilarTextAsync(query);
                Console.WriteLine("Testfrage: " + query);
                Console.WriteLine("Antwort: " + ergebnis);
                Console.WriteLine(new string('-', 50));
            }


        }
        #endregion BotRAG


        /// <summary>
        /// Success shows the saved-data toast; an unauthorized result clears the token and goes to
        /// login, as in LoadChatHistory, and other results show an error popup.
        /// </summary>
        private async Task ExportBotModelFile()
        {
            var httpAPI = await GetAuthenticatedClient(apiHttpClient);
            var request = httpAPI.GetAsync("ADW_BotModelImporter/ExportBotModelFile");
            var response = await apiHttpClient.GetFromJsonAsync<JsonResponse>(request);

            if (response?.IsSuccess == true)
            {
                await _showToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments { ShowSavedDataSuccess = true });
            }
            else if (response?.ErrorCode == ErrorCodes.Unauthorized) //sessionexception
            {
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
            }
            else
            {
                await _popupMessageBox.ShowError(request, response?.Message);
            }
        }

    }
}
