/*
 * Shows the responsible employee of a tree node and lets the user edit and save it through the
 * API. On a parameter update it loads a DeviceMDLogGroupIOModel and keeps a deep clone as the
 * baseline. Edit, Cancel and Store switch between read-only and edit mode, with Cancel restoring
 * from the baseline and Store sending the model only when it differs. NodeDetailInfo.LstNotReload
 * is shared state: initialization removes this type's name, and the first load adds it, so later
 * parameter updates skip the reload. The markup is built by hand in BuildRenderTree and bound
 * directly to the model.
 */
using AssetManagerUI.Resources;
using AssetManagerUI.Shared.Components.Details.Resources;
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Class;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.MasterData;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;


namespace AssetManagerUI.Shared.Components.Details.Asset.Overview._02_TabInfo.Detail
{
    /// <summary>
    /// Holds the working model, its baseline and the two flags that drive which buttons are
    /// rendered, all of them changed in place by the load, edit and store methods.
    /// </summary>
    public class Responsible_Detail : ComponentBase
    {
        [Inject]
        DRARIRA.AssetDesk.Controls.LocalizationDataHelper DBLocalizationData { get; set; } = default!;
        [Inject]
        DRARIRA.AssetDesk.Controls.DictionaryHelper DBDictionary { get; set; } = default!;
        [Inject]
        DRARIRA.AssetDesk.Controls.ADManagerSetHelper ADManagerSetClassic { get; set; } = default!;
        [Inject]
        NavigationManager Navigation { get; set; } = default!;
        [Inject]
        IJSRuntime JsRuntime { get; set; } = default!;
        [Inject]
        ApiHttpClientFactory apiHttpClient { get; set; } = default!;
        [Inject]
        Blazored.LocalStorage.ILocalStorageService LocalStorage { get; set; } = default!;
        [Inject]
        HttpClient httpClient { get; set; } = default!;
        [Inject]
        Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedSessionStorage ProtectedSessionStore { get; set; } = default!;
        [Inject]
        Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedLocalStorage ProtectedLocalStore { get; set; } = default!;

        /// <summary>
        /// Supplies TreeNodeID for the requests, DemoMode and ObjectRight for the button and rights
        /// checks, and the LstNotReload list that gates reloading.
        /// </summary>
        [Parameter]
        public DRARIRA.AssetDesk.Controls.Class.NodeDetailData NodeDetailInfo { get; set; } = default!;

        /// <summary>
        /// The UserChangeHistory_Writer is used to create an entry in the user
        /// change history if the data changes.
        /// </summary>
        [Parameter]
        public UserChangeHistoryWriter UserChangeHistory_Writer { get; set; } = default!;

        [CascadingParameter]
        DRARIRAPopupMessageBox PopupMessageBox { get; set; } = default!;

        /// <summary>
        /// Right codes checked by CheckRights; if it is null, OnParametersSetAsync does not load at
        /// all.
        /// </summary>
        [CascadingParameter]
        public List<int> RightsList { get; set; } = new List<int>();
        /// <summary>
        /// Set by CheckRights; only Right_Editable is read in BuildRenderTree, where it gates the
        /// Edit button.
        /// </summary>
        public bool Right_Readable { get; set; } = true;
        public bool Right_Editable { get; set; } = true;

        /// <summary>
        /// model is the copy bound to the combo box and sent on save; originalModel is the state
        /// from the last load or successful save, used for change detection and as the old value in
        /// the change history.
        /// </summary>
        private DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic.DeviceMDLogGroupIOModel model = new DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic.DeviceMDLogGroupIOModel();
        private DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic.DeviceMDLogGroupIOModel originalModel = new DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic.DeviceMDLogGroupIOModel();
        /// <summary>
        /// False in demo mode and while editing, so the Edit button and the Save/Cancel pair are
        /// never rendered together.
        /// </summary>
        private bool ShowBtnEdit { get; set; }
        private bool IsReadOnly { get; set; } = true;

        #region default set
        /// <summary>
        /// Removing the marker lets a newly initialized instance load again, even if an earlier
        /// instance left its type name in the shared list.
        /// </summary>
        protected override Task OnInitializedAsync()
        {
            if (NodeDetailInfo != null)
            {
                if (NodeDetailInfo.LstNotReload.Contains(this.GetType().Name))
                {
                    NodeDetailInfo.LstNotReload.Remove(this.GetType().Name);
                }
            }

            return base.OnInitializedAsync();
        }

