/*
 * Loads the virtual-system fields of several selected assets at once, shows them as one editable
 * display model, and writes edits back to every asset. OnParametersSetAsync fetches one record per
 * PKID in DetailBaseData.PKIDDetails, seeds a change-history entry per asset, and builds Model
 * through ChangeEnBlocHelper, keeping a clone in ModelOriginal. Store compares Model with that
 * clone, copies Model back into the per-asset records, sends them, and then writes the history.
 * The shared DetailBaseData.LstNotReload list stops a repeated parameter pass from refetching and
 * discarding edits. Unauthorized responses remove the stored token and force a redirect to login.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System.Net.Http.Json;

namespace DRARIRA.AssetDesk.Lifecycle.EnBloc.Components.EnBloc_Asset_Overview.EnBloc_02_TabInfo.Detail
{
    public partial class EnBloc_VirtualSystem_Detail
    {
        /////////////////////////////////////
        /// Inject Service
        /////////////////////////////////////
        #region

        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; } = null!;

        [Inject]
        private NavigationManager Navigation { get; set; } = default!;

        [Inject]
        private IJSRuntime JsRuntime { get; set; } = default!;

        [Inject]
        private HttpClient httpClient { get; set; } = null!;

        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; } = null!;

        #endregion Inject Service

        /////////////////////////////////////
        /// Parameter Declaration
        /////////////////////////////////////
        #region ParameterRegion
        /// <summary>
        /// the detail data base used to provide PKIDDetails
        /// </summary>
        [Parameter]
        public FormDetailBaseData DetailBaseData { get; set; }

        /// <summary>
        /// show or hide the component
        /// </summary>
        [Parameter]
        public bool Visible { get; set; }

        /// <summary>
        /// Holds the connected device id loaded from Model.ConnectedAssetID, narrowed to int by
        /// Convert.ToInt32, which yields 0 for a null id; Store compares Model against this value.
        /// </summary>
        private int? connectedDeviceID { get; set; }
        #endregion ParameterRegion

        /////////////////////////////////////
        /// Normal Property
        /////////////////////////////////////
        #region NormalPropertyRegion

        bool hideSearch { get; set; } = true;

        /// <summary>
        /// Returns "hidden" while the search is suppressed; null means no extra class is rendered.
        /// </summary>
        private string SearchCssClass => hideSearch ? "hidden" : null;

        private AssetVirtualIOModel Model { get; set; }

        private AssetVirtualIOModel ModelOriginal { get; set; }

        bool IsReadOnly { get; set; } = false;

        /// <summary>
        /// right for boolean
        /// </summary>
        public bool Right_Editable { get; set; } = false;

        /// <summary>
        /// Rights list
        /// </summary>
        [CascadingParameter]
        public List<int> RightsList { get; set; } = new List<int>();

        [CascadingParameter]
        private DRARIRAPopupMessageBox PopupMessageBox { get; set; }
        [CascadingParameter]
        private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }

        /// <summary>
        /// Used in both directions: building Model from enBlocData and copying Model back into
        /// enBlocData.
        /// </summary>
        ChangeEnBlocHelper changeEnBlocHelper = new ChangeEnBlocHelper();

        /// <summary>
        /// Per-asset records as returned by the API; Store overwrites them from Model and sends
        /// this list.
        /// </summary>
        List<AssetVirtualIOModel> enBlocData = new List<AssetVirtualIOModel>();

        /// <summary>
        /// One entry per selected asset, pairing a before snapshot with the current data for the
        /// history writer.
        /// </summary>
        List<UserChangeHistoryListIOModel> userChangeHistoryList= new List<UserChangeHistoryListIOModel>();

        /// <summary>
        /// A null value is ignored; unchecking hides the device search and clears the host link.
        /// </summary>
        private void CheckedIsVirtualChanged(bool? value)
        {
            if (value.HasValue)
            {
                hideSearch = !value.Value;
                if (Model != null)
                {
                    Model.IsVirtual = value.Value;
                    if (!value.Value)
                    {
                        Model.ConnectedPhysicalHostAssetName = "";
                        // Example: loaded with ConnectedAssetID 42, unchecking sets this to 0, so
                        // Store sees 0 != 42 and writes 0 into Model.ConnectedAssetID.
                        connectedDeviceID = 0;
                    }
                }
            }
        }
        private void OnSelectedItemChangedHandler_Device(DeviceSelectListItem value)
        {
            if (Model != null && value != null)
            {
                // The picked AssetID is written into Model only when it differs from
                // connectedDeviceID, which itself is not updated here; the host name is copied in
                // every case.
                if (connectedDeviceID != value?.AssetID) Model.ConnectedAssetID = value is null ? null : (long)value.AssetID;
                Model.ConnectedPhysicalHostAssetName = value?.AssetName;
            }
        }

        #endregion

        /////////////////////////////////////
        /// Lifecycle Handler
        /////////////////////////////////////
        #region LifecycleHandler

        protected override Task OnInitializedAsync()
        {
            // 重新整理時判斷這個值，有值時直接清除
            if (DetailBaseData != null)
            {
                // A newly created instance drops its own type name so OnParametersSetAsync loads
                // data again instead of skipping.
                if (DetailBaseData.LstNotReload.Contains(this.GetType().Name))
                    DetailBaseData.LstNotReload.Remove(this.GetType().Name);
            }

            return base.OnInitializedAsync();
        }

        //參數被賦值或更改時觸發  每次回到本身的元件時也會觸發
        protected override async Task OnParametersSetAsync()
        {
            // 呼叫後端
            if (DetailBaseData == null)
            {
                return;
            }
            // The skip applies only after a load has produced Model, so a first pass always
            // fetches even if the name is listed.
            if (Model != null)
            {
                if (DetailBaseData.LstNotReload.Contains(this.GetType().Name)) return;
            }

            // add not reload
            DetailBaseData.LstNotReload.Add(this.GetType().Name);

            //Check the rights for the current form.
            await CheckRights();
            // Read-only is derived from the editing right that CheckRights just set.
            IsReadOnly=!Right_Editable;

            // Repeated passes reach this point only after the name was removed from LstNotReload
            // elsewhere.
            var client = await apiHttpClient.GetAuthenticatedClient();

                
            // The PUT task is not awaited here; GetFromJsonAsync awaits it and parses the body,
            // and the same task is reused for error display.
            Task<HttpResponseMessage> responseMessage = client.PutAsJsonAsync($"AssetVirtual/GetEnbloctByAssetIds", DetailBaseData?.PKIDDetails?.Select(x => x.PKID).ToList());

            JsonResponse<List<AssetVirtualIOModel>> result = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<AssetVirtualIOModel>>>(responseMessage);
            if (result?.IsSuccess == true)
            {
                enBlocData = result.Data;
                if (DetailBaseData != null && DetailBaseData.PKIDDetails != null)
                {
                   
                    // Cleared first so a reload does not append duplicate history entries.
                    userChangeHistoryList.Clear();

                    foreach (var item in DetailBaseData.PKIDDetails)
                    {
                        // Takes the first record matching the asset; an asset with no record gets
                        // an empty AssetVirtualIOModel as both before and current data.
                        var data = result?.Data?.Where(x => x.AssetID == item.PKID)?.FirstOrDefault();

                        // Before and current are separate clones, so edits to CurrentData never
                        // change BeforChangeData.
                        UserChangeHistoryListIOModel itemData = new UserChangeHistoryListIOModel()
                        {
                            RefID = item?.PKID ?? 0,
                            RefName = item?.PKName ?? "",
                            BeforChangeData = data?.DeepClone() ?? new AssetVirtualIOModel(),
                            CurrentData = data?.DeepClone() ?? new AssetVirtualIOModel(),
                            Type = API.Core.Enums.TypeOfUserChangeHistoryHistoryEventType.ModifyItemsOfList,
                            TypeOfUserChangeHistory = TypeOfUserChangeHistory.Enblocdata,
                        };

                        userChangeHistoryList.Add(itemData);
                    }
                }

                // With no records returned, Model and ModelOriginal keep their previous values,
                // which are null on a first load.
                if (enBlocData != null && enBlocData.Count > 0)
                {
                    Model = changeEnBlocHelper.LoadDisplayModel(enBlocData);
                    connectedDeviceID = Convert.ToInt32(Model?.ConnectedAssetID);
                    hideSearch = !(Model?.IsVirtual ?? false);
                    // This snapshot is the baseline for both Cancel_Click and the change check in
                    // Store.
                    ModelOriginal = Model.DeepClone();
                }
            }
            else
                if (result?.ErrorCode == ErrorCodes.Unauthorized)
                {
                    // The second argument true forces a full page load rather than in-app
                    // navigation.
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", true);
                }
                else
                {
                    // Any other failure, including a null result, is shown with the raw response
                    // and message.
                    await PopupMessageBox.ShowError(responseMessage, result?.Message);
                }
        }

        /// <summary>
        /// Restores the last loaded or saved snapshot; connectedDeviceID is left as it is.
        /// </summary>
        public void Cancel_Click()
        {
            Model = ModelOriginal.DeepClone();
            hideSearch = !(Model?.IsVirtual ?? false);
        }

        public async Task<TypeOfStoreResult> Store()
        {
            // Nothing changed, so no request is sent.
            if (!DataIsChangedHelper.HasPropItemChanged(Model, ModelOriginal))
            {
                return TypeOfStoreResult.NoData;
            }

            if (Model != null)
            {
                if (connectedDeviceID != Convert.ToInt32(Model?.ConnectedAssetID))
                {
                    if (Model != null) Model.ConnectedAssetID = Convert.ToInt64(connectedDeviceID);
                }
            }

            // Spreads the single edited display model over every per-asset record in enBlocData.
            changeEnBlocHelper.SaveDisplayModelToDBModels<AssetVirtualIOModel>(enBlocData, Model);

            foreach (var item in userChangeHistoryList)
            {
                // Refreshes current data from the updated records; an asset without a record keeps
                // its previous CurrentData.
                item.CurrentData = enBlocData?.Where(x => x.AssetID == item.RefID)?.FirstOrDefault()?.DeepClone() ?? item.CurrentData;
            }

            var client =await apiHttpClient.GetAuthenticatedClient();

            Task<HttpResponseMessage> responseMessage = client.PutAsJsonAsync($"AssetVirtual/StoreEnBlocAssetVirtual", enBlocData);

            JsonResponse result = await apiHttpClient.GetFromJsonAsync<JsonResponse>(responseMessage);
            if (result?.IsSuccess == true)
            {
                // The saved state becomes the new baseline, so an immediate second Store returns
                // NoData.
                ModelOriginal = Model.DeepClone();

                UserChangeHistoryWriter userChangeHistoryWriter =
                    new UserChangeHistoryWriter(client, ADManagerSetClassic);

                // History is written only after the asset save succeeded, reusing the same
                // authenticated client.
                await userChangeHistoryWriter.Store(userChangeHistoryList);
                // Moving the before snapshot forward makes the next save record only the changes
                // made after this one.
                foreach (var item in userChangeHistoryList)
                    item.BeforChangeData = enBlocData?.Where(x => x.AssetID == item.RefID).FirstOrDefault()?.DeepClone() ?? item.BeforChangeData;

                return TypeOfStoreResult.Successful;
            }
            else
                if (result?.ErrorCode == ErrorCodes.Unauthorized)
                {
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", true);
                }
                else
                {
                    await PopupMessageBox.ShowError(responseMessage, result?.Message);
                }
            // Reached for both the unauthorized and the general error path.
            return TypeOfStoreResult.Failure;
        }

        #endregion

        /////////////////////////////////////
        /// Indirect Render
        /////////////////////////////////////
        #region Indirect Render

        /// <summary>
        /// check the right of current component
        /// </summary>
        /// <returns></returns>
        private Task CheckRights()
        {
            // A null list leaves Right_Editable at its current value.
            if (RightsList == null) return Task.CompletedTask;

            // Editing is allowed only when the UserInfoEdit right is present in the cascaded list.
            Right_Editable = RightsList.Contains((int)AssetInformationRight.UserInfoEdit);

            return Task.CompletedTask;
        }

        #endregion Indirect Render
    }
}
