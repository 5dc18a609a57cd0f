using DRARIRA.AssetDesk.API.BLL.Public;
using static DRARIRA.AssetDesk.Bot.Helper.Logging.LogToFileAssetDeskBotHelper;
using System.Net;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;


namespace DRARIRA.AssetDesk.Bot.Helper
{
    /// <summary>
    /// Configuration settings for connecting to an LLM API endpoint including network and proxy options.
    /// </summary>
    public class BotLLMAPIConnectionSetting
    {
        /// <summary>
        /// Base URL of the LLM API endpoint.
        /// </summary>
        public string? ApiUrl { get; set; }

        /// <summary>
        /// Name of the LLM model to use for generating responses.
        /// </summary>
        public string? ModelName { get; set; }

        /// <summary>
        /// Username for basic authentication to the LLM API.
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// Password for basic authentication to the LLM API.
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Defines how the HTTP client should use the network proxy (none, system, or manual).
        /// </summary>
        public TypeOfBotProxy ProxySetting { get; set; }

        /// <summary>
        /// If true, uses Windows default credentials for proxy authentication.
        /// </summary>
        public bool UseWinLogon { get; set; }

        /// <summary>
        /// Address of the proxy server to use when ProxySetting is set to ManualProxy.
        /// </summary>
        public string? ProxyAddress { get; set; }

        /// <summary>
        /// Port of the proxy server to use when ProxySetting is set to ManualProxy.
        /// </summary>
        public int ProxyPort { get; set; } = 8080;

        /// <summary>
        /// Username for proxy authentication (when UseWinLogon is false).
        /// </summary>
        public string ProxyUsername { get; set; }

        /// <summary>
        /// Password for proxy authentication (when UseWinLogon is false).
        /// </summary>
        public string ProxyPassword { get; set; }
    }

    /// <summary>
    /// Helper class to send prompts to an LLM API, stream and display the response in a chat UI.
    /// </summary>
    public class BotLLMAPIHelper
    {
        /// <summary>
        /// Holds the current user input used for sending the prompt.
        /// </summary>
        private string? _userInput;

        /// <summary>
        /// Encapsulates LLM-API settings like URL, model, credentials, and proxy config.
        /// </summary>
        private readonly BotLLMAPIConnectionSetting _botLLMAPIConnectionSetting = new();

        /// <summary>
        /// Holds the response message displayed by the bot.
        /// </summary>
        private BotChatMessage? _botChatMessage;

        /// <summary>
        /// Callback that adds a bot message to the chat UI.
        /// </summary>
        private readonly Action<BotChatMessage>? _addBotChatMessageAction;

        /// <summary>
        /// Callback to trigger UI re-render on changes.
        /// </summary>
        private readonly Action? _refreshStateHasChanged;

        /// <summary>
        /// Indicates whether the __current chat message__ has already been shown.
        /// </summary>
        private bool _addMessage;

        /// <summary>
        /// Holds the LLM-API URL.
        /// </summary>
        private string? _url;

        /// <summary>
        /// Holds the database prompt, which can be set to provide additional context for the LLM.
        /// </summary>
        private string _dbPrompt = string.Empty;


        /// <summary>
        /// Initializes the LLM API helper with server config, user prompt, and message handling functions.
        /// </summary>
        public BotLLMAPIHelper(BotLLMAPIConnectionSetting botLLMAPIConnectionSetting, string userInput, BotChatMessage botChatMessage, Action<BotChatMessage>? onAddBotChatMessage, Action? onRefreshStateHasChanged, string? dbPrompt = null)
        {
            // Setting of LLM-API URL and model settings.
            _botLLMAPIConnectionSetting = botLLMAPIConnectionSetting;
            _url = _botLLMAPIConnectionSetting.ApiUrl;
            if (_url != null && !_url.EndsWith("/api/generate"))
                _url += "/api/generate";

            // User input from the user, which is processed by the LLM.
            _userInput = userInput;

            // Chat message object to hold the response from the LLM.
            botChatMessage.Sender = "bot";
            _botChatMessage = botChatMessage;
            _addBotChatMessageAction = onAddBotChatMessage;
            _refreshStateHasChanged = onRefreshStateHasChanged;
            // A null or empty dbPrompt leaves _dbPrompt empty, and the user input is then sent
            // without the wrapper.
            if (!string.IsNullOrEmpty(dbPrompt))
                _dbPrompt = dbPrompt;
        }