        protected override async Task OnParametersSetAsync()
        {
            // The type name in LstNotReload means data is already loaded, so repeated parameter
            // updates from the parent do not refetch or overwrite edits in progress.
            if ((NodeDetailInfo is not null) && (RightsList is not null) && !NodeDetailInfo.LstNotReload.Contains(this.GetType().Name))
            {
                // The marker is added before the first await, so a parameter update arriving
                // during the request does not start a second load.
                NodeDetailInfo.LstNotReload.Add(this.GetType().Name);
                ShowBtnEdit = !NodeDetailInfo.DemoMode;
                await CheckRights();

                IsReadOnly = true;

                HttpClient? httpClient = await apiHttpClient.GetAuthenticatedClient(false);
                // The request task is not awaited here; it goes to apiHttpClient.GetFromJsonAsync
                // and, on failure, to ShowError.
                var response = httpClient!.GetAsync($"TreeNodeToResponsible/{NodeDetailInfo.TreeNodeID}");

                DRARIRA.AssetDesk.API.Core.Response.JsonResponse<DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic.DeviceMDLogGroupIOModel>? result = await apiHttpClient.GetFromJsonAsync<DRARIRA.AssetDesk.API.Core.Response.JsonResponse<DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic.DeviceMDLogGroupIOModel>>(response);

                if (result != null && result?.IsSuccess == true)
                {
                    // A successful response without Data leaves an empty model, not null, so the
                    // binding in BuildRenderTree still has an object.
                    model = result.Data ?? new DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic.DeviceMDLogGroupIOModel();
                    // A deep clone keeps the baseline separate, so edits to model do not change
                    // what HasPropItemChanged compares against.
                    originalModel = model.DeepClone() ?? new DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic.DeviceMDLogGroupIOModel();
                }
                else if (result != null && result?.ErrorCode == ErrorCodes.Unauthorized)
                {
                    // On an unauthorized response the stored access token is removed and a full
                    // page load to the login route is forced.
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", true);
                }
                else
                {
                    await PopupMessageBox.ShowError(response, result?.Message);
                }

            }
        }
        #endregion
        #region edit mode
        /// <summary>
        /// Only switches to edit mode; model already holds the loaded values, so nothing is copied
        /// here.
        /// </summary>
        private void Edit_Click()
        {
            IsReadOnly = false;
            ShowBtnEdit = false;
        }

        private void Cancel_Click()
        {
            IsReadOnly = true;
            ShowBtnEdit = true;
            // A clone is assigned, not originalModel itself; otherwise the next edit would change
            // the baseline too.
            model = originalModel?.DeepClone() ?? new DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic.DeviceMDLogGroupIOModel();
        }

        /// <summary>
        /// Namens-Variable in razor bitte nicht ändern!
        /// </summary>
        [CascadingParameter] EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }


