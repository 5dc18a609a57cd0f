/*
 * Renders the login page and signs the user in. The form fields write into `user`, and `EditForm`
 * validates it against its data annotations. A valid submit posts the username and password to
 * "Authentication/login". On success the returned token is stored in local storage under
 * "accessToken" and the browser navigates to "/". On failure, a server error code becomes a
 * localized message in the red panel under the form, and in some cases the popup is shown as well.
 * The markup is built by hand with fixed sequence numbers. What appears is controlled by three
 * flags: `isLoading`, `displayErrorMessage` and `displayValidationErrorMessages`.
 */
using System;
using System.Threading.Tasks;
using Blazored.LocalStorage;
using DRARIRA.CommonFunct.Classes;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using AssetManagerUI.Resources;
using AssetManagerUI.Shared;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.MainLayout;
using DRARIRA.Controls.Controls.Common;
using Newtonsoft.Json;
using System.Net.Http;
using System.Net.Http.Json;

namespace AssetManagerUI.Pages
{
    /// <summary>
    /// The page is reachable without an authenticated user and uses `LoginLayout` instead of the
    /// normal layout.
    /// </summary>
    [AllowAnonymous]
    [Layout(typeof(LoginLayout))]
    [Route("/login")]
    public class Login : ComponentBase
    {
        [Inject]
        private ProtectedLocalStorage ProtectedLocalStore { get; set; }
        [Inject]
        private NavigationManager NavManager { get; set; }
        [Inject]
        private ILocalStorageService LocalStorage { get; set; }
        [Inject]
        private AuthenticationStateProvider AuthStateProvider { get; set; }
        [Inject]
        private HttpClient HttpClient { get; set; }

