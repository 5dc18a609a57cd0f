/*
 * Shows an asset's network details as a DevExpress tab strip. It has a configuration tab and a
 * network-access tab, plus share and drive tabs while DisplayNetworkkShareAndDrives is true. Every
 * tab hosts a child component that receives the same NodeDetailInfo. NodeDetailInfo.LstNotReload
 * holds this component's type name as a "loaded" marker: initialization clears it, and parameter
 * updates load only when it is absent, so the same detail object is not reloaded on each
 * re-render. For client-group assets the load asks the API for scan data; a 401 reply sends the
 * user to login, and other failures show an error in the cascading PopupMessageBox.
 */
using DevExpress.Blazor;
using DevExpress.Blazor.Reporting;
using DevExpress.XtraReports.UI;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Class;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Blazored.LocalStorage;
using System.Net.Http.Headers;
using System.Text.Json;
using DevExpress.Blazor.PdfViewer;
using Microsoft.JSInterop;
using AssetManagerUI.Resources;

namespace AssetManagerUI.Shared.Components.Details.Asset.Network
{
    public class AssetNetwork : ComponentBase
    {
        #region Properties 

        [Parameter]
        public NodeDetailData NodeDetailInfo { get; set; }

        [CascadingParameter]
        DRARIRAPopupMessageBox PopupMessageBox { get; set; }

        private bool DisplayNetworkkShareAndDrives { get; set; } = true;

        #endregion

        

        #region Load

        protected override async Task OnInitializedAsync()
        {
            // A newly created instance clears any marker an earlier instance left behind, so
            // OnParametersSetAsync loads at least once for it.
            if (NodeDetailInfo != null && NodeDetailInfo.LstNotReload.Contains(GetType().Name))
            {
                NodeDetailInfo.LstNotReload.Remove(GetType().Name);
            }

            await base.OnInitializedAsync();
        }

        protected override async Task OnParametersSetAsync()
        {
            // With no NodeDetailInfo nothing loads. The marker is added before the first await, so
            // parameter updates that arrive while the API request is pending return here instead
            // of starting a second request.
            if (NodeDetailInfo == null || NodeDetailInfo.LstNotReload.Contains(GetType().Name)) { return; }
            NodeDetailInfo.LstNotReload.Add(GetType().Name);

            await base.OnParametersSetAsync();


            DisplayNetworkkShareAndDrives = true;

            // Only assets whose group is Client query the scan endpoint; every other group keeps
            // the flag set just above.
            if (NodeDetailInfo.AssetType_AssetGroupID == (int)TypeOfAssetGroup.Client)
            {                    
                var httpClient = await apiHttpClient.GetAuthenticatedClient(false);
                var response = httpClient.GetAsync($"AssetScanned/GetByAssetId/{NodeDetailInfo.PKID}");
                // The reply is wrapped in JsonResponse, whose IsSuccess, ErrorCode, Message and
                // Data drive the branches below.
                var jsonResponse = await apiHttpClient.GetFromJsonAsync<JsonResponse<AssetScannedDataIOModel>>(response);

                if (jsonResponse?.IsSuccess == true)
                {
                    if (jsonResponse?.Data?.ScannedBy != null && (jsonResponse?.Data?.ScannedBy == "Linux Agent" || jsonResponse?.Data?.ScannedBy == "IGEL Scanner" || jsonResponse?.Data?.ScannedBy == "AIX Scanner" || jsonResponse?.Data?.ScannedBy == "vCenter Scanner" || jsonResponse?.Data?.ScannedBy == "Solaris SPARC Scanner" || jsonResponse?.Data?.ScannedBy == "Solaris x86 Scanner"))
                    {
                    }
                    else
                    {
                        DisplayNetworkkShareAndDrives = true;

                    }
                }
                else if (jsonResponse != null && (int)jsonResponse.ErrorCode == 401)
                {
                    // The stored access token is removed from browser localStorage through JS
                    // interop first, so the forced full-page load to the login route does not
                    // reuse it.
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", true);
                }
                else
                {
                    // This branch also handles a null reply. PopupMessageBox is a cascading
                    // parameter, so an ancestor must supply it.
                    await PopupMessageBox.ShowError(response, jsonResponse?.Message);
                }
            }

        }
        #endregion

