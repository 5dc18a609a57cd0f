/*
 * Shows and edits the settings for connecting to a chat-model API, stored as named values through
 * ADManagerSetHelper, and lets the user test that connection before saving. OnParametersSetAsync
 * reads every value into one BotLLMAPIConnectionSetting object plus a separate active flag, and
 * keeps a deep-cloned baseline of both. The render tree binds each input directly to that object,
 * and IsReadOnly switches the page between viewing and editing. Edit_Click opens editing,
 * Save_Click writes all values back and stores them only when something differs from the baseline,
 * and Cancel_Click reloads the stored values. TestConnectionAsync uses the current, possibly
 * unsaved, values.
 */
#region using directives

using System;
using System.Linq.Expressions;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.Public;
using DRARIRA.AssetDesk.Bot.Helper;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;
using DRARIRA.CommonFunct.Classes;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

#endregion

namespace DRARIRA.AssetDesk.Options.Components.Detail.OptionItems.Bot;

public class BotOptions : ComponentBase
{
    [Inject] private NavigationManager Navigation { get; set; }
    [Inject] private IJSRuntime JsRuntime { get; set; }
    [Inject] private HttpClient httpClient { get; set; }
    [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }
    [Inject] private DRARIRA.AssetDesk.Controls.ADManagerSetHelper ADManagerSetClassic { get; set; }