        /// <summary>
        /// Sends the user prompt to the LLM API and streams tokens into the bot message.
        /// </summary>
        public async Task ReadLLMResponseAsync() 
        {
            // Without input or a target message there is nothing to send or show, so the method
            // returns without any UI update.
            if (_userInput == null || _botChatMessage == null) 
                return;

            try
            {
                // Only add database prompt if it is set.
                if (!string.IsNullOrEmpty(_dbPrompt))
                    _userInput = $"Du bist ein Assistent für die Software 'Asset.Desk WEB'. Nutze nur die folgende Info, um die Anfrage zu beantworten. Antworte in eigenen Worten, erfinde aber nichts weiter dazu und halluziniere nicht. Antworte kurz und freundlich. Info: {_dbPrompt} Jetzt beantworte die folgende Anfrage: {_userInput}";
                
                var client = CreateHttpClient(_botLLMAPIConnectionSetting);
                // The client is new for every call, so this timeout applies to this request only.
                // Because of ResponseHeadersRead it also limits the time spent reading the
                // streamed body.
                client.Timeout = TimeSpan.FromSeconds(120);

                var payload = new { model = _botLLMAPIConnectionSetting.ModelName, prompt = _userInput, stream = true };
                string jsonContent = JsonSerializer.Serialize(payload);
                var content = new StringContent(jsonContent, Encoding.UTF8, "application/json");

                var request = new HttpRequestMessage(HttpMethod.Post, _url) { Content = content };
                // ResponseHeadersRead returns as soon as the headers arrive, so the body can be
                // read as a stream while tokens keep coming. With the default option the whole
                // answer would be buffered before anything is shown.
                var response = await client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead);

                // Any status other than 200 is shown as the bot's answer and logged. The body is
                // not read, so the server's own error text is not included.
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    string errorLog = $"ApiUrl: {_url}, Model: {_botLLMAPIConnectionSetting.ModelName}, ERROR: {response.StatusCode}";
                    LOGFILE._LogToFile(errorLog, true, false);

                    _botChatMessage.Message = errorLog;

                    AddRefreshMessageToChat();
                    return;
                }

                using var stream = await response.Content.ReadAsStreamAsync();
                using var reader = new StreamReader(stream);

                while (!reader.EndOfStream)
                {
                    string? line = await reader.ReadLineAsync();
                    if (!string.IsNullOrWhiteSpace(line))
                    {
                        try
                        {
                            // Each non-blank line of the stream is parsed as its own JSON object,
                            // so the server is expected to send one object per line. A line with
                            // no "response" property is skipped and adds nothing to the message.
                            var json = JsonSerializer.Deserialize<JsonElement>(line);
                            if (json.TryGetProperty("response", out JsonElement tokenElement))
                            {
                                _botChatMessage.Message += tokenElement.GetString();
                                // The message is added to the chat only on the first call; every
                                // later token just triggers a re-render of the same message
                                // object. This works because the chat holds the reference that
                                // keeps being appended to.
                                AddRefreshMessageToChat();
                            }
                        }
                        catch (JsonException jsonException)
                        {
                            // A malformed line replaces everything streamed so far with the error
                            // text, and the loop keeps reading. Any later valid line is appended
                            // after that error text.
                            _botChatMessage.Message = $"ERROR: {jsonException.Message}";
                            LOGFILE._LogToFile(jsonException);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // The message uses the configured ApiUrl rather than _url, so it shows the URL
                // without the "/api/generate" suffix.
                string errorMessage = $"ApiUrl: {_botLLMAPIConnectionSetting.ApiUrl} ERROR: {exception.Message}";
                LOGFILE._LogToFile(exception);
                // This overwrites any tokens already streamed before the failure with the error
                // text.
                _botChatMessage.Message = errorMessage;

                AddRefreshMessageToChat();
            }
        }

        /// <summary>
        /// Creates an HttpClient configured with authentication and proxy options.
        /// </summary>
        private HttpClient CreateHttpClient(BotLLMAPIConnectionSetting botLLMAPIConnectionSetting)
        {
            HttpClient httpClient;

            // Proxy settings
            switch (botLLMAPIConnectionSetting.ProxySetting)
            {
                case TypeOfBotProxy.StandardProxy:
                    var systemHandler = new HttpClientHandler()
                    {
                        Proxy = WebRequest.GetSystemWebProxy(),
                        UseProxy = true
                    };

                    httpClient = new HttpClient(systemHandler);
                    break;
                case TypeOfBotProxy.ManualProxy:
                    // An empty ProxyAddress is passed on as an empty host, and the failure only
                    // shows up when the request is sent.
                    var webProxy = new WebProxy(botLLMAPIConnectionSetting.ProxyAddress ?? string.Empty, botLLMAPIConnectionSetting.ProxyPort)
                    {
                        BypassProxyOnLocal = false,
                        UseDefaultCredentials = botLLMAPIConnectionSetting.UseWinLogon,
                        Credentials = botLLMAPIConnectionSetting.UseWinLogon ? CredentialCache.DefaultCredentials : new NetworkCredential(botLLMAPIConnectionSetting.ProxyUsername, botLLMAPIConnectionSetting.ProxyPassword),
                    };

                    var proxyhandler = new HttpClientHandler()
                    {
                        Proxy = botLLMAPIConnectionSetting.ProxySetting == TypeOfBotProxy.StandardProxy ? WebRequest.GetSystemWebProxy() : webProxy,
                        UseProxy = true
                    };

                    httpClient = new HttpClient(proxyhandler);
                    break;
                case TypeOfBotProxy.NoProxy:
                    httpClient = new HttpClient(new HttpClientHandler() { UseProxy = false });
                    break;
                // Unknown proxy values fall back to a plain client, which still uses the default
                // system proxy behaviour of HttpClient.
                default:
                    httpClient = new HttpClient();
                    break;
            }

            // If credentials are configured, add them to the HTTP headers
            if (botLLMAPIConnectionSetting.Username != string.Empty &&
                botLLMAPIConnectionSetting.Password != string.Empty)
            {
                // ASCII encoding turns non-ASCII characters in the credentials into '?', so such
                // passwords will not match on the server. For example, "a:b" encodes to "YTpi".
                var byteArray = Encoding.ASCII.GetBytes(botLLMAPIConnectionSetting.Username + ":" + botLLMAPIConnectionSetting.Password);
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(byteArray));
            }

            return httpClient;
        }

