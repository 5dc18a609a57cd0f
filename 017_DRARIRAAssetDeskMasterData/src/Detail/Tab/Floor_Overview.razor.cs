/*
 * Shows and edits one floor's master data in a detail tab. When parameters are set, it checks
 * rights and loads the floor's full info from the Floor API using DetailDataInfo.PKID. It keeps a
 * deep-cloned original next to the bound copy. The Edit, Cancel and Save buttons switch the
 * read-only state, and Save runs Store. Store compares the copy with the original, validates the
 * name, asks for a movement reason when location or building changed, and PUTs the data. The
 * shared DetailDataInfo.LstNotReload list, keyed by this type's name, stops the load from
 * repeating on later parameter sets.
 */
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;
using DRARIRA.AssetDesk.MasterData.Resources;
using DRARIRA.AssetDesk.Tree.MovementReason;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using System.ComponentModel.DataAnnotations;
using System.Net.Http.Json;
using System.Text;

namespace DRARIRA.AssetDesk.MasterData.Detail.Tab;

public partial class Floor_Overview : IFormDetail
{
    /// <summary>
    /// Form model for the description text; the Required attribute takes its error message from the
    /// master-data resources.
    /// </summary>
    public class DescriptionIOModel
    {
        [Required(ErrorMessageResourceName = "Localization_DescriptionRequired", ErrorMessageResourceType = typeof(ADMasterDataRESX))]
        public string Description { get; set; } = string.Empty;
    }

    [Inject] private LocalizationDataHelper DBLocalizationData { get; set; }
    [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }
    [Inject] private NavigationManager Navigation { get; set; }
    [Inject] private IJSRuntime JsRuntime { get; set; }
    [Inject] private HttpClient httpClient { get; set; }
    [Inject] private ProtectedSessionStorage ProtectedSessionStore { get; set; }
    [Inject] private ProtectedLocalStorage ProtectedLocalStore { get; set; }
    [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }

    /// <summary>
    /// Starts true, so fields stay locked until OnParametersSetAsync sets the edit state from
    /// edit-button mode, rights and demo mode.
    /// </summary>
    private bool IsReadOnly { get; set; } = true;

    protected DescriptionIOModel DescriptionInfo = new DescriptionIOModel();

    /// <summary>
    /// Holds the duplicate-floor text; it is cleared at the start of each parameter set, cancel and
    /// store.
    /// </summary>
    private string warningDescription;

    public bool showReasonDialog;

    private TreeMovementReasonPopup treeMovementReasonPopup;

    /// <summary>
    /// Switched to the fixed-height class when the form is shown with an edit button.
    /// </summary>
    private string MasterdataClassValue = ADMasterDataRESX.MasterdataClass_VariableHeight;

    /// <summary>
    /// Passed by ref to ValidateFieldHelper.ValidateField, which can change this CSS class when the
    /// name check runs.
    /// </summary>
    private string css_DisplayName = "text-black";

    [Parameter] public FormDetailBaseData DetailDataInfo { get; set; }

