/*
 * A Blazor component that shows whether an asset is a virtual system and, if so, which physical
 * host it runs on, and lets the user edit both. On its first parameter set it loads the record for
 * the node's PKID. It keeps a working copy plus a deep-cloned snapshot of that record. Edit
 * unlocks the inputs, Cancel restores the snapshot, and Save sends the working copy with a PUT,
 * writes change history, shows a toast and takes a new snapshot. Loading and saving both handle a
 * 401 the same way: they drop the stored token and force a reload to the login route.
 */
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.MasterData;
using AntDesign;
using AssetManagerUI.Resources;
using AssetManagerUI.Shared.Components.Details.Resources;
using Blazored.LocalStorage;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Class;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.Organization;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;

namespace AssetManagerUI.Shared.Components.Details.Asset.Overview._02_TabInfo.Detail
{
    public class VirtualSystem_Detail : ComponentBase
    {
        /// <summary>
        /// Working copy bound to the inputs and sent by Store. BuildRenderTree replaces a null
        /// value with an empty model, so rendering never meets null.
        /// </summary>
        private DRARIRA.AssetDesk.API.BLL.IOModels.Special.AssetVirtualIOModel assetVirtualInfo;

        /// <summary>
        /// Deep-cloned snapshot of the last loaded or saved state. Cancel_Click restores from it,
        /// and the change-history writer compares against it.
        /// </summary>
        private DRARIRA.AssetDesk.API.BLL.IOModels.Special.AssetVirtualIOModel originalAssetVirtualInfo;

        /// <summary>
        /// Value shown by the host combo box. It is set from the loaded record, and each pick is
        /// also written into assetVirtualInfo.ConnectedAssetID.
        /// </summary>
        private int? connectedDeviceID = 0;

        [Parameter]
        public NodeDetailData NodeDetailInfo { get; set; }

        [Parameter]
        public UserChangeHistoryWriter UserChangeHistory_Writer { get; set; }

        [CascadingParameter]
        public List<int> RightsList { get; set; } = new List<int>();

        /// <summary>
        /// True hides the physical-host row through SearchCssClass. It follows IsVirtual: unchecked
        /// or unknown means hidden.
        /// </summary>
        private bool hideSearch { get; set; } = true;

        private bool IsReadOnly { get; set; }

        private bool ShowBtnEdit { get; set; }

        /// <summary>
        /// Starts as true but is recomputed by CheckRights on each load. Together with ShowBtnEdit
        /// it decides whether the Edit button is rendered.
        /// </summary>
        public bool Right_Editable { get; set; } = true;

        private string SearchCssClass
        {
            get
            {
                if (hideSearch)
                {
                    return "hidden";
                }
                else
                {
                    return null;
                }
            }
        }

        #region POPUP
        [CascadingParameter]
        private DRARIRAPopupMessageBox PopupMessageBox { get; set; }
        #endregion

        protected override Task OnInitializedAsync()
        {
            if (NodeDetailInfo != null)
            {
                // LstNotReload lives on the shared NodeDetailInfo, so a stale entry from an
                // earlier instance of this component would block loading. Removing the type name
                // here lets a newly created instance fetch its data once.
                if (NodeDetailInfo.LstNotReload.Contains(GetType().Name))
                {
                    NodeDetailInfo.LstNotReload.Remove(GetType().Name);
                }
            }
            return base.OnInitializedAsync();
        }