        /// <summary>
        /// Adds the final bot message to the UI and triggers a re-render.
        /// </summary>
        private void AddRefreshMessageToChat()
        {
            // The guard ensures the message is added to the chat once at most, however many tokens
            // arrive. It is only set after a non-null message has been handed over, so an empty
            // first call can still add it later.
            if (!_addMessage)
            {
                if (_botChatMessage?.Message != null)
                {
                    // Set timestamp of the bot message.
                    _botChatMessage.Timestamp = DateTime.Now.ToString();
                    _addBotChatMessageAction?.Invoke(_botChatMessage);
                    _addMessage = true;
                }
            }

            _refreshStateHasChanged?.Invoke();
        }

        #region Test API connection

        /// <summary>
        /// Tests LLM API connection by sending a dummy prompt.
        /// </summary>
        public async Task<(bool Success, string? ErrorMessage)> TestApiConnectionAsync(string? testPrompt = "Ping")
        {
            try
            {
                var client = CreateHttpClient(_botLLMAPIConnectionSetting);

                // stream = false makes the server return one complete JSON body. Only the status
                // code is checked here and the body is ignored.
                var payload = new { model = _botLLMAPIConnectionSetting.ModelName, prompt = testPrompt, stream = false };

                string jsonContent = JsonSerializer.Serialize(payload);
                var content = new StringContent(jsonContent, Encoding.UTF8, "application/json");

                // No timeout is set here, so the HttpClient default applies, unlike the 120
                // seconds used for real requests.
                var response = await client.PostAsync(_url, content);

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    return (true, null);
                }
                else
                {
                    var failureLog = $"Test of LLM-API-Connection failed — ApiUrl: {_url}, Model: {_botLLMAPIConnectionSetting.ModelName}, Status: {response.StatusCode}";
                    LOGFILE._LogToFile(failureLog, true, false);

                    return (false, failureLog);
                }
            }
            catch (Exception exception)
            {
                LOGFILE._LogToFile(exception);
                return (false, exception.Message);
            }
        }

        #endregion
    }

    /// <summary>
    /// Represents raw textual data for LLM processing.
    /// </summary>
    public class TextData
    {
        /// <summary>
        /// The textual input data.
        /// </summary>
        public string? Text { get; set; }
    }

    /// <summary>
    /// Represents vectorized textual data for ML.NET processing.
    /// </summary>
    public class VectorData
    {
        /// <summary>
        /// Feature vector derived from input text, used in ML training and prediction.
        /// </summary>
        [Microsoft.ML.Data.VectorType(128)]
        public float[]? Features { get; set; }
    }
}