        #region Render

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The tree is built by hand instead of from markup, so sequence numbers must stay
            // constant for each call site for Blazor's diffing to match frames between renders.
            builder.OpenComponent<DxTabs>(0);
            builder.AddComponentParameter(1, "SizeMode", (SizeMode?)SizeMode.Large);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(tabsBuilder =>
            {
                // Only the configuration tab wraps its child in a div with the detail-height class
                // and overflow:auto, so its content scrolls inside the tab.
                RenderFragment configurationContent = contentBuilder =>
                {
                    contentBuilder.OpenElement(0, "div");
                    contentBuilder.AddAttribute(1, "class", "h-assetDetailHeight pt-4");
                    contentBuilder.AddAttribute(2, "style", "overflow:auto");
                    contentBuilder.OpenComponent<Nw_Configuration>(3);
                    contentBuilder.AddComponentParameter(4, "DetailDataInfo", NodeDetailInfo);
                    contentBuilder.CloseComponent();
                    contentBuilder.CloseElement();
                };

                // Each call uses its base sequence plus offsets 1 to 5. Spacing the bases by 10
                // keeps them apart: the tab at 20 uses 20–25, and the one at 30 starts clear of
                // it.
                BuildTabPage(tabsBuilder, 10, LocalizationRESX.TabNetworkkConfiguration, "./Images/Icons/DetailTabs/Configuration.png", configurationContent);
                BuildTabPage(tabsBuilder, 20, LocalizationRESX.TabNetworkkNetAccess, "./Images/Icons/DetailTabs/NetworkAccess.png", DetailContent<Nw_Access>());

                // When the flag is false, the share and drive tabs are left out of the tree
                // entirely rather than hidden.
                if (DisplayNetworkkShareAndDrives)
                {
                    BuildTabPage(tabsBuilder, 30, LocalizationRESX.TabNetworkkNetShare, "./Images/Icons/DetailTabs/Networkshares.png", DetailContent<Nw_Shares>());
                    BuildTabPage(tabsBuilder, 40, LocalizationRESX.TabNetworkkNetDrives, "./Images/Icons/DetailTabs/Drives.png", DetailContent<Nw_Drives>());
                }
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Opens a DxTabPage at the given sequence and sets its text, icon and shared CSS classes.
        /// It then places the supplied fragment as the page's ChildContent.
        /// </summary>
        private static void BuildTabPage(RenderTreeBuilder builder, int sequence, string text, string iconUrl, RenderFragment content)
        {
            builder.OpenComponent<DxTabPage>(sequence);
            builder.AddComponentParameter(sequence + 1, "Text", text);
            builder.AddComponentParameter(sequence + 2, "TabIconUrl", iconUrl);
            builder.AddComponentParameter(sequence + 3, "CssClass", "tabPage");
            builder.AddComponentParameter(sequence + 4, "TabIconCssClass", "tabPageIcon");
            builder.AddAttribute(sequence + 5, "ChildContent", content);
            builder.CloseComponent();
        }

        /// <summary>
        /// Returns a fragment that renders TComponent with DetailDataInfo bound to NodeDetailInfo.
        /// NodeDetailInfo is read when the fragment runs, not when it is created, and TComponent
        /// must accept a parameter named DetailDataInfo.
        /// </summary>
        private RenderFragment DetailContent<TComponent>() where TComponent : IComponent => contentBuilder =>
        {
            contentBuilder.OpenComponent<TComponent>(0);
            contentBuilder.AddComponentParameter(1, "DetailDataInfo", NodeDetailInfo);
            contentBuilder.CloseComponent();
        };

        #endregion

        #region Fieldz

        [Inject]
        private LocalizationDataHelper DBLocalizationData { get; set; }

        [Inject]
        private DictionaryHelper DBDictionary { get; set; }

        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; }

        [Inject]
        private NavigationManager Navigation { get; set; }

        [Inject]
        private Microsoft.JSInterop.IJSRuntime JsRuntime { get; set; }

        /// <summary>
        /// Supplies the authenticated HttpClient and the JSON reading used by OnParametersSetAsync.
        /// </summary>
        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; }

        [Inject]
        private ILocalStorageService LocalStorage { get; set; }

        [Inject]
        private HttpClient httpClient { get; set; }

        [Inject]
        private ProtectedSessionStorage ProtectedSessionStore { get; set; }

        [Inject]
        private ProtectedLocalStorage ProtectedLocalStore { get; set; }

        #endregion

    }
}