        protected async override Task OnParametersSetAsync()
        {
            if(NodeDetailInfo != null)
            {
                // The type name acts as a once-only guard. The first parameter set adds it and
                // loads; later parameter sets find it and skip, so re-renders from the parent do
                // not discard unsaved edits.
                if (NodeDetailInfo.LstNotReload.Contains(GetType().Name))
                { }
                else
                {
                    NodeDetailInfo.LstNotReload.Add(GetType().Name);


                    // In demo mode the Edit button is never offered.
                    ShowBtnEdit = !NodeDetailInfo.DemoMode;


                    await CheckRights();

                    // Every load starts in read-only mode, whatever state the previous node left
                    // behind.
                    IsReadOnly = true;

                    HttpClient httpClient = await apiHttpClient.GetAuthenticatedClient();

                    var str = $"AssetVirtual/GetByAssetId/{NodeDetailInfo.PKID}";
                    // The request is not awaited here. The pending task is handed to
                    // GetFromJsonAsync, and on failure it is also passed to ShowError.
                    var response = httpClient.GetAsync(str);

                    var responseData = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<AssetVirtualIOModel>>>(response);

                    if (responseData?.IsSuccess == true)
                    {
                        // With no rows, assetVirtualInfo stays null here and is replaced by an
                        // empty model when rendering.
                        assetVirtualInfo = responseData.Data?.FirstOrDefault();
                        originalAssetVirtualInfo = assetVirtualInfo.DeepClone();

                        // A missing record or a null host id ends up as 0 in the combo box,
                        // because Convert.ToInt32 maps a null object to 0.
                        connectedDeviceID = Convert.ToInt32(assetVirtualInfo?.ConnectedAssetID);
                        hideSearch = !(assetVirtualInfo?.IsVirtual ?? false);
                    }
                    else if (responseData?.ErrorCode == 401)
                    {
                        // On 401 the access token is removed from browser localStorage through JS.
                        // NavigateTo with forceLoad true then does a full page load of the login
                        // redirect rather than in-app routing.
                        await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                        Navigation.NavigateTo("/redirectToLogin", true);
                    }
                    else
                    {
                        // NodeDetailInfo is non-null in this branch, so this reduces to hiding
                        // Edit in demo mode.
                        ShowBtnEdit = NodeDetailInfo == null || !NodeDetailInfo.DemoMode;
                        IsReadOnly = true;
                        await PopupMessageBox.ShowError(response, responseData?.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Bound to the checkbox. A null value changes nothing. For example, unchecking sets
        /// IsVirtual false, hides the host row, and clears the model's host id and name, so a
        /// following Store sends no host.
        /// </summary>
        private void CheckedIsVirtualChanged(bool? value)
        {
            if (value != null)
            {
                hideSearch = !(value.Value);
                if (assetVirtualInfo != null)
                {
                    assetVirtualInfo.IsVirtual = value.Value;
                    if (!value.Value)
                    {
                        assetVirtualInfo.ConnectedAssetID = null;
                        assetVirtualInfo.ConnectedPhysicalHostAssetName = null;
                    }
                }
            }
        }

        /// <summary>
        /// Hides Edit and unlocks the inputs; the Save and Cancel buttons render while IsReadOnly
        /// is false.
        /// </summary>
        private void Edit_Click()
        {
            IsReadOnly = false;
            ShowBtnEdit = false;
        }

        private void Cancel_Click()
        {
            IsReadOnly = true;
            ShowBtnEdit = NodeDetailInfo == null || !NodeDetailInfo.DemoMode;
            // The snapshot is cloned again rather than assigned, so edits made after Cancel cannot
            // change the snapshot itself.
            assetVirtualInfo = originalAssetVirtualInfo.DeepClone();
        }

        [CascadingParameter]
        private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }

        /// <summary>
        /// Returns true only when the server reports success. Both failure paths return false and
        /// leave the component read-only.
        /// </summary>
        public async Task<bool> Store()
        {
            HttpClient httpClient = await apiHttpClient.GetAuthenticatedClient();

            var str = "AssetVirtual/StoreAssetVirtual";
            var response = httpClient.PutAsJsonAsync(str, assetVirtualInfo);

            var responseData = await apiHttpClient.GetFromJsonAsync<JsonResponse>(response);

            if (responseData?.IsSuccess == true)
            {
                IsReadOnly = true;
                ShowBtnEdit = NodeDetailInfo == null || !NodeDetailInfo.DemoMode;
                if (UserChangeHistory_Writer != null)
                {
                    // The writer gets the saved state first and the previous snapshot second. This
                    // must run before the snapshot is refreshed below, or both arguments would
                    // hold the same values.
                    await UserChangeHistory_Writer.Store(assetVirtualInfo, originalAssetVirtualInfo, TypeOfUserChangeHistoryHistoryEventType.Editation);
                }
                await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments { ShowSavedDataSuccess = true });

                // Refreshing the snapshot makes the saved values the new baseline for Cancel and
                // for the next history entry.
                originalAssetVirtualInfo = assetVirtualInfo.DeepClone();

                return true;
            }
            else if (responseData?.ErrorCode == 401)
            {
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo("/redirectToLogin", true);
            }
            else
            {
                ShowBtnEdit = NodeDetailInfo == null || !NodeDetailInfo.DemoMode;
                IsReadOnly = true;
                await PopupMessageBox.ShowError(response, responseData?.Message);
            }

            return false;
        }

        /// <summary>
        /// Synchronous despite the Task return type. Editing requires 197 in RightsList and, when
        /// an object right is given, FullControl. For example, RightsList {197} with ObjectRight
        /// null gives true; any other ObjectRight gives false. A null list gives false.
        /// </summary>
        private Task CheckRights()
        {
            if (RightsList == null)
            {
                Right_Editable = false;
                return Task.CompletedTask;
            }

            Right_Editable = RightsList.Contains(197)
                && (NodeDetailInfo?.ObjectRight == null || NodeDetailInfo.ObjectRight == ObjectRightOpts.FullControl);

            return Task.CompletedTask;
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The bindings below dereference assetVirtualInfo, so a null model is replaced with an
            // empty one. That covers rendering before the load finishes and loads that returned no
            // rows.
            if (assetVirtualInfo == null)
            {
                assetVirtualInfo = new AssetVirtualIOModel();
            }

            // Sequence numbers are fixed constants so the renderer can match elements between
            // renders. The conditional button blocks keep their own numbers whether or not they
            // are emitted.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "grid max-h-assetInfoTreeMaxHeight content-start pl-5 pt-1");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "bg-[#83888c] font-bold p-3 rounded-lg text-xl");
            builder.AddContent(4, LocalizationRESX.InfoVirtualSystem);
            builder.CloseElement();
            builder.AddMarkupContent(5, "\r\n    ");

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "p-16 w-full ronded-xl text-xl content-start mb-8 mt-2 rounded-lg border");
            builder.AddAttribute(8, "style", "overflow:auto");

            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "row text-xl content-start mb-8 mt-2 rounded-lg ");
            builder.OpenElement(11, "label");
            builder.AddAttribute(12, "class", "font-medium my-auto float-right");
            builder.AddAttribute(13, "for", "virtual_select");
            builder.AddContent(14, LocalizationDetailRESX.VirtualSystemIsVirtual);
            builder.AddContent(15, ":");
            builder.CloseElement();
            builder.AddMarkupContent(16, "\r\n            ");
            builder.OpenComponent<DRARIRACheckBox<bool?>>(17);
            // Value, ValueChanged and ValueExpression together form the same binding a two-way
            // bind supplies, with ValueChanged routed through CheckedIsVirtualChanged so side
            // effects run.
            builder.AddAttribute(18, "Value", assetVirtualInfo.IsVirtual);
            builder.AddAttribute(19, "ValueChanged", EventCallback.Factory.Create<bool?>(this, CheckedIsVirtualChanged));
            builder.AddAttribute(20, "ValueExpression", (Expression<Func<bool?>>)(() => assetVirtualInfo.IsVirtual));
            builder.AddAttribute(21, "Id", "virtual_select");
            builder.AddAttribute(22, "ReadOnly", IsReadOnly);
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(23, "\r\n        ");

            builder.OpenElement(24, "div");
            // SearchCssClass adds "hidden" while hideSearch is true; otherwise it adds nothing and
            // the row shows.
            builder.AddAttribute(25, "class", "row grid grid-cols-[15rem_1fr] gap-4 text-xl content-start mb-8 mt-2 rounded-lg " + SearchCssClass);
            builder.OpenElement(26, "label");
            builder.AddAttribute(27, "class", "font-medium my-auto float-right");
            builder.AddAttribute(28, "for", "virtual_search");
            builder.AddContent(29, LocalizationDetailRESX.VirtualSystemPhysicalHost);
            builder.AddContent(30, ":");
            builder.CloseElement();
            builder.AddMarkupContent(31, "\r\n            ");
            builder.OpenComponent<DRARIRAComboBoxDevice>(32);
            builder.AddAttribute(33, "ReadOnly", IsReadOnly);
            builder.AddAttribute(34, "NullText", LocalizationDetailRESX.Device);
            builder.AddAttribute(35, "Value", connectedDeviceID);
            // The combo box is bound to connectedDeviceID, a separate field; the pick goes into the
            // model too, which is what Store sends.
            builder.AddAttribute(36, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => assetVirtualInfo.ConnectedAssetID = connectedDeviceID = value));
            builder.AddAttribute(37, "ValueExpression", (Expression<Func<int?>>)(() => connectedDeviceID));
            // The host's display name is bound to the model as well, so it survives Cancel through
            // the snapshot and is cleared when IsVirtual is unchecked.
            builder.AddAttribute(38, "Text", assetVirtualInfo.ConnectedPhysicalHostAssetName);
            builder.AddAttribute(39, "TextChanged", EventCallback.Factory.Create<string>(this, value => assetVirtualInfo.ConnectedPhysicalHostAssetName = value));
            builder.AddAttribute(40, "TextExpression", (Expression<Func<string>>)(() => assetVirtualInfo.ConnectedPhysicalHostAssetName));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(41, "\r\n    ");

            builder.OpenElement(42, "div");
            builder.AddAttribute(43, "class", "flex px-10 pb-6");
            // Edit appears only outside demo mode and with edit rights. Edit_Click clears
            // ShowBtnEdit, so it disappears while Save and Cancel are shown.
            if (ShowBtnEdit && Right_Editable)
            {
                builder.OpenComponent<DRARIRAButton>(44);
                builder.AddAttribute(45, "CssClass", "fcsbtn-green rounded-lg text-xl font-semibold");
                builder.AddAttribute(46, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, Edit_Click));
                builder.AddAttribute(47, "ChildContent", (RenderFragment)(childBuilder =>
                {
                    childBuilder.AddContent(48, LocalizationRESX.Edit);
                }));
                builder.CloseComponent();
            }
            if (!IsReadOnly)
            {
                builder.OpenElement(49, "div");
                builder.AddAttribute(50, "class", "col-start-1 col-end-2 grid grid-cols-2 gap-x-6");

                builder.OpenComponent<DRARIRAButton>(51);
                builder.AddAttribute(52, "CssClass", "fcsbtn-green rounded-lg text-xl");
                // Store returns Task<bool>; wrapping it as Func<Task> fits the click callback, and
                // the bool result is discarded.
                builder.AddAttribute(53, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(Store)));
                builder.AddAttribute(54, "ChildContent", (RenderFragment)(childBuilder =>
                {
                    childBuilder.AddContent(55, LocalizationRESX.Save);
                }));
                builder.CloseComponent();
                builder.AddMarkupContent(56, "\r\n                ");

                builder.OpenComponent<DRARIRAButton>(57);
                builder.AddAttribute(58, "CssClass", "fcsbtn-secondary rounded-lg text-xl");
                builder.AddAttribute(59, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel_Click));
                builder.AddAttribute(60, "ChildContent", (RenderFragment)(childBuilder =>
                {
                    childBuilder.AddContent(61, LocalizationRESX.Cancel);
                }));
                builder.CloseComponent();

                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(62, "\r\n\r\n\r\n");
            builder.AddMarkupContent(63, "<style>\r\n    .show-search {\r\n        display: block !important;\r\n    }\r\n\r\n    .hide-search {\r\n        display: none !important;\r\n    }\r\n</style>");
        }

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
    }
}