    [CascadingParameter] private DRARIRAPopupMessageBox PopupMessageBox { get; set; }
    [CascadingParameter] private EventCallback<DRARIRALoadingPanelArguments> ShowLoadingPanel { get; set; }
    [CascadingParameter] private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }
    [CascadingParameter] private DRARIRAEditFormWarningDataChanged EditFormWarningDataChanged { get; set; }

    [Parameter] public bool DetailFormWithEditBtn { get; set; }

    /// <summary>
    /// The copy bound to the form; edits go here, and FloorOriginalInfo is compared against it.
    /// </summary>
    private FloorFullInfoIOModel FloorInfo { get; set; }
    /// <summary>
    /// Deep clone taken after each load and successful save; used for change detection and to
    /// restore on cancel.
    /// </summary>
    private FloorFullInfoIOModel FloorOriginalInfo { get; set; }

    [CascadingParameter] List<int> IFormDetail.RightsList { get; set; }
    bool IFormDetail.Right_Readable { get; set; }
    bool IFormDetail.Right_Editable { get; set; }

    private bool ShowBtnEdit { get; set; }

    public async System.Threading.Tasks.Task<TypeOfCancelResult> Cancel()
    {
        // Lets the cascaded warning component compare the edited copy with the original, so the
        // caller learns whether leaving may discard changes.
        return await EditFormWarningDataChanged.CheckForDataChangedAsync(FloorInfo, FloorOriginalInfo);
    }

    public System.Threading.Tasks.Task CheckRights()
    {
        // With no cascaded rights list, both right flags keep their previous values.
        if ((this as IFormDetail).RightsList == null)
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }

        (this as IFormDetail).Right_Editable = (this as IFormDetail).RightsList.Contains(46);
        (this as IFormDetail).Right_Readable = (this as IFormDetail).RightsList.Contains(120);

        return System.Threading.Tasks.Task.CompletedTask;
    }

    /// <summary>
    /// Set by GetTreeMovementReason when location or building changed; after a save in edit-button
    /// mode it forces the page reload even if the name is the same.
    /// </summary>
    private bool Reload { get; set; } = false;

    protected override System.Threading.Tasks.Task OnInitializedAsync()
    {
        // Removing this type's name on creation lets the first OnParametersSetAsync of a new
        // instance load data again.
        if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
        {
            DetailDataInfo.LstNotReload.Remove(this.GetType().Name);
        }
        return base.OnInitializedAsync();
    }

    protected override async System.Threading.Tasks.Task OnParametersSetAsync()
    {
        warningDescription = string.Empty;
        // The name is added before loading, so later parameter sets skip the load. Nothing loads
        // until the rights list has been cascaded.
        if ((DetailDataInfo != null) && ((this as IFormDetail).RightsList != null) && (!DetailDataInfo.LstNotReload.Contains(this.GetType().Name)))
        {
            DetailDataInfo.LstNotReload.Add(this.GetType().Name);

            if (DetailFormWithEditBtn)
            {
                MasterdataClassValue = ADMasterDataRESX.MasterdataClass_FixedHeight;
            }

            ShowBtnEdit = !DetailDataInfo.DemoMode;

            await CheckRights();
            // Example: in edit-button mode the form starts locked even for a user with the edit
            // right; without that mode it is editable unless the right is missing or demo mode is
            // on.
            IsReadOnly = (DetailFormWithEditBtn || !(this as IFormDetail).Right_Editable || DetailDataInfo.DemoMode);

            if (DetailDataInfo.PKID != null)
            {
                if (DetailFormWithEditBtn)
                {
                    await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments() { Visible = true });
                }

                var client = await apiHttpClient.GetAuthenticatedClient(false);
                // The GET task is handed unawaited to GetFromJsonAsync, which awaits and
                // deserializes it; the same task goes to ShowError on failure.
                var requestGetData = client.GetAsync($"Floor/GetFullInfo/{DetailDataInfo.PKID}");
                JsonResponse<FloorFullInfoIOModel> result = await apiHttpClient.GetFromJsonAsync<JsonResponse<FloorFullInfoIOModel>>(requestGetData);

                if (DetailFormWithEditBtn)
                {
                    // skryj LoadingPanel - je otevřený! (zobrazen v klientovi: EditFormLoadingPanel.BeforeStart)
                    await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments());
                }

                // A null result counts as failure and falls through to the error branches.
                if (result?.IsSuccess ?? false)
                {
                    FloorInfo = result.Data;
                    // Deep clone, so edits to FloorInfo never change the snapshot used by
                    // Cancel_Click and Store.
                    FloorOriginalInfo = FloorInfo.DeepClone();
                }
                else if (result?.ErrorCode == ErrorCode.Unauthorized)
                {
                    // Drops the stored access token, then a full page load goes to the login
                    // redirect.
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
                }
                else
                {
                    ShowBtnEdit = (DetailDataInfo != null && !DetailDataInfo.DemoMode);
                    IsReadOnly = true; // aby nedocházelo ke změně reference (binding)
                    await PopupMessageBox.ShowError(requestGetData, result?.Message);
                }
            }
        }
    }

    private void OnSelectedItemChangedHandler_Location(LocationSelectListItem value)
    {
        if (FloorInfo != null)
        {
            // Any location change clears BuildingID, so the user must pick a building again.
            FloorInfo.BaseInfo.BuildingID = null;
        }
    }

    private void OnSelectedItemChangedHandler_Building(BuildingSelectListItem value)
    {
        if ((FloorInfo != null) && (value != null))
        {
            // Selecting a building copies that building's own LocationID, keeping the pair
            // consistent; a null selection leaves the location unchanged.
            FloorInfo.BaseInfo.LocationID = value?.LocationID;
        }
    }

    private void Edit_Click()
    {
        IsReadOnly = false;
        ShowBtnEdit = false;
    }

    private void Cancel_Click()
    {
        warningDescription = string.Empty;

        IsReadOnly = true; //aby nedocházelo ke změně reference (binding)
        ShowBtnEdit = (DetailDataInfo != null && !DetailDataInfo.DemoMode);

        // Restores from a fresh clone, so the original stays untouched for later cancels and
        // change checks.
        FloorInfo = FloorOriginalInfo.DeepClone();
    }

    private async System.Threading.Tasks.Task Save_Click()
    {
        await Store();
    }

    private async System.Threading.Tasks.Task<TreeMovementReasonResponseSet> GetTreeMovementReason()
    {
        // Stays null when neither ID changed or the popup reference is not set; Store then saves
        // without a movement reason.
        TreeMovementReasonResponseSet returnData = null;

        // Example: moving from building 5 to 7 within the same location still triggers the popup.
        if ((FloorOriginalInfo?.BaseInfo?.LocationID != FloorInfo?.BaseInfo?.LocationID) || ((FloorOriginalInfo?.BaseInfo?.BuildingID != FloorInfo?.BaseInfo?.BuildingID)))
        {
            Reload = true;
            if (treeMovementReasonPopup != null)
            {
                returnData = await treeMovementReasonPopup.ShowPopup(ConnectedNodeType.Floor, FloorInfo?.BaseInfo?.FloorID);
            }
        }

        return returnData;
    }

    /// <summary>Uloží data do App.</summary>
    public async System.Threading.Tasks.Task<TypeOfStoreResult> Store()
    {
        warningDescription = string.Empty;

        if (FloorInfo != null)
        {
            // Unchanged data returns early without validation or any request.
            if (DataIsChangedHelper.HasPropItemChanged(FloorInfo, FloorOriginalInfo) == false)
            {
                return TypeOfStoreResult.TheDataIsTheSame;
            }

            StringBuilder sbWarningMessage = new StringBuilder();

            // Název
            ValidateFieldHelper.ValidateField((string.IsNullOrWhiteSpace(FloorInfo.BaseInfo.FloorName)), ADMasterDataRESX.DisplayName, ref css_DisplayName, sbWarningMessage);

            // Any validation message stops the store after a popup; nothing is sent.
            if (sbWarningMessage.Length > 0)
            {
                await PopupMessageBox.Show("Asset.Desk WEB", sbWarningMessage.ToString(), DRARIRAPopupMessageBox.ButtonOk);
                
                return TypeOfStoreResult.DataWarning; // Scénář je přerušen - je nutné opravit.
            }

            // Uložení dat
            var treeMovementReasonResponse = await GetTreeMovementReason();
            // When the popup response forbids moving to the target, the save is abandoned without
            // a request.
            if (treeMovementReasonResponse != null && treeMovementReasonResponse.CanMoveTarget == false)
            {
                return TypeOfStoreResult.DataWarning;
            }

            // Reset on every store, so a reason from an earlier save is not sent again.
            FloorInfo.BaseInfo.StoreMovementReason = null;
            if (treeMovementReasonResponse != null)
            {
                FloorInfo.BaseInfo.StoreMovementReason = treeMovementReasonResponse.MovementReason;
            }

            var client = await apiHttpClient.GetAuthenticatedClient(false);
            var requestStore = client.PutAsJsonAsync("Floor/StoreFullInfo", FloorInfo);
            JsonResponse result = await apiHttpClient.GetFromJsonAsync<JsonResponse>(requestStore);

            if (result?.IsSuccess == true)
            {
                // A long id in the response is written back as PKID, so a newly created floor is
                // addressed by its id from then on.
                if (DetailDataInfo != null && result.Data != null && result.Data is long)
                {
                    DetailDataInfo.PKID = Convert.ToInt64(result.Data);
                }

                if (DetailFormWithEditBtn)
                {
                    // zobraz notifikaci o uložených datech
                    await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments() { ShowSavedDataSuccess = true });
                }

                IsReadOnly = (DetailFormWithEditBtn || !(this as IFormDetail).Right_Editable);
                ShowBtnEdit = (DetailDataInfo != null && !DetailDataInfo.DemoMode);

                if (DetailFormWithEditBtn)
                {
                    // In edit-button mode, a renamed or moved floor triggers a full reload of its
                    // page at /{node type}/{FloorID}. The method returns before the original is
                    // re-cloned.
                    if (FloorInfo?.BaseInfo?.FloorID != 0)
                    {
                        if ((FloorOriginalInfo?.BaseInfo?.FloorName != FloorInfo?.BaseInfo?.FloorName) ||
                            (Reload==true))
                        {
                            string uri = $@"/{(int)ConnectedNodeType.Floor}/{FloorInfo?.BaseInfo?.FloorID}";
                            Navigation.NavigateTo(uri, forceLoad: true);
                            return TypeOfStoreResult.StoredData;
                        }
                    }
                }

                // Re-cloning makes the saved state the new baseline for change checks and cancel.
                FloorOriginalInfo = FloorInfo.DeepClone();

                return TypeOfStoreResult.StoredData;
            }
            else if ((result != null) && (result.ErrorCode == ErrorCode.Duplicate))
            {
                // A duplicate keeps the form editable, shows the warning text and ends with
                // DataWarning.
                warningDescription = ADMasterDataRESX.DuplicateFloor;
            }
            else if (result?.ErrorCode == ErrorCode.Unauthorized)
            {
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
            }
            else
            {
                ShowBtnEdit = (DetailDataInfo != null && !DetailDataInfo.DemoMode);
                IsReadOnly = true; // aby nedocházelo ke změně reference (binding)
                await PopupMessageBox.ShowError(requestStore, result?.Message);
                
            }
        }

        // Reached when FloorInfo is null and after every failed store branch.
        return TypeOfStoreResult.DataWarning;
    }
}
