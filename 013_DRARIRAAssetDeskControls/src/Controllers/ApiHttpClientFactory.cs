namespace DRARIRA.AssetDesk.Controls.Controllers
{
    using System.Net;
    using System.Net.Http.Headers;
    using System.Net.Http.Json;

    using Blazored.LocalStorage;

    using DRARIRA.AssetDesk.API.Core.Response;

    using Microsoft.Extensions.Options;

    using Newtonsoft.Json;

    /// <summary>
    /// Represents a class the delivers an api client
    /// </summary>
    public class ApiHttpClientFactory
    {
        #region Attributes

        private HttpClient _apiClient;
        private ILocalStorageService _localStorageService;
        private string _apiUrl;
        private string _testUrl;

        #endregion

        #region Properties

        /// <summary>
        /// Gets a value that represents the base url that is needed to access the api
        /// </summary>
        public string BaseUrl
        {
            get
            {
                return this._apiUrl;
            }
        }

        /// <summary>
        /// Gets a value that represents the base url that is needed to access the specific test endpoint
        /// </summary>
        public string TestUrl
        {
            get
            {
                return this._testUrl;
            }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ApiHttpClientFactory"/> class.
        /// </summary>
        /// <param name="localStorage">The storage</param>
        /// <param name="appSettings">The application settings</param>
        public ApiHttpClientFactory(ILocalStorageService localStorage, IOptions<ApplicationSettings> appSettings)
        {
            _localStorageService = localStorage;
            // A missing ApiUrl becomes an empty string here, and GetAuthenticatedClient later
            // rejects it.
            _apiUrl = appSettings.Value.ApiUrl == null ? string.Empty : appSettings.Value.ApiUrl;

            _testUrl = "https://localhost:7130/redirectToLogin";

            if (_apiUrl.EndsWith("/") == false)
            {
                this._apiUrl = this._apiUrl += "/";
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Gets an httpClient that is Authenticated with the JWT Bearer
        /// </summary>
        /// <param name="setRequesAnonymous">Bool if anonymous authentication should be used</param>
        /// <returns>The http client</returns>
        /// <exception cref="ArgumentNullException">BaseUrl</exception>
        public async Task<HttpClient> GetAuthenticatedClient(bool setRequesAnonymous = false)
        {
            // One HttpClient is created lazily and reused for every later call on this instance.
            if (_apiClient == null)
            {
                if (string.IsNullOrEmpty(_apiUrl))
                {
                    throw new ArgumentNullException(nameof(_apiUrl));
                }

                _apiClient = new HttpClient { BaseAddress = new Uri(this.BaseUrl) };
            }

            // An anonymous request leaves the default headers untouched, so a token set by an
            // earlier call is still sent.
            if (setRequesAnonymous == false)
            {
                // The token is read fresh from local storage on every call, so a token stored
                // after a new login is picked up without creating a new client.
                string token = await _localStorageService.GetItemAsStringAsync("accessToken");

                // When no token is stored, any Authorization header that is already set stays on
                // the shared client.
                if (token != null)
                {
                    // Stored strings may keep their JSON quotes, so the quotes are removed. The
                    // header is only replaced when it differs from the stored token.
                    if (_apiClient.DefaultRequestHeaders?.Authorization?.ToString() != new AuthenticationHeaderValue("Bearer", token?.Replace("\"", "")).ToString())
                    {
                        if (_apiClient.DefaultRequestHeaders != null)
                        {
                            _apiClient.DefaultRequestHeaders.Authorization =
                                new AuthenticationHeaderValue("Bearer", token?.Replace("\"", ""));
                        }
                    }
                }
            }

            return _apiClient;
        }

        /// <summary>The same for a response already received.</summary>
        public Task<TValue> GetFromJsonAsync<TValue>(HttpResponseMessage response) => GetFromJsonAsync<TValue>(Task.FromResult(response));

        /// <summary>
        /// Processes the request but first checks if the user is authenticated
        /// </summary>
        /// <typeparam name="TValue">The object result</typeparam>
        /// <param name="taskResponse">The HttpRequestMessage</param>
        /// <returns>The Result object</returns>
        public async Task<TValue> GetFromJsonAsync<TValue>(Task<HttpResponseMessage> taskResponse)
        {
            // Disposing the response releases the connection whatever the status code.
            using (HttpResponseMessage response = await taskResponse.ConfigureAwait(false))
            {
                // Only a 200 status counts as success here, so other 2xx codes such as 201 or 204
                // fall through to the failure branches.
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    string result = await response.Content.ReadAsStringAsync();

                    return JsonConvert.DeserializeObject<TValue>(result);
                }
                else if (response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    // Error responses are turned into a small JSON object, so TValue needs
                    // isSuccess and errorCode members for these values to show up. The codes are
                    // 401 for unauthorized, 400 for a bad request and 600 for any other status.
                    return JsonConvert.DeserializeObject<TValue>("{\"isSuccess\":false,\"errorCode\":401}");
                }
                else if (response.StatusCode == HttpStatusCode.BadRequest)
                {
                    return JsonConvert.DeserializeObject<TValue>("{\"isSuccess\":false,\"errorCode\":400}");
                }
                else
                {
                    // Every status other than 200, 401 and 400 is reported with errorCode 600.
                    return JsonConvert.DeserializeObject<TValue>("{\"isSuccess\":false,\"errorCode\":600}");
                }
            }
        }

        /// <summary>
        /// Processes the delete Request
        /// </summary>
        /// <param name="taskResponse">The httpRequestMessage</param>
        /// <returns>The JsonResult of the process</returns>
        public async Task<JsonResponse> DeleteAsync(Task<HttpResponseMessage> taskResponse)
        {
            using (HttpResponseMessage response = await taskResponse.ConfigureAwait(false))
            {
                if (response.StatusCode == HttpStatusCode.OK)
                {
                    string result = await response.Content.ReadAsStringAsync();

                    return JsonConvert.DeserializeObject<JsonResponse>(result);
                }
                else if (response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    return new JsonResponse { IsSuccess = false, ErrorCode = API.Core.Enums.ErrorCodes.NotAuthenticated };
                }
                else
                {
                    // Any status other than 200 or 401, including 400, is reported as
                    // InternalCommunicationFailure.
                    return new JsonResponse { IsSuccess = false, ErrorCode = API.Core.Enums.ErrorCodes.InternalCommunicationFailure };
                }
            }
        }

        /// <summary>
        /// Gets the object out of the json string
        /// </summary>
        /// <typeparam name="T">The json object</typeparam>
        /// <param name="valueString">The json string</param>
        /// <returns>The object</returns>
        public T GetFromJson<T>(string valueString)
        {
            return JsonConvert.DeserializeObject<T>(valueString);
        }
        #endregion
    }
}
