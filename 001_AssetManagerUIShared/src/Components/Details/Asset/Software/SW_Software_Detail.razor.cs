/*
 * Shows the software section of an asset's detail view as a scrollable grid of up to two panels.
 * The upper panel always lists the installed software for the record in DetailDataInfo. The lower
 * panel shows a software-catalog tree for the same record, but only when the cascaded license
 * reports the software distribution module as active. Both panels get the same DetailDataInfo
 * instance, so they always show the same object.
 */
using Blazored.LocalStorage;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Tree;
using DRARIRA.CommonFunct;
using DRARIRA.Controls;
using DRARIRA.Controls.Classes;
using DRARIRA.License;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.Extensions.FileProviders;
using Microsoft.JSInterop;
using System.Net.Http.Json;
using System.Text.Json;

namespace AssetManagerUI.Shared.Components.Details.Asset.Software {
    /// <summary>
    /// Builds its markup in code rather than from a template, and has no state of its own beyond
    /// its parameters and injected services.
    /// </summary>
    public class SW_Software_Detail : ComponentBase {
        // --- [ PARAMETERS ] ---------------------------- [ PARAMETERS ] -------
        [Parameter] public FormDetailBaseData DetailDataInfo { get; set; }

        // --- [ CASCADING PARAMETERS ] --------------------[ CASCADING PARAMETERS ]
        [CascadingParameter] public LicenseDataManagerAssetDesk? LicenseData { get; set; }

        // --- [ INJECTS ] -------------------------------[ INJECTS ] -----------
        [Inject] LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject] DictionaryHelper DBDictionary { get; set; }
        [Inject] ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject] NavigationManager Navigation { get; set; }
        [Inject] IJSRuntime JsRuntime { get; set; }
        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }
        [Inject] private ILocalStorageService LocalStorage { get; set; }
        [Inject] HttpClient httpClient { get; set; }
        [Inject] private ProtectedSessionStorage ProtectedSessionStore { get; set; }
        [Inject] private ProtectedLocalStorage ProtectedLocalStore { get; set; }

        /// <summary>
        /// The integer on each builder call is a fixed sequence number that the renderer uses to
        /// match elements between renders, so each call keeps its own number even inside the
        /// conditional block.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder) {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "grid gap-4 h-indexDetailTab2 max-h-assetDetailMax");
            // Two fixed rows of 47% each leave room for the row gap, and overflow:auto scrolls the
            // outer grid when the panels are taller than it.
            __builder.AddAttribute(2, "style", "grid-template-rows: 47% 47% !important; overflow:auto; ");
            __builder.OpenElement(3, "div");
            __builder.AddAttribute(4, "class", "splitted-grid grid grid-rows-[5rem_1fr] p-2 pt-8 px-10 gap-x-12 gap-y-1 w-full ronded-xl text-xl align-content-start");
            __builder.AddAttribute(5, "style", "overflow:auto !important; max-height: inherit !important;");
            __builder.OpenComponent<SW_SWInstalled_Detail>(6);
            __builder.AddComponentParameter(7, "DetailDataInfo", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<DRARIRA.Controls.Classes.FormDetailBaseData>(DetailDataInfo));
            __builder.CloseComponent();
            __builder.CloseElement();
            // Null-conditional access with a false fallback hides the distribution panel when
            // there is no license, no data for the module, or the module is inactive.
            if (LicenseData?.GetModuleData(TypeOfLicenseModuleAssetDesk.modSWDistribution)?.IsActive ?? false) {
                __builder.OpenElement(8, "div");
                __builder.AddAttribute(9, "class", "splitted-grid grid grid-rows-[5rem_1fr] p-2 pt-8 px-10 gap-x-12 gap-y-1 w-full ronded-xl text-xl align-content-start");
                __builder.AddAttribute(10, "style", "overflow:auto !important; max-height: inherit !important;");
                __builder.OpenComponent<DRARIRA.AssetDesk.LicenseManagement.Detail.SoftwareCatalogToObjectTreeListWithType>(11);
                __builder.AddComponentParameter(12, "DetailDataInfo", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<DRARIRA.Controls.Classes.FormDetailBaseData>(DetailDataInfo));
                // The node type tells the tree component to show software distribution links for
                // this object.
                __builder.AddComponentParameter(13, "NodeType", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<DRARIRA.AssetDesk.API.Core.Enums.ConnectedNodeType>(ConnectedNodeType.software_distribution));
                __builder.CloseComponent();
                __builder.CloseElement();
            }
            // Closes the outer grid div opened first, so the markup stays balanced whether or not
            // the license panel was added.
            __builder.CloseElement();
        }
    }
}
