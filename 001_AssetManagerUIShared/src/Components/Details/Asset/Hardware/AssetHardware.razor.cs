/*
 * Blazor component code-behind that only declares what the component depends on. The framework's
 * dependency injection fills the private services: localization, dictionary, navigation, JS
 * interop, HTTP, and local, session and protected browser storage. The parent supplies the form
 * detail data as a parameter. Nothing here reads or changes these values.
 */
namespace AssetManagerUI.Shared.Components.Details.Asset.Hardware;
using AssetManagerUI.Resources;
using Blazored.LocalStorage;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.Controls;
using DRARIRA.Controls.Classes;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

public partial class AssetHardware : ComponentBase
{
    [Inject] private LocalizationDataHelper DBLocalizationData { get; set; }
    [Inject] private DictionaryHelper DBDictionary { get; set; }

    [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }
    [Inject] private NavigationManager Navigation { get; set; }
    [Inject] private IJSRuntime JsRuntime { get; set; }
    [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }
    [Inject] private ILocalStorageService LocalStorage { get; set; }
    [Inject] private HttpClient httpClient { get; set; }
    /// <summary>
    /// Protected browser storage encrypts values with ASP.NET Core Data Protection and goes through
    /// JS interop, so it cannot be used during prerendering.
    /// </summary>
    [Inject] private Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedSessionStorage ProtectedSessionStore { get; set; }
    [Inject] private Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedLocalStorage ProtectedLocalStore { get; set; }
    /// <summary>
    /// The parent assigns this each time it renders the component, so a value set from inside the
    /// component is overwritten on the parent's next render.
    /// </summary>
    [Parameter] public FormDetailBaseData DetailDataInfo { get; set; }
}