    [CascadingParameter] private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }

    /// <summary>
    /// Starts true, so the page opens read-only. Edit_Click clears it, and a successful store or
    /// Cancel_Click sets it again; every input reads it when its fragment renders.
    /// </summary>
    private bool IsReadOnly = true;
    /// <summary>
    /// Status text shown next to the test button; it is empty until a test runs, and the span for
    /// it is rendered only when it is non-empty.
    /// </summary>
    private string _graphValidationMessage = "";
    private string _graphValidationStyle = "";
    /// <summary>
    /// Holds the test's error detail, already prefixed with "ERROR: ", or null when the last test
    /// passed or gave no detail.
    /// </summary>
    private string _graphValidationErrorMessage = null;
    /// <summary>
    /// Passed as NullText to the password box; it is built from the decoded password's length in
    /// OnParametersSetAsync.
    /// </summary>
    private string _password_Secured = string.Empty;
    private string _proxypassword_Secured = string.Empty;
    private bool _activeBool;
    /// <summary>
    /// Baseline for the active flag; it is kept apart because BotIsActive is not part of the
    /// connection setting object.
    /// </summary>
    private bool _activeBool_originalVal;

    /// <summary>
    /// The object every input writes into. OnParametersSetAsync fills this same instance and never
    /// replaces it, so the bound lambdas always point at it.
    /// </summary>
    private BotLLMAPIConnectionSetting
        _botLLMAPIConnectionSetting = new BotLLMAPIConnectionSetting();

    /// <summary>
    /// Deep clone used as the baseline by Save_Click; it is replaced after each successful store.
    /// </summary>
    private BotLLMAPIConnectionSetting
        _botLLMAPIConnectionSettingOriginal;

    /// <summary>
    /// Runs on first render and on every later parameter update, such as a new cascading toast
    /// callback. Each run overwrites the edited object with the stored values, falling back to the
    /// default given in each call.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        _activeBool = await ADManagerSetClassic.GetValueBool("BotIsActive", false);
        _activeBool_originalVal = _activeBool;

        _botLLMAPIConnectionSetting.ApiUrl = await ADManagerSetClassic.GetValueString("BotAddress", "http://localhost:11434");
        _botLLMAPIConnectionSetting.ModelName = await ADManagerSetClassic.GetValueString("BotLLM", "marco/em_german_mistral_v01");
        _botLLMAPIConnectionSetting.Username = await ADManagerSetClassic.GetValueString("BotAddressUserName", "");
        // The stored password goes through PasswordDecode here; Save_Click runs PasswordEncode
        // before writing it back, so the two stay paired.
        _botLLMAPIConnectionSetting.Password = PasswordEncodingHelper.PasswordDecode(await ADManagerSetClassic.GetValueString("BotAddressPassword", ""));
        // The stored integer is cast straight to TypeOfBotProxy, so it must hold one of the enum's
        // values; when the key is absent the default is NoProxy.
        _botLLMAPIConnectionSetting.ProxySetting = (TypeOfBotProxy)await ADManagerSetClassic.GetValueInt("BotProxySetting", (int)TypeOfBotProxy.NoProxy);
        _botLLMAPIConnectionSetting.UseWinLogon = await ADManagerSetClassic.GetValueBool("BotProxyUseWinLogon", false);
        _botLLMAPIConnectionSetting.ProxyAddress = await ADManagerSetClassic.GetValueString("BotProxyAddress", "");
        _botLLMAPIConnectionSetting.ProxyPort = await ADManagerSetClassic.GetValueInt("BotProxyPort", 8080);
        _botLLMAPIConnectionSetting.ProxyUsername = await ADManagerSetClassic.GetValueString("BotProxyUsername", "");
        _botLLMAPIConnectionSetting.ProxyPassword = PasswordEncodingHelper.PasswordDecode(await ADManagerSetClassic.GetValueString("BotProxyPassword", ""));

        // The length argument is 0 for an empty password and null when the password is null. For
        // example, a decoded password "abc" gives length 3 with the fill character "*".
        _password_Secured = STRFunctCommonFunct.PreFill(_password_Secured, _botLLMAPIConnectionSetting.Password == string.Empty ? 0 : _botLLMAPIConnectionSetting.Password?.Length, "*");
        _proxypassword_Secured = STRFunctCommonFunct.PreFill(_proxypassword_Secured, _botLLMAPIConnectionSetting.ProxyPassword == string.Empty ? 0 : _botLLMAPIConnectionSetting.ProxyPassword?.Length, "*");

        // The baseline is cloned after all fields are loaded, so it matches the editor except for
        // the two values reread below.
        _botLLMAPIConnectionSettingOriginal = _botLLMAPIConnectionSetting.DeepClone();
        if (_botLLMAPIConnectionSettingOriginal != null)
        {
            // ApiUrl and ModelName are reread with empty defaults. When those keys are not stored,
            // the baseline holds empty strings while the editor shows the local address and model
            // defaults, so the two objects differ even before any edit.
            _botLLMAPIConnectionSettingOriginal.ApiUrl = await ADManagerSetClassic.GetValueString("BotAddress", "");
            _botLLMAPIConnectionSettingOriginal.ModelName = await ADManagerSetClassic.GetValueString("BotLLM", "");
        }
    }

    /// <summary>
    /// Clears the helper's pending changes before editing starts, so a later StoreToDBAsync only
    /// works on values set during this editing session.
    /// </summary>
    private void Edit_Click()
    {
        ADManagerSetClassic.ResetChangedValues();
        IsReadOnly = false;
    }

    /// <summary>
    /// Does nothing when neither the active flag nor the setting object differs from its baseline;
    /// in that case the page stays in edit mode.
    /// </summary>
    private async Task Save_Click()
    {
        if (_activeBool != _activeBool_originalVal
            || DataIsChangedHelper.HasPropItemChanged(_botLLMAPIConnectionSetting, _botLLMAPIConnectionSettingOriginal))
        {
            // BotIsActive is written only when it changed, while every connection value below is
            // written whenever any change was found.
            if (_activeBool != _activeBool_originalVal)
            {
                ADManagerSetClassic.SetValue("BotIsActive", _activeBool);
            }

            ADManagerSetClassic.SetValue("BotAddress", _botLLMAPIConnectionSetting.ApiUrl);
            ADManagerSetClassic.SetValue("BotLLM", _botLLMAPIConnectionSetting.ModelName);
            ADManagerSetClassic.SetValue("BotAddressUserName", _botLLMAPIConnectionSetting.Username);
            ADManagerSetClassic.SetValue("BotAddressPassword", PasswordEncodingHelper.PasswordEncode(_botLLMAPIConnectionSetting.Password));
            ADManagerSetClassic.SetValue("BotProxySetting", (int)_botLLMAPIConnectionSetting.ProxySetting);
            ADManagerSetClassic.SetValue("BotProxyUseWinLogon", _botLLMAPIConnectionSetting.UseWinLogon);
            ADManagerSetClassic.SetValue("BotProxyAddress", _botLLMAPIConnectionSetting.ProxyAddress);
            ADManagerSetClassic.SetValue("BotProxyPort", _botLLMAPIConnectionSetting.ProxyPort);
            ADManagerSetClassic.SetValue("BotProxyUsername", _botLLMAPIConnectionSetting.ProxyUsername);
            ADManagerSetClassic.SetValue("BotProxyPassword", PasswordEncodingHelper.PasswordEncode(_botLLMAPIConnectionSetting.ProxyPassword));

            // The store result becomes the read-only state. On success the page locks, a toast is
            // shown and both baselines are reset. On failure the page stays editable, with the
            // values already passed to the helper.
            IsReadOnly = await ADManagerSetClassic.StoreToDBAsync();
            if (IsReadOnly)
            {
                await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments { ShowSavedDataSuccess = true });
                _activeBool_originalVal = _activeBool;
                _botLLMAPIConnectionSettingOriginal = _botLLMAPIConnectionSetting.DeepClone();
            }
        }
    }

    /// <summary>
    /// Sets read-only first and then reloads the stored values, so fields edited but never saved go
    /// back to what ADManagerSetHelper returns. The call is not awaited by the event callback, so
    /// the explicit StateHasChanged after the reload is what redraws the reloaded values.
    /// </summary>
    private async void Cancel_Click()
    {
        IsReadOnly = true;
        await OnParametersSetAsync();
        StateHasChanged();
    }

    /// <summary>
    /// Called through an EventCallback created from a Func&lt;Task&gt;. Blazor re-renders when the
    /// first await yields, so the "running" text appears while the request is pending.
    /// </summary>
    private async Task TestConnectionAsync()
    {
        _graphValidationErrorMessage = null;
        _graphValidationMessage = Resources.ADOptionsRESX.ValidateSettingsRunning;
        var prompt = "Ping";

        var botChatMessage = new BotChatMessage { Sender = "bot" };
        // Builds the helper from the live edited object, so unsaved changes such as a new address
        // or proxy are what get tested.
        var httpApi = new BotLLMAPIHelper(_botLLMAPIConnectionSetting, prompt, botChatMessage, null, null);
        var (result, errorMsg) = await httpApi.TestApiConnectionAsync("Ping");
        if (result)
        {
            _graphValidationMessage = Resources.ADOptionsRESX.ValidateSettingsSuccess;
            _graphValidationStyle = "text-success";
        }
        else
        {
            _graphValidationMessage = Resources.ADOptionsRESX.ValidateSettingsError;
            // A null error message keeps the error span empty, and the layout then falls back to a
            // blank placeholder.
            _graphValidationErrorMessage = errorMsg == null ? null : ("ERROR: " + errorMsg);
            _graphValidationStyle = "text-danger";
        }

        StateHasChanged();
    }

    /// <summary>
    /// Sequence numbers are fixed literals that are unique within this method, and each branch of a
    /// condition has its own numbers so that Blazor's diff can match elements between renders.
    /// Fragments from the helper methods start their own numbering at 0 because each is a separate
    /// RenderFragment.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "p-4 grid gap-x-4 h-optionDetailHeight");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "max-h-full p-4 grid grid-rows-option");
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "h-full card");

        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "text-2xl card-header");
        builder.AddContent(8, Resources.ADOptionsRESX.BotConnection);
        builder.CloseElement();

        builder.OpenElement(9, "div");
        builder.AddAttribute(10, "class", "text-2xl card-body h-innerDetailHeight pt-8");
        builder.AddAttribute(11, "style", "overflow: auto;");

        // Connection
        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "text-2xl card-body grid grid-cols-[13rem_1fr] gap-x-8 gap-y-6");
        builder.AddAttribute(14, "style", "overflow: hidden");
        builder.AddContent(15, RenderLabel("font-medium my-auto", "active", Resources.ADOptionsRESX.BotActive));
        // The getter lambda is passed as an expression, so the checkbox can identify which value
        // it is bound to, while the setter writes the new state back through an EventCallback.
        builder.AddContent(16, RenderCheckBox("active", _activeBool, value => _activeBool = value, () => _activeBool));
        builder.AddContent(17, RenderLabel("font-medium my-auto", "address", Resources.ADOptionsRESX.BotAddress));
        builder.AddContent(18, RenderTextBox("address", _botLLMAPIConnectionSetting.ApiUrl,
            value => _botLLMAPIConnectionSetting.ApiUrl = value, () => _botLLMAPIConnectionSetting.ApiUrl));
        builder.AddContent(19, RenderLabel("font-medium my-auto", "llm", Resources.ADOptionsRESX.BotLLM));
        builder.AddContent(20, RenderTextBox("llm", _botLLMAPIConnectionSetting.ModelName,
            value => _botLLMAPIConnectionSetting.ModelName = value, () => _botLLMAPIConnectionSetting.ModelName));
        builder.CloseElement();

        // Server basic authentication
        builder.OpenElement(21, "div");
        builder.AddAttribute(22, "class", "card mt-6 mx-4");
        builder.OpenElement(23, "div");
        builder.AddAttribute(24, "class", "text-2xl card-header");
        builder.AddContent(25, Resources.ADOptionsRESX.BotServerBasicAuth);
        builder.CloseElement();
        builder.OpenElement(26, "div");
        builder.AddAttribute(27, "class", "text-2xl card-body grid grid-cols-2 gap-y-6");
        builder.AddAttribute(28, "style", "overflow: hidden; column-gap: 19.5rem;");
        builder.OpenElement(29, "div");
        builder.AddAttribute(30, "class", "flex items-center");
        builder.AddAttribute(31, "style", "gap: 7.3rem;");
        builder.AddContent(32, RenderLabel("font-medium", "username", Resources.ADOptionsRESX.User));
        builder.AddContent(33, RenderTextBox("username", _botLLMAPIConnectionSetting.Username,
            value => _botLLMAPIConnectionSetting.Username = value, () => _botLLMAPIConnectionSetting.Username,
            outerClass: "flex gap-4 flex-1", style: "width: 50.2rem"));
        builder.CloseElement();
        builder.OpenElement(34, "div");
        builder.AddAttribute(35, "class", "flex items-center");
        builder.AddAttribute(36, "style", "gap: 7.3rem;");
        builder.AddContent(37, RenderLabel("font-medium", "password", Resources.ADOptionsRESX.ADPassword));
        // The box is in password mode, with the masked placeholder from OnParametersSetAsync as
        // its null text.
        builder.AddContent(38, RenderTextBox("password", _botLLMAPIConnectionSetting.Password,
            value => _botLLMAPIConnectionSetting.Password = value, () => _botLLMAPIConnectionSetting.Password,
            outerClass: "flex gap-4 flex-1", style: "width: 50.2rem", password: true, nullText: _password_Secured));
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // Proxy
        builder.OpenElement(39, "div");
        builder.AddAttribute(40, "class", "card mt-8 mx-4");
        builder.OpenElement(41, "div");
        builder.AddAttribute(42, "class", "text-2xl card-header");
        builder.AddContent(43, Resources.ADOptionsRESX.BotProxySetting);
        builder.CloseElement();
        builder.OpenElement(44, "div");
        builder.AddAttribute(45, "class", "text-2xl card-body grid grid-cols-[13rem_1fr] gap-x-8 gap-y-6");
        builder.AddAttribute(46, "style", "overflow: auto; height: 30.5vh;");

        // The three radios share one group and all bind to ProxySetting, so picking one replaces
        // the value the other two read.
        builder.OpenElement(47, "div");
        builder.AddAttribute(48, "class", "col-start-1 col-end-1");
        builder.AddContent(49, RenderProxyRadio(TypeOfBotProxy.NoProxy, Resources.ADOptionsRESX.NoProxy));
        builder.CloseElement();

        builder.OpenElement(50, "div");
        builder.AddAttribute(51, "class", "col-start-1 col-end-1");
        builder.AddContent(52, RenderProxyRadio(TypeOfBotProxy.StandardProxy, Resources.ADOptionsRESX.StandardProxy));
        builder.CloseElement();

        builder.OpenElement(53, "div");
        builder.AddAttribute(54, "class", "col-start-1 col-span-2");
        builder.AddContent(55, RenderProxyRadio(TypeOfBotProxy.ManualProxy, Resources.ADOptionsRESX.ManualProxy));
        builder.OpenElement(56, "div");
        // The manual proxy fields are rendered whatever proxy option is selected; only IsReadOnly
        // controls whether they can be edited.
        builder.AddAttribute(57, "class", "text-2xl card-body grid grid-cols-[20rem_1fr] gap-y-6 gap-x-8 pl-9");
        builder.AddContent(58, RenderLabel("font-medium my-auto", "proxyAddr", Resources.ADOptionsRESX.Address));
        builder.AddContent(59, RenderTextBox("proxyAddr", _botLLMAPIConnectionSetting.ProxyAddress,
            value => _botLLMAPIConnectionSetting.ProxyAddress = value, () => _botLLMAPIConnectionSetting.ProxyAddress));
        builder.AddMarkupContent(60, "<label class=\"font-medium my-auto\" for=\"proxyPort\">Port:</label>");
        builder.OpenElement(61, "div");
        builder.AddAttribute(62, "class", "flex gap-4");
        builder.OpenElement(63, "div");
        builder.AddAttribute(64, "style", "min-width: 50rem !important;");
        builder.OpenComponent<DRARIRANumeric<int>>(65);
        builder.AddComponentParameter(66, "Id", "proxyPort");
        builder.AddComponentParameter(67, "ReadOnly", IsReadOnly);
        // Whole numbers only, limited to the valid TCP port range of 1 to 65535; the loaded
        // default is 8080.
        builder.AddComponentParameter(68, "Mask", NumericMask.WholeNumber);
        builder.AddComponentParameter(69, "MinValue", 1);
        builder.AddComponentParameter(70, "MaxValue", 65535);
        builder.AddComponentParameter(71, "Value", _botLLMAPIConnectionSetting.ProxyPort);
        builder.AddComponentParameter(72, "ValueChanged",
            EventCallback.Factory.Create<int>(this, value => _botLLMAPIConnectionSetting.ProxyPort = value));
        builder.AddComponentParameter(73, "ValueExpression",
            (Expression<Func<int>>)(() => _botLLMAPIConnectionSetting.ProxyPort));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddContent(74, RenderLabel("font-medium my-auto", "proxyWinAuth", Resources.ADOptionsRESX.UseWinLogon));
        builder.AddContent(75, RenderCheckBox("proxyWinAuth", _botLLMAPIConnectionSetting.UseWinLogon,
            value => _botLLMAPIConnectionSetting.UseWinLogon = value, () => _botLLMAPIConnectionSetting.UseWinLogon));
        builder.AddContent(76, RenderLabel("font-medium my-auto", "proxyUser", Resources.ADOptionsRESX.Username));
        builder.AddContent(77, RenderTextBox("proxyUser", _botLLMAPIConnectionSetting.ProxyUsername,
            value => _botLLMAPIConnectionSetting.ProxyUsername = value, () => _botLLMAPIConnectionSetting.ProxyUsername));
        builder.AddContent(78, RenderLabel("font-medium my-auto", "proxyPw", Resources.ADOptionsRESX.Password));
        builder.AddContent(79, RenderTextBox("proxyPw", _botLLMAPIConnectionSetting.ProxyPassword,
            value => _botLLMAPIConnectionSetting.ProxyPassword = value, () => _botLLMAPIConnectionSetting.ProxyPassword,
            password: true, nullText: _proxypassword_Secured));
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();

        // Connection test
        builder.OpenElement(80, "div");
        builder.AddAttribute(81, "class", "flex items-center space-x-16 mx-4 pt-2");
        builder.AddContent(82, RenderButton("fcsbtn-third rounded-lg text-xl font-semibold",
            EventCallback.Factory.Create<MouseEventArgs>(this, TestConnectionAsync), Resources.ADOptionsRESX.TestConnection));
        // The status resource is rendered as MarkupString, so any markup in the resource text is
        // applied, while the error detail below is rendered as plain text.
        if (!string.IsNullOrEmpty(_graphValidationMessage))
        {
            builder.OpenElement(83, "span");
            builder.AddAttribute(84, "class", _graphValidationStyle + " text-2xl mb-10");
            builder.AddContent(85, (MarkupString)_graphValidationMessage);
            builder.CloseElement();
        }
        else
        {
            // A blank span keeps the row layout stable before any test has run.
            builder.AddMarkupContent(86, "<span>&nbsp;</span>");
        }

        if (!string.IsNullOrEmpty(_graphValidationErrorMessage))
        {
            builder.OpenElement(87, "span");
            builder.AddAttribute(88, "class", "text-2xl mb-10");
            builder.AddContent(89, _graphValidationErrorMessage);
            builder.CloseElement();
        }
        else
        {
            builder.AddMarkupContent(90, "<span>&nbsp;</span>");
        }

        builder.CloseElement();
        builder.CloseElement();

        // Footer
        builder.OpenElement(91, "div");
        builder.AddAttribute(92, "class", "card-footer");
        builder.OpenElement(93, "div");
        builder.AddAttribute(94, "class", "flex px-10 pb-6");
        // Read-only mode shows only Edit, and edit mode shows only Save and Cancel, because the
        // two conditions are exact opposites.
        if (IsReadOnly)
        {
            builder.AddContent(95, RenderButton("fcsbtn-green rounded-lg text-xl font-semibold",
                EventCallback.Factory.Create<MouseEventArgs>(this, Edit_Click), Resources.ADOptionsRESX.Edit));
        }

        if (!IsReadOnly)
        {
            builder.OpenElement(96, "div");
            builder.AddAttribute(97, "class", "col-start-1 col-end-2 grid grid-cols-2 gap-x-6");
            builder.AddContent(98, RenderButton("fcsbtn-green rounded-lg text-xl",
                EventCallback.Factory.Create<MouseEventArgs>(this, Save_Click), Resources.ADOptionsRESX.Save));
            builder.AddContent(99, RenderButton("fcsbtn-secondary rounded-lg text-xl",
                EventCallback.Factory.Create<MouseEventArgs>(this, Cancel_Click), Resources.ADOptionsRESX.Cancel));
            builder.CloseElement();
        }

        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Static because it uses only its arguments. It appends a colon after the text, so callers
    /// pass the label text without one.
    /// </summary>
    private static RenderFragment RenderLabel(string cssClass, string forId, string text) => builder =>
    {
        builder.OpenElement(0, "label");
        builder.AddAttribute(1, "class", cssClass);
        builder.AddAttribute(2, "for", forId);
        builder.AddContent(3, text);
        builder.AddContent(4, ":");
        builder.CloseElement();
    };

    /// <summary>
    /// Not static because the fragment reads IsReadOnly when it renders, not when it is created.
    /// The default outer class and minimum width match the main grid; the basic-auth row passes its
    /// own values.
    /// </summary>
    private RenderFragment RenderTextBox(string id, string text, Action<string> setter, Expression<Func<string>> expression,
        string outerClass = "flex gap-4", string style = "min-width: 50rem !important;",
        bool password = false, string nullText = null) => builder =>
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", outerClass);
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "style", style);
        builder.OpenComponent<DRARIRATextBox>(4);
        // Password and NullText are added only for password boxes, so a plain text box never
        // receives sequence numbers 5 and 8.
        if (password)
        {
            builder.AddComponentParameter(5, "Password", true);
        }

        builder.AddComponentParameter(6, "Id", id);
        builder.AddComponentParameter(7, "ReadOnly", IsReadOnly);
        if (password)
        {
            builder.AddComponentParameter(8, "NullText", nullText);
        }

        builder.AddComponentParameter(9, "Text", text);
        // The EventCallback is created with this component as receiver, so the page re-renders
        // after each text change.
        builder.AddComponentParameter(10, "TextChanged", EventCallback.Factory.Create<string>(this, setter));
        builder.AddComponentParameter(11, "TextExpression", expression);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
    };

    /// <summary>
    /// Binds a bool through Checked, CheckedChanged and CheckedExpression, in the same way
    /// RenderTextBox binds text.
    /// </summary>
    private RenderFragment RenderCheckBox(string id, bool value, Action<bool> setter, Expression<Func<bool>> expression) => builder =>
    {
        builder.OpenComponent<DRARIRACheckBox<bool>>(0);
        builder.AddComponentParameter(1, "Id", id);
        builder.AddComponentParameter(2, "ReadOnly", IsReadOnly);
        builder.AddComponentParameter(3, "Checked", value);
        builder.AddComponentParameter(4, "CheckedChanged", EventCallback.Factory.Create<bool>(this, setter));
        builder.AddComponentParameter(5, "CheckedExpression", expression);
        builder.CloseComponent();
    };

    /// <summary>
    /// Value is this radio's own option, and GroupValue is the shared selection; the radio counts
    /// as chosen when the two match.
    /// </summary>
    private RenderFragment RenderProxyRadio(TypeOfBotProxy value, string text) => builder =>
    {
        builder.OpenComponent<DRARIRARadio<TypeOfBotProxy>>(0);
        builder.AddComponentParameter(1, "GroupName", "proxy-radio-group");
        builder.AddComponentParameter(2, "Value", value);
        builder.AddComponentParameter(3, "ReadOnly", IsReadOnly);
        builder.AddComponentParameter(4, "GroupValue", _botLLMAPIConnectionSetting.ProxySetting);
        builder.AddComponentParameter(5, "GroupValueChanged",
            EventCallback.Factory.Create<TypeOfBotProxy>(this, proxy => _botLLMAPIConnectionSetting.ProxySetting = proxy));
        builder.AddComponentParameter(6, "GroupValueExpression",
            (Expression<Func<TypeOfBotProxy>>)(() => _botLLMAPIConnectionSetting.ProxySetting));
        // The label text is passed as ChildContent, so the radio renders it as its caption.
        builder.AddComponentParameter(7, "ChildContent", (RenderFragment)(textBuilder => textBuilder.AddContent(0, text)));
        builder.CloseComponent();
    };

    /// <summary>
    /// The button's content is the text.
    /// </summary>
    private static RenderFragment RenderButton(string cssClass, EventCallback<MouseEventArgs> click, string text) => builder =>
    {
        builder.OpenComponent<DRARIRAButton>(0);
        builder.AddComponentParameter(1, "CssClass", cssClass);
        builder.AddComponentParameter(2, "Click", click);
        // ChildContent is added with AddAttribute instead of AddComponentParameter, but it is
        // still passed to the button as a component parameter.
        builder.AddAttribute(3, "ChildContent",
            (RenderFragment)(textBuilder => textBuilder.AddContent(0, text)));
        builder.CloseComponent();
    };
}
