/*
 * Declares services as [Inject] properties, which Blazor sets when it creates the class as a
 * component; Execute has no body, so nothing here reads them.
 */
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Bot.Logging;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.CommonFunct.Classes;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace DRARIRA.AssetDesk.Bot;

public class _Imports
{
    //*******************************************
    [Inject]
    private NavigationManager Navigation { get; set; }

    //*******************************************
    [Inject] private IJSRuntime JsRuntime { get; set; }

    //*******************************************
    [Inject]
    private System.Net.Http.HttpClient httpClient { get; set; }

    //*******************************************
    [Inject]
    private ApiHttpClientFactory apiHttpClient { get; set; } = null;

    //*******************************************
    [Inject]
    private ADManagerSetHelper ADManagerSetClassic { get; set; }

    //*******************************************
    protected void Execute()
    {
    }
    //***************************************************************************************************
}