        [Inject]
        private LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject]
        private DictionaryHelper DBDictionary { get; set; }

        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; }

        [Inject]
        NavigationManager Navigation { get; set; }
        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        /// <summary>
        /// This is the model bound to the `EditForm`. The two input binders in `BuildFormFields`
        /// write straight into `Username` and `Password`.
        /// </summary>
        [Parameter]
        public UserLoginIOModel user { get; set; } = new UserLoginIOModel();

        [Inject]
        private DRARIRA.AssetDesk.Controls.Controllers.ApiHttpClientFactory apiHttpClient { get; set; }
        [Inject]
        private HttpClient httpClient { get; set; }

        private Lazy<IJSObjectReference> GetBrowserCulture = new Lazy<IJSObjectReference>();

        /// <summary>
        /// `errorCode` holds the last server error code, and `errorMessage` holds the text shown in
        /// the red panel while `displayErrorMessage` is true.
        /// </summary>
        private int errorCode;
        private string errorMessage;

        private bool displayValidationErrorMessages = false;
        /// <summary>
        /// `PopupMessageBox` is set by the reference capture in `BuildRenderTree`, so it is null
        /// until the first render completes, which is why each use checks for null.
        /// </summary>
        private DRARIRAPopupMessageBox PopupMessageBox { get; set; }
        private bool displayErrorMessage { get; set; } = false;

        [Inject]
        private ProtectedSessionStorage ProtectedSessionStore { get; set; }

        /// <summary>
        /// `isLoading` is passed as `Visible` to the loading panel that wraps the form.
        /// </summary>
        private bool isLoading = false;
        [CascadingParameter]
        private Task<AuthenticationState> authenticationStateTask { get; set; }

        /// <summary>
        /// `DisposeAsync` disposes the JS object only if `Value` was already created, so disposing
        /// never creates it.
        /// </summary>
        public async ValueTask DisposeAsync()
        {
            if (GetBrowserCulture.IsValueCreated)
            {
                await GetBrowserCulture.Value.DisposeAsync();
            }
        }

        /// <summary>
        /// Handles a submit that passed DataAnnotations validation: posts the credentials, then
        /// either stores the token and navigates away or sets errorMessage for the panel below the
        /// form. If the HTTP call or deserialization throws, its message is set there instead.
        /// isLoading is cleared on every path, so the loading panel stops blocking the form.
        /// </summary>
        protected async Task HandleValidSubmit()
        {
            // The loading panel is turned on and a render is requested. The one-millisecond delay
            // yields so the renderer can paint the panel before the network call starts.
            isLoading = true;
            StateHasChanged();


            await Task.Delay(1);
            displayValidationErrorMessages = false;

            // Only `Username` and `Password` are copied into the request body, not the bound model
            // instance itself.
            var request = new UserLoginIOModel
            {
                Username = user.Username,
                Password = user.Password
            };

            try
            {
                // The login request is made with `setRequesAnonymous: true`.
                var client = await apiHttpClient.GetAuthenticatedClient(setRequesAnonymous: true);

                var response = await client.PostAsJsonAsync("Authentication/login", request);


                // For a non-2xx status, the panel text is built from the response's `ToString()`.
                // The popup also shows the response if it has been rendered.
                if (!response.IsSuccessStatusCode)
                {
                    isLoading = false;
                    errorMessage = response.ToString().GetStringByCharAndNumberFROMLeft(",", 2);
                    displayErrorMessage = true;

                    if (PopupMessageBox != null)
                        await PopupMessageBox.ShowError(response);
                }
                else
                {
                    displayErrorMessage = false;
                    var result = await response.Content.ReadAsStringAsync();
                    var responseInfo = JsonConvert.DeserializeObject<DRARIRA.AssetDesk.API.Core.Response.JsonResponse<UserIOModel>>(result);

                    // A 2xx body can still report failure through `IsSuccess`. When it succeeds,
                    // the token is stored even if `Data` is null, in which case a null value is
                    // written.
                    if (responseInfo != null && responseInfo.IsSuccess)
                    {
                        var accessToken = responseInfo.Data?.Tkn;
                        await LocalStorage.SetItemAsync("accessToken", accessToken);

                        // The result of this call is discarded. It runs only after the token has
                        // been written.
                        await AuthStateProvider.GetAuthenticationStateAsync();

                        displayErrorMessage = false;
                        // `forceLoad: false` navigates inside the running app instead of reloading
                        // the page.
                        NavManager.NavigateTo("/", forceLoad: false);
                    }
                    else if (responseInfo != null)
                    {
                        // Example: code 604 or 606 gives the same login error text. Code 635 with
                        // `Message` "x" gives "Active Directory: x", and falls back to the
                        // resource text when `Message` is null.
                        errorCode = (int)responseInfo.ErrorCode;
                        switch (errorCode)
                        {
                            case 604:
                            case 606:
                                errorMessage = LocalizationRESX.Login_UserLoginError;
                                break;
                            case 622:
                                errorMessage = LocalizationRESX.LicenseNotFound;
                                break;
                            case 623:
                                errorMessage = LocalizationRESX.LicenseExpired;
                                break;
                            case 624:
                                errorMessage = LocalizationRESX.LicenseBroken;
                                break;
                            case 625:
                                errorMessage = LocalizationRESX.LicenseVersionInvalid;
                                break;
                            case 634:
                                errorMessage = LocalizationRESX.Login_UserLoginInactive;
                                break;
                            case 635:
                                errorMessage = responseInfo.Message != null
                                    ? "Active Directory: " + responseInfo.Message
                                    : LocalizationRESX.Login_UserLogin_ActiveDictory_Error;
                                break;
                            // For unlisted codes, `errorMessage` is left as it was and the server
                            // message goes to the popup. The panel is still switched on below.
                            default:
                            {
                                if (PopupMessageBox != null)
                                    await PopupMessageBox.ShowError(response, responseInfo.Message);
                                break;
                            }
                        }

                        displayErrorMessage = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // An unreachable server or an answer that is not JSON is shown in the same box as a
                // refused login.
                errorMessage = ex.Message;
                displayErrorMessage = true;
            }

            // No explicit `StateHasChanged` is needed here, because an `EventCallback` handler
            // re-renders the component when its task completes.
            isLoading = false;
        }

        /// <summary>
        /// `HandleInvalidSubmit` swaps the server error panel for the validation summary. Since
        /// each submit handler clears the other flag, only one of the two panels is visible after a
        /// submit.
        /// </summary>
        protected void HandleInvalidSubmit(EditContext context)
        {
            displayErrorMessage = false;
            displayValidationErrorMessages = true;
        }

        /// <summary>
        /// Sequence numbers are fixed literals that are unique across `BuildRenderTree`,
        /// `BuildLoginPanel` and `BuildFormFields`. The diff matches elements by them, so changing
        /// or reusing a number changes how updates are applied.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MainLayoutStyle>(0);
            builder.CloseComponent();
            builder.AddMarkupContent(1, "\r\n\r\n");

            builder.OpenComponent<DRARIRAPopupMessageBox>(2);
            // The captured instance is kept so `HandleValidSubmit` can call `ShowError` on it.
            builder.AddComponentReferenceCapture(3, value => PopupMessageBox = (DRARIRAPopupMessageBox)value);
            builder.CloseComponent();
            builder.AddMarkupContent(4, "\r\n\r\n");

            builder.OpenComponent<DRARIRALoadingPanel>(5);
            // The form is always in the tree as the panel's child content. `IsContentBlocked` is
            // set to true while `Visible` follows `isLoading`.
            builder.AddComponentParameter(6, "Visible", isLoading);
            builder.AddComponentParameter(7, "IsContentBlocked", true);
            builder.AddComponentParameter(8, "Text", LocalizationRESX.OnLoading);
            builder.AddAttribute(9, "ChildContent", new RenderFragment(BuildLoginPanel));
            builder.CloseComponent();
        }

        private void BuildLoginPanel(RenderTreeBuilder builder)
        {
            builder.OpenElement(10, "div");
            // The outer grid has two columns: the form column built below and the logo column
            // added at the end.
            builder.AddAttribute(11, "class", "grid w-1/2 h-1/2 mx-auto my-12 grid-cols-2 grid-rows-[5rem_1fr] bg-loginTitleBackground bg-greyDark3 bg-cover shadow-md text-center align-items-center p-24 m-auto rounded-2 b");
            builder.AddMarkupContent(12, "<div class=\"row-span-1 col-start-1 col-end-3 my-auto \"><h2 class=\"uppercase my-auto mx-8 text-4xl font-bold tracking-widest text-white decoration-transparent\">Asset.Desk WEB</h2></div>\r\n\r\n        ");

            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "p-8");

            builder.OpenComponent<EditForm>(15);
            builder.AddComponentParameter(16, "Model", user);
            builder.AddComponentParameter(17, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, new Func<Task>(HandleValidSubmit)));
            builder.AddComponentParameter(18, "OnInvalidSubmit", EventCallback.Factory.Create<EditContext>(this, new Action<EditContext>(HandleInvalidSubmit)));
            // The lambda ignores the `EditContext` and returns `BuildFormFields` as the fragment
            // for every render of the form.
            builder.AddAttribute(19, "ChildContent", new RenderFragment<EditContext>(context => BuildFormFields));
            builder.CloseComponent();

            // The server error panel is drawn after the form inside the same column, using
            // sequence numbers 63 to 68.
            if (displayErrorMessage)
            {
                builder.OpenElement(63, "div");
                builder.AddAttribute(64, "class", "text-red-500 text-2xl grid grid-rows-[1fr_1fr] gap-2 w-5/6 m-auto border border-red-500 rounded-2xl p-2");
                builder.AddAttribute(65, "style", "margin-top:10px");
                builder.OpenElement(66, "div");
                builder.AddAttribute(67, "class", "text-red-500 text-2xl w-5/6 m-auto");
                builder.AddContent(68, errorMessage);
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.CloseElement();
            builder.AddMarkupContent(69, "\r\n\r\n        ");
            builder.AddMarkupContent(70, "<div class=\"login__item p-8\"><img class=\"m-auto text-center block w-2/3\" src=\"/Images/Logo.png\"></div>");
            builder.CloseElement();
        }

        private void BuildFormFields(RenderTreeBuilder builder)
        {
            // `DataAnnotationsValidator` checks `user` against its annotations, and that result
            // decides whether `EditForm` calls `HandleValidSubmit` or `HandleInvalidSubmit`.
            builder.OpenComponent<DataAnnotationsValidator>(20);
            builder.CloseComponent();
            builder.AddMarkupContent(21, "\r\n                ");

            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "mb-8");
            builder.OpenElement(24, "label");
            builder.AddAttribute(25, "htmlFor", "username");
            builder.AddAttribute(26, "class", "text-2xl mr-8 mt-3");
            builder.AddContent(27, LocalizationRESX.Login_Username);
            builder.CloseElement();
            builder.AddMarkupContent(28, "\r\n                    ");
            builder.OpenElement(29, "input");
            builder.AddAttribute(30, "type", "text");
            builder.AddAttribute(31, "class", "form-control text-2xl p-4 rounded-md bg-white border-0 inline-block");
            builder.AddAttribute(32, "id", "username");
            builder.AddAttribute(33, "placeholder", LocalizationRESX.Login_EnterUsername);
            // This is manual two-way binding. The current value is formatted into the input, and
            // the `onchange` binder writes the typed text back to `user.Username`, so the model
            // updates when the field changes rather than on each keystroke.
            builder.AddAttribute(34, "value", BindConverter.FormatValue(user.Username));
            builder.AddAttribute(35, "onchange", EventCallback.Factory.CreateBinder(this, new Action<string>(value => user.Username = value), user.Username));
            // `SetUpdatesAttributeName` tells the renderer that the browser changes `value`
            // itself, so the rendered value and the DOM stay consistent.
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(36, "\r\n                ");

            builder.OpenElement(37, "div");
            builder.AddAttribute(38, "class", "mb-8");
            builder.OpenElement(39, "label");
            builder.AddAttribute(40, "htmlFor", "password");
            builder.AddAttribute(41, "class", "text-2xl mr-8 mt-3");
            builder.AddContent(42, LocalizationRESX.Login_Password);
            builder.CloseElement();
            builder.AddMarkupContent(43, "\r\n                    ");
            builder.OpenElement(44, "input");
            builder.AddAttribute(45, "type", "password");
            builder.AddAttribute(46, "class", "form-control text-2xl p-4 rounded-md bg-white border-0 inline-block");
            builder.AddAttribute(47, "id", "password");
            builder.AddAttribute(48, "placeholder", LocalizationRESX.Login_EnterPassword);
            builder.AddAttribute(49, "value", BindConverter.FormatValue(user.Password));
            // The password field uses the same binding pattern as the username field.
            builder.AddAttribute(50, "onchange", EventCallback.Factory.CreateBinder(this, new Action<string>(value => user.Password = value), user.Password));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(51, "\r\n\r\n                ");

            builder.OpenElement(52, "div");
            builder.AddAttribute(53, "class", "flex justify-center p-8");
            // A submit button inside `EditForm` triggers validation and then one of the two submit
            // handlers.
            builder.OpenElement(54, "button");
            builder.AddAttribute(55, "type", "submit");
            builder.AddAttribute(56, "class", "btn bg-green text-white w-1/3 p-4 m-4 rounded-lg text-2xl");
            builder.AddContent(57, LocalizationRESX.Login_Login);
            builder.CloseElement();
            builder.CloseElement();

            // The summary is rendered inside the form, so it receives the form's cascading
            // `EditContext` and lists its validation messages.
            if (displayValidationErrorMessages)
            {
                builder.OpenElement(58, "div");
                builder.AddAttribute(59, "class", "text-red-500 text-2xl grid grid-rows-[1fr_1fr] gap-2 w-5/6 m-auto border border-red-500 rounded-2xl p-2");
                builder.AddAttribute(60, "style", "margin-top:10px");
                builder.OpenComponent<ValidationSummary>(61);
                builder.AddComponentParameter(62, "class", "text-red-500 text-2xl w-5/6 m-auto border border-red-500 rounded-2xl p-2");
                builder.CloseComponent();
                builder.CloseElement();
            }
        }
    }
}
