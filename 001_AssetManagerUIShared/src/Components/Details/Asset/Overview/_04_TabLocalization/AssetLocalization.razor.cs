/*
 * Shows the latest group-history record for the current asset (from-date, user name and reason)
 * above an allocation tree, with Edit, Save and Cancel buttons that drive the tree's edit state.
 * On the first parameter set for a given NodeDetailInfo, OnParametersSetAsync resolves edit
 * rights, fetches the record over an authenticated HTTP client and falls back to an empty model.
 * BuildRenderTree then renders the record read-only, and captures a reference to the tree so the
 * button handlers can call into it. The IsReadOnly and ShowBtnEdit flags decide which buttons
 * appear.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Net.Http;
using System.Threading.Tasks;
using AssetManagerUI.Shared.Components.Details.Common;
using Blazored.LocalStorage;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Class;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace AssetManagerUI.Shared.Components.Details.Asset.Overview._04_TabLocalization
{
    /// <summary>
    /// Hand-written Blazor component: the markup is produced by BuildRenderTree rather than a
    /// template, so every element and parameter is added through RenderTreeBuilder calls.
    /// </summary>
    public class AssetLocalization : ComponentBase
    {
        [Parameter] public NodeDetailData NodeDetailInfo { get; set; }
        [CascadingParameter] private DRARIRAPopupMessageBox PopupMessageBox { get; set; }

        /// <summary>
        /// Holds the record shown in the text boxes; both OnParametersSetAsync and BuildRenderTree
        /// replace a null value with an empty instance, so rendering never dereferences null.
        /// </summary>
        private LogGroupHistoryIOModel LogGroupHistoryInfo { get; set; }
        /// <summary>
        /// True means the Save and Cancel buttons are hidden; it does not affect the text boxes,
        /// which are always rendered read-only.
        /// </summary>
        public bool IsReadOnly { get; set; } = true;
        private bool ShowBtnEdit { get; set; }

        /// <summary>
        /// Set by the reference capture in BuildRenderTree, so it stays null until the first render
        /// completes, which is why the click handlers use null-conditional calls.
        /// </summary>
        private AssetAllocationTreeControl assetAllocationTreeControl { get; set; }

        /// <summary>
        /// Rights codes cascaded from an ancestor; CheckRights only looks for the value 25.
        /// </summary>
        [CascadingParameter] private List<int> RightsList { get; set; } = new();

        private bool Right_Editable { get; set; } = true;

        [Inject] private LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject] private DictionaryHelper DBDictionary { get; set; }
        [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject] private NavigationManager Navigation { get; set; }
        [Inject] private IJSRuntime JsRuntime { get; set; }
        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }
        [Inject] private ILocalStorageService LocalStorage { get; set; }
        [Inject] private HttpClient httpClient { get; set; }
        [Inject] private ProtectedSessionStorage ProtectedSessionStore { get; set; }
        [Inject] private ProtectedLocalStorage ProtectedLocalStore { get; set; }

        protected override Task OnInitializedAsync()
        {
            // Removing this component's type name from the shared skip list guarantees that the
            // first OnParametersSetAsync after a fresh instance reloads the data.
            if (NodeDetailInfo != null && NodeDetailInfo.LstNotReload.Contains(GetType().Name))
                NodeDetailInfo.LstNotReload.Remove(GetType().Name);
            return base.OnInitializedAsync();
        }
        protected override async Task OnParametersSetAsync()
        {
            // The type name acts as a load-once marker on the shared NodeDetailInfo: adding it
            // here makes later parameter sets skip the rights check and HTTP fetch until
            // OnInitializedAsync of a new instance removes it again.
            if (NodeDetailInfo != null && !NodeDetailInfo.LstNotReload.Contains(GetType().Name))
            {
                NodeDetailInfo.LstNotReload.Add(GetType().Name);


                // Demo mode hides the Edit button; a new load also drops any edit session by
                // forcing IsReadOnly back to true.
                ShowBtnEdit = !NodeDetailInfo.DemoMode;
                await CheckRights();
                IsReadOnly = true;
                var httpClient = await apiHttpClient.GetAuthenticatedClient();
                // A PKID of 0 skips the request, leaving the record null so the empty-model
                // fallback below applies.
                if (NodeDetailInfo.PKID != 0)
                {
                    var responseTask = httpClient.GetAsync(
                        $"LogGroupHistory/GetLatestByAssetId/{NodeDetailInfo.PKID}");
                    var response = await apiHttpClient.GetFromJsonAsync<DRARIRA.AssetDesk.API.Core.Response.JsonResponse<LogGroupHistoryIOModel>>(responseTask);
                    // A null response fails both comparisons and falls through to the error popup,
                    // with a null message.
                    if (response?.IsSuccess == true)
                        LogGroupHistoryInfo = response.Data;
                    else if (response?.ErrorCode == 401)
                    {
                        // On a 401 the stored token is deleted through JS interop before a full
                        // page reload to the login redirect route, so the next app start does not
                        // reuse it.
                        await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                        Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
                    }
                    else
                        await PopupMessageBox.ShowError(responseTask, response?.Message);
                }
            }
            // Covers PKID 0, a failed request, a skipped reload before any data was fetched, and a
            // successful response whose Data is null.
            if (LogGroupHistoryInfo == null)
            {
                LogGroupHistoryInfo = new LogGroupHistoryIOModel();
            }
        }
        /// <summary>
        /// Switches to edit mode: the tree is told to edit, and hiding Edit while showing Save and
        /// Cancel keeps only one set of buttons visible.
        /// </summary>
        void Edit_Click()
        {
            assetAllocationTreeControl?.Edit();
            IsReadOnly = false;
            ShowBtnEdit = false;
        }
        void Cancel_Click()
        {
            assetAllocationTreeControl?.Cancel();
            IsReadOnly = true;
            // Restores the Edit button except in demo mode; a null NodeDetailInfo counts as not
            // demo, so Edit reappears.
            ShowBtnEdit = NodeDetailInfo?.DemoMode != true;
        }

        /// <summary>
        /// Asks the tree to store its changes; the view flags are left unchanged, so Save and
        /// Cancel stay visible after a store.
        /// </summary>
        async Task Save_Click()
        {
            if (assetAllocationTreeControl != null)
                await assetAllocationTreeControl.Store(true);
        }

        /// <summary>
        /// Synchronous check wrapped in a completed Task so the caller can await it.
        /// </summary>
        Task CheckRights()
        {
            if (RightsList == null)
            {
                Right_Editable = false;
                return Task.CompletedTask;
            }
            // Needs code 25 in the list and either no object right or FullControl; for example
            // [25] with a null ObjectRight gives true, while [25] with any other right, or a list
            // without 25, gives false.
            Right_Editable = RightsList.Contains(25) && (NodeDetailInfo?.ObjectRight == null || NodeDetailInfo.ObjectRight == ObjectRightOpts.FullControl);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Sequence numbers are fixed literals so Blazor's diff can match elements between renders;
        /// they must stay constant per call site and not be computed.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (LogGroupHistoryInfo == null)
            {
                LogGroupHistoryInfo = new LogGroupHistoryIOModel();
            }

            // Outer wrapper, then an inner grid holding the title bar, then a two-column grid of
            // label and value pairs followed by the tree.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "h-assetDetailHeight px-2 flex flex-col gap-4");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "grid content-start max-h-assetDetailMax min-h-assetDetailMin p-8");

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "bg-[#83888c] font-bold p-3 rounded-lg text-xl");
            builder.AddContent(6, AssetManagerUI.Shared.Components.Details.Resources.LocalizationDetailRESX.TreeAllocation);
            builder.CloseElement();

            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "grid grid-cols-[13rem_1fr] gap-4 p-16 w-full ronded-xl text-xl content-start mb-8 mt-2 rounded-lg border");
            builder.AddAttribute(10, "style", "overflow:auto");

            builder.OpenElement(11, "label");
            builder.AddAttribute(12, "class", "font-medium my-auto");
            builder.AddAttribute(13, "for", "asset-movedAt");
            builder.AddContent(14, AssetManagerUI.Shared.Components.Details.Resources.LocalizationDetailRESX.TreeAllocationFrom);
            builder.AddContent(15, ":");
            builder.CloseElement();

            builder.OpenComponent<DRARIRATextBox>(17);
            // Formatted with ToString, so the shown date follows the current culture; a default
            // model shows the type's default value.
            builder.AddComponentParameter(18, "Text", LogGroupHistoryInfo.FromDateTime.ToString());
            builder.AddComponentParameter(19, "Id", "asset-movedAt");
            builder.AddComponentParameter(20, "ReadOnly", true);
            builder.CloseComponent();

            builder.OpenElement(22, "label");
            builder.AddAttribute(23, "class", "font-medium my-auto");
            builder.AddAttribute(24, "for", "asset-username");
            builder.AddContent(25, AssetManagerUI.Shared.Components.Details.Resources.LocalizationDetailRESX.Locallization_Username);
            builder.AddContent(26, ":");
            builder.CloseElement();

            builder.OpenComponent<DRARIRATextBox>(28);
            builder.AddComponentParameter(29, "Id", "asset-username");
            builder.AddComponentParameter(30, "ReadOnly", true);
            builder.AddComponentParameter(31, "Text", LogGroupHistoryInfo.UserName);
            // The TextChanged and TextExpression pair gives two-way binding into the model,
            // although the box is marked ReadOnly.
            builder.AddComponentParameter(32, "TextChanged",
                EventCallback.Factory.Create<string>(this, value => LogGroupHistoryInfo.UserName = value));
            builder.AddComponentParameter(33, "TextExpression",
                (Expression<Func<string>>)(() => LogGroupHistoryInfo.UserName));
            builder.CloseComponent();

            builder.OpenElement(35, "label");
            builder.AddAttribute(36, "class", "font-medium my-auto");
            builder.AddAttribute(37, "for", "asset-reason");
            builder.AddContent(38, AssetManagerUI.Shared.Components.Details.Resources.LocalizationDetailRESX.Reason);
            builder.AddContent(39, ":");
            builder.CloseElement();

            builder.OpenComponent<DRARIRATextBox>(41);
            builder.AddComponentParameter(42, "Id", "asset-reason");
            builder.AddComponentParameter(43, "ReadOnly", true);
            builder.AddComponentParameter(44, "Text", LogGroupHistoryInfo.Description);
            builder.AddComponentParameter(45, "TextChanged",
                EventCallback.Factory.Create<string>(this, value => LogGroupHistoryInfo.Description = value));
            builder.AddComponentParameter(46, "TextExpression",
                (Expression<Func<string>>)(() => LogGroupHistoryInfo.Description));
            builder.CloseComponent();

            // The tree receives the same NodeDetailInfo as this component; the reference capture
            // below is what lets Edit_Click, Cancel_Click and Save_Click reach it.
            builder.OpenComponent<AssetAllocationTreeControl>(48);
            builder.AddComponentParameter(49, "NodeDetailInfo", NodeDetailInfo);
            builder.AddComponentReferenceCapture(50, value => assetAllocationTreeControl = (AssetAllocationTreeControl)value);
            builder.CloseComponent();

            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(52, "div");
            builder.AddAttribute(53, "class", "flex px-10 pb-6");
            // Edit needs both the non-demo or non-editing state and the rights result from
            // CheckRights.
            if (ShowBtnEdit && Right_Editable)
            {
                builder.OpenComponent<DRARIRAButton>(54);
                builder.AddComponentParameter(55, "CssClass", "fcsbtn-green rounded-lg text-xl font-semibold");
                builder.AddComponentParameter(56, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, Edit_Click));
                builder.AddAttribute(57, "ChildContent", (RenderFragment)(content =>
                    content.AddContent(58, AssetManagerUI.Resources.LocalizationRESX.Edit)));
                builder.CloseComponent();
            }
            // Save and Cancel appear only after Edit_Click has cleared IsReadOnly; each fresh load
            // sets IsReadOnly back to true.
            if (!IsReadOnly)
            {
                builder.OpenElement(59, "div");
                builder.AddAttribute(60, "class", "col-start-1 col-end-2 grid grid-cols-2 gap-x-6");

                // The Click callbacks are created with this component as receiver, so the
                // component re-renders after the handler finishes and the flag changes take
                // effect.
                builder.OpenComponent<DRARIRAButton>(61);
                builder.AddComponentParameter(62, "CssClass", "fcsbtn-green rounded-lg text-xl");
                builder.AddComponentParameter(63, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, Save_Click));
                builder.AddAttribute(64, "ChildContent", (RenderFragment)(content =>
                    content.AddContent(65, AssetManagerUI.Resources.LocalizationRESX.Save)));
                builder.CloseComponent();

                builder.OpenComponent<DRARIRAButton>(67);
                builder.AddComponentParameter(68, "CssClass", "fcsbtn-secondary rounded-lg text-xl");
                builder.AddComponentParameter(69, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel_Click));
                builder.AddAttribute(70, "ChildContent", (RenderFragment)(content =>
                    content.AddContent(71, AssetManagerUI.Resources.LocalizationRESX.Cancel)));
                builder.CloseComponent();

                builder.CloseElement();
            }
            builder.CloseElement();

            builder.CloseElement();
        }
    }
}