        /// <summary>
        /// Returns NoChanges, Success or Error; the unauthorized branch also ends in Error. The
        /// button's click callback discards the result.
        /// </summary>
        private async Task<TypeOfStoreResult> Store()
        {
            // An unchanged model skips the request and only leaves edit mode. The Edit button is
            // shown again unless NodeDetailInfo is null or in demo mode.
            if (!DataIsChangedHelper.HasPropItemChanged(model, originalModel))
            {
                IsReadOnly = true;

                ShowBtnEdit = NodeDetailInfo is not null && !NodeDetailInfo.DemoMode;
                return TypeOfStoreResult.NoChanges;
            }


            HttpClient? httpClient = await apiHttpClient.GetAuthenticatedClient(false);

            //Store
            Task<HttpResponseMessage> response = httpClient!.PutAsJsonAsync("TreeNodeToResponsible/StoreResponsible", model);
            // The PUT task is awaited inside GetFromJsonAsync; the response carries no data, only
            // success, error code and message.
            DRARIRA.AssetDesk.API.Core.Response.JsonResponse? result = await apiHttpClient.GetFromJsonAsync<DRARIRA.AssetDesk.API.Core.Response.JsonResponse>(response);

            if (result?.IsSuccess == true)
            {
                await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments { ShowSavedDataSuccess = true });
                IsReadOnly = true;

                // Unlike the no-change path, a null NodeDetailInfo here still shows the Edit
                // button.
                ShowBtnEdit = NodeDetailInfo == null || !NodeDetailInfo.DemoMode;

                if (UserChangeHistory_Writer is not null)
                {
                    // The history is written before the baseline is replaced; after that step
                    // model and originalModel would be equal and the old value would be lost.
                    await UserChangeHistory_Writer.Store(model, originalModel, TypeOfUserChangeHistoryHistoryEventType.ItemModified);
                }

                // The saved state becomes the new baseline, so a later Cancel returns to it and an
                // unedited Store reports NoChanges.
                originalModel = model.DeepClone() ?? new DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic.DeviceMDLogGroupIOModel();

                return TypeOfStoreResult.Success;
            }
            else if (result != null && result?.ErrorCode == ErrorCodes.Unauthorized)
            {
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo("/redirectToLogin", true);
            }
            else
            {
                // On failure the edited values stay in model and on screen, but the baseline is
                // unchanged, so the next Store again sees a change and retries.
                ShowBtnEdit = true;
                IsReadOnly = true;

                await PopupMessageBox.ShowError(response, result?.Message);
            }
            return TypeOfStoreResult.Error;

        }
        #endregion

        /// <summary>
        /// Editable needs ChangeOrganisationRights and either no ObjectRight or FullControl. For
        /// example, that right with ObjectRight FullControl gives true, but any other ObjectRight
        /// gives false. Readable depends only on ChangeOrganisationLogin.
        /// </summary>
        private Task CheckRights()
        {
            if (RightsList == null)
            {
                Right_Editable = false;
                Right_Readable = false;
                return Task.CompletedTask;
            }
            Right_Editable = (RightsList.Contains((int)DRARIRARights.ChangeOrganisationRights) && (NodeDetailInfo?.ObjectRight == null || NodeDetailInfo?.ObjectRight == ObjectRightOpts.FullControl));
            Right_Readable = RightsList.Contains((int)DRARIRARights.ChangeOrganisationLogin);
            return Task.CompletedTask;
        }

        #region layout
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Guards rendering against a null model, so the bindings below never dereference null.
            if (model == null)
            {
                model = new DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic.DeviceMDLogGroupIOModel();
            }

            // The sequence numbers are fixed per source position so the diffing matches elements
            // between renders; the gaps in the numbering are allowed.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "grid max-h-assetInfoTreeMaxHeight content-start pl-5 pt-1");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "bg-[#83888c] font-bold p-3 rounded-lg text-xl");
            builder.AddContent(4, LocalizationRESX.InfoResponsible);
            builder.CloseElement();

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "grid grid-cols-[22rem_1fr] gap-4 p-16 w-full ronded-xl text-xl content-start mb-8 mt-2 rounded-lg border");
            builder.AddAttribute(8, "style", "overflow:auto");

            builder.OpenElement(9, "label");
            builder.AddAttribute(10, "class", "font-medium my-auto float-right");
            builder.AddAttribute(11, "for", "info_responsible");
            builder.AddContent(12, LocalizationDetailRESX.Name);
            builder.AddContent(13, ":");
            builder.CloseElement();

            // Two-way binding: ValueChanged writes the employee ID and TextChanged writes the name
            // into model, and both count as changes for Store.
            builder.OpenComponent<DRARIRAComboBoxEmployee>(15);
            builder.AddComponentParameter(16, "ReadOnly", IsReadOnly);
            builder.AddComponentParameter(17, "Value", model.ResponsibleEmployeeID);
            builder.AddComponentParameter(18, "ValueChanged", EventCallback.Factory.Create<int?>(this, (int? value) => { model.ResponsibleEmployeeID = value; }));
            builder.AddComponentParameter(19, "ValueExpression", (System.Linq.Expressions.Expression<Func<int?>>)(() => model.ResponsibleEmployeeID));
            builder.AddComponentParameter(20, "Text", model.ResponsibleEmployeeName);
            builder.AddComponentParameter(21, "TextChanged", EventCallback.Factory.Create<string>(this, (string value) => { model.ResponsibleEmployeeName = value; }));
            builder.AddComponentParameter(22, "TextExpression", (System.Linq.Expressions.Expression<Func<string>>)(() => model.ResponsibleEmployeeName));
            builder.CloseComponent();

            builder.CloseElement();

            builder.OpenElement(24, "div");
            builder.AddAttribute(25, "class", "flex px-10 pb-6");

            // Edit needs both the editable right and ShowBtnEdit, so it stays hidden in demo mode,
            // during editing and without rights.
            if (ShowBtnEdit && Right_Editable)
            {
                builder.OpenComponent<DRARIRAButton>(26);
                builder.AddComponentParameter(27, "CssClass", "fcsbtn-green rounded-lg text-xl font-semibold");
                builder.AddComponentParameter(28, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, Edit_Click));
                builder.AddAttribute(29, "ChildContent", (RenderFragment)(childBuilder => childBuilder.AddContent(30, LocalizationRESX.Edit)));
                builder.CloseComponent();
            }

            // Save and Cancel appear only in edit mode, which only Edit_Click enters.
            if (!IsReadOnly)
            {
                builder.OpenElement(31, "div");
                builder.AddAttribute(32, "class", "col-start-1 col-end-2 grid grid-cols-2 gap-x-6");

                builder.OpenComponent<DRARIRAButton>(33);
                builder.AddComponentParameter(34, "CssClass", "fcsbtn-green rounded-lg text-xl");
                builder.AddComponentParameter(35, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, Store));
                builder.AddAttribute(36, "ChildContent", (RenderFragment)(childBuilder => childBuilder.AddContent(37, LocalizationRESX.Save)));
                builder.CloseComponent();

                builder.OpenComponent<DRARIRAButton>(39);
                builder.AddComponentParameter(40, "CssClass", "fcsbtn-secondary rounded-lg text-xl");
                builder.AddComponentParameter(41, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel_Click));
                builder.AddAttribute(42, "ChildContent", (RenderFragment)(childBuilder => childBuilder.AddContent(43, LocalizationRESX.Cancel)));
                builder.CloseComponent();

                builder.CloseElement();
            }

            // Closes the button row and then the outer container opened at the top.
            builder.CloseElement();
            builder.CloseElement();
        }
        #endregion


    }
}
