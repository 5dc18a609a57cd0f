/*
 * Renders a two-entry language combo box and keeps the chosen culture in browser localStorage
 * under the key "culture". On initialization it reads that key, asks a JS module for the browser
 * locale when the key is empty, turns "en"/"de" into full culture names and writes the result
 * back. Choosing another entry stores it and forces a full page load of /Culture/SetCulture,
 * passing the culture and the current path and query. _selectedValue and defaultValue feed the
 * combo's Value and DefaultValue parameters.
 */
#region Using Directives

using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

#endregion

namespace AssetManagerUI.Shared.Components;

public class CultureSelector : ComponentBase
{
    #region Properties

    /// <summary>
    /// Passed to the combo as DefaultValue; set to the normalized culture code on initialization
    /// and to each newly chosen code.
    /// </summary>
    public string defaultValue {get; set;} = string.Empty;

    private string culture = string.Empty;

    [Inject]
    private IJSRuntime JSRuntime { get; set; }

    [Inject]
    private NavigationManager Navigation { get; set; }

    [Inject]
    private DRARIRA.AssetDesk.Controls.LocalizationDataHelper DBLocalizationData { get; set; }

    [Inject]
    private DRARIRA.AssetDesk.Controls.DictionaryHelper DBDictionary { get; set; }

    [Inject]
    private DRARIRA.AssetDesk.Controls.ADManagerSetHelper ADManagerSetClassic { get; set; }

    [Inject]
    private IJSRuntime JsRuntime { get; set; }

    [Inject]
    private ApiHttpClientFactory apiHttpClient { get; set; }

    [Inject]
    private Blazored.LocalStorage.ILocalStorageService LocalStorage { get; set; }

    [Inject]
    private System.Net.Http.HttpClient httpClient { get; set; }

    [Inject]
    private Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedSessionStorage ProtectedSessionStore { get; set; }

    [Inject]
    private Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedLocalStorage ProtectedLocalStore { get; set; }

    /// <summary>
    /// Holds the imported browser-culture JS module once one is loaded; DisposeAsync checks
    /// IsValueCreated before touching it.
    /// </summary>
    private Lazy<IJSObjectReference> GetBrowserCulture = new();
    private string _selectedValue = "";

    /// <summary>
    /// The switch in OnInitializedAsync relies on this order: index 0 is "en-US" and index 1 is
    /// "de-DE".
    /// </summary>
    private List<Cultures> CultureList = new List<Cultures>
    {
        new Cultures { Text = AssetManagerUI.Resources.LocalizationRESX.LanguageEnglish, Code = "en-US" },
        new Cultures { Text = AssetManagerUI.Resources.LocalizationRESX.LanguageGerman, Code = "de-DE" }
    };

    #endregion

    #region Methods

    public async ValueTask DisposeAsync()
    {
        if (GetBrowserCulture.IsValueCreated)
        {
            await GetBrowserCulture.Value.DisposeAsync();
        }
    }

    protected override async Task OnInitializedAsync()
    {
        string? c = await JSRuntime.InvokeAsync<string>("localStorage.getItem", "culture");
        culture = c;

        // The browser-locale lookup runs only when localStorage has no stored culture.
        if(culture == string.Empty || culture == null)
        {
            var module = await JSRuntime.InvokeAsync<IJSObjectReference>("import", "./js/GetBrowserCulture.js");
            GetBrowserCulture = new(module);
            var chosenCulture = GetBrowserCulture.Value.InvokeAsync<string>("getBrowserLocale");
            culture = await chosenCulture;
        }

        // "en" and "en-US" become "en-US", and "de" and "de-DE" become "de-DE", so a browser
        // locale of "de" selects the second entry. Any other value, such as "fr-FR", stays as it
        // is and leaves the selection empty, but is still written back below.
        switch (culture)
        {
            case "en":
            case "en-US":
                culture = "en-US";
                defaultValue = CultureList[0].Code;
                _selectedValue = defaultValue;
                break;
            case "de":
            case "de-DE":
                culture = "de-DE";
                defaultValue = CultureList[1].Code;
                _selectedValue = defaultValue;
                break;
        }

        await JSRuntime.InvokeVoidAsync("localStorage.setItem", "culture", culture);

        await base.OnInitializedAsync();
    }

    /// <summary>
    /// Runs through the combo's ValueChanged callback. Choosing the entry that is already selected
    /// returns early, so it causes no reload.
    /// </summary>
    private void OnValueCultureChanged(string value)
    {
        string selectedValue = value ?? "de-DE";

        if(_selectedValue == selectedValue)
        {
            return;
        }

        _selectedValue = selectedValue;

        Uri uri = new Uri(Navigation.Uri);

        // If the current URL is /assets?id=5, this gives "/assets?id=5", and the query becomes
        // "?culture=en-US&redirectUri=%2Fassets%3Fid%3D5".
        string redirectUri = uri.GetComponents(UriComponents.PathAndQuery, UriFormat.Unescaped);
        var query = $"?culture={Uri.EscapeDataString(selectedValue)}&" +
                $"redirectUri={Uri.EscapeDataString(redirectUri)}";

        defaultValue = selectedValue;

        // The localStorage write is started without awaiting it before navigation begins.
        _= JSRuntime.InvokeVoidAsync("localStorage.setItem", "culture", selectedValue);

        // forceLoad true makes the browser issue a real request to /Culture/SetCulture instead of
        // routing inside the app.
        Navigation.NavigateTo($"/Culture/SetCulture{query}", true);
    }

    /// <summary>
    /// Takes a list item instead of a code; a null item falls back to "de-DE", and there is no
    /// early return for an unchanged value.
    /// </summary>
    private void OnSelectedCultureItemChanged(Cultures value)
    {
        string selectedValue = value != null ? value.Code : "de-DE";

        Uri uri = new Uri(Navigation.Uri);
        string redirectUri = uri.GetComponents(UriComponents.PathAndQuery, UriFormat.Unescaped);
        var query = $"?culture={Uri.EscapeDataString(selectedValue)}&" +
                $"redirectUri={Uri.EscapeDataString(redirectUri)}";

        defaultValue = selectedValue;

        _= JSRuntime.InvokeVoidAsync("localStorage.setItem", "culture", selectedValue);

        Navigation.NavigateTo($"/Culture/SetCulture{query}", true);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<DRARIRAComboBox<Cultures, string>>(0);
        builder.AddComponentParameter(1, "Data", CultureList);
        builder.AddComponentParameter(2, "Value", _selectedValue);
        builder.AddComponentParameter(3, "ValueFieldName", "Code");
        builder.AddComponentParameter(4, "TextFieldName", "Text");
        builder.AddComponentParameter(5, "AllowUserInput", false);
        builder.AddComponentParameter(6, "ShowValidationIcon", false);
        builder.AddComponentParameter(7, "DefaultValue", defaultValue);
        // Only the string ValueChanged callback is wired, so selection changes go through
        // OnValueCultureChanged.
        builder.AddComponentParameter(8, "ValueChanged", EventCallback.Factory.Create<string>(this, value => OnValueCultureChanged(value)));
        builder.CloseComponent();
    }

    #endregion

    #region Structs

    /// <summary>
    /// Text is the localized label from the resource file, and Code is the culture name bound as
    /// the combo's value field.
    /// </summary>
    public class Cultures
    {
        public string Text {get; set;} = string.Empty;
        public string Code {get; set;} = string.Empty;
    }

    #endregion
}
