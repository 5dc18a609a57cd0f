/*
 * Loads, edits and saves the full record of one room in a tabbed detail form. OnParametersSetAsync
 * fetches the room once through the authenticated API client and keeps a DeepClone copy as the
 * baseline. The form's edit state and Cancel_Click compare against or restore from that baseline.
 * Store validates the name, asks for a movement reason when location, building or floor changed,
 * then PUTs the record and handles duplicate, unauthorized and other failures. The selection
 * handlers keep location, building and floor consistent with each other while editing.
 */
using System.Text;
using System.Net.Http.Json;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using DRARIRA.Controls.Classes;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.Controls.Controls.Common;
using static DRARIRA.AssetDesk.API.BLL.IOModels.Special.RoomFullInfoIOModel;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Tree.MovementReason;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.Controls.Controls;

namespace DRARIRA.AssetDesk.MasterData.Detail.Tab;
public partial class Room_Overview : ComponentBase, IFormDetail
{
    /// <summary>
    /// Carries the record key, demo flag and the shared LstNotReload list that decides whether this
    /// tab loads again on a parameter change.
    /// </summary>
    [Parameter] public FormDetailBaseData DetailDataInfo { get; set; } = default!;
    [CascadingParameter] DRARIRA.Controls.Controls.Common.DRARIRAPopupMessageBox PopupMessageBox { get; set; } = default!;
    [CascadingParameter] EventCallback<DRARIRALoadingPanelArguments> ShowLoadingPanel { get; set; }

    [Parameter] public bool DetailFormWithEditBtn { get; set; } = false;
    [CascadingParameter] List<int> IFormDetail.RightsList { get; set; }
    bool IFormDetail.Right_Readable { get; set; }
    bool IFormDetail.Right_Editable { get; set; }

    /// <summary>
    /// Set by GetTreeMovementReason when the room moved in the tree; Store reads it to force a page
    /// reload after a successful save.
    /// </summary>
    bool Reload { get; set; } = false;

    private bool IsReadOnly { get; set; } = true;
    bool ShowBtnEdit { get; set; } = false;

    private RoomFullInfoIOModel RoomInfo { get; set; }
    private RoomFullInfoIOModel RoomOriginalInfo { get; set; }

    /// <summary>
    /// Holds the duplicate-name message from a failed save; Store and Cancel_Click reset it to
    /// empty.
    /// </summary>
    string warningDescription;
    /// <summary>
    /// Starts with the variable-height class and is switched to the fixed-height one when the form
    /// has its own edit button.
    /// </summary>
    string MasterdataClassValue = DRARIRA.AssetDesk.MasterData.Resources.ADMasterDataRESX.MasterdataClass_VariableHeight;
    protected override Task OnInitializedAsync()
    {
        // Removing this type's name lets the first OnParametersSetAsync pass its guard and load
        // data, even if an earlier instance left the name registered.
        if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(GetType().Name))
            DetailDataInfo.LstNotReload.Remove(GetType().Name);

        return base.OnInitializedAsync();
    }
    protected override async Task OnParametersSetAsync()
    {
        // Loading needs the rights list, because CheckRights reads it and IsReadOnly depends on
        // the result.
        if (DetailDataInfo != null && ((IFormDetail)this).RightsList != null && !DetailDataInfo.LstNotReload.Contains(GetType().Name))
        {
            #region |---Registrovani panelu do listu Reload---|

            // Registering the name makes later parameter sets skip this block. For example, a
            // second render with the same DetailDataInfo finds the name and keeps the current
            // edits instead of reloading.
            DetailDataInfo.LstNotReload.Add(GetType().Name);

            #endregion

            #region |---Data pri prvotnim nacteni---|

            if (DetailFormWithEditBtn)
                MasterdataClassValue = DRARIRA.AssetDesk.MasterData.Resources.ADMasterDataRESX.MasterdataClass_FixedHeight;

            ShowBtnEdit = !DetailDataInfo.DemoMode;
            await CheckRights();
            // For example, with no edit button, right 48 granted and demo mode off, this yields
            // false and the form opens editable at once.
            IsReadOnly = DetailFormWithEditBtn || !((IFormDetail)this).Right_Editable || DetailDataInfo.DemoMode;

            if (DetailDataInfo.PKID is not null)
            {
                if (DetailFormWithEditBtn)
                    await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments { Visible = true });

                var apiClient = await apiHttpClient.GetAuthenticatedClient();
                var tmpResponse = apiClient.GetAsync($"Room/GetFullInfo/{DetailDataInfo.PKID}");
                // The request task is passed unawaited, so GetFromJsonAsync awaits it and parses
                // the JsonResponse wrapper.
                JsonResponse<RoomFullInfoIOModel> loadRoom = await apiHttpClient.GetFromJsonAsync<JsonResponse<RoomFullInfoIOModel>>(tmpResponse);

                // The loading panel is invoked again with an argument object that leaves Visible
                // unset, once the request has completed.
                if (DetailFormWithEditBtn)
                    await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments { });

                if (loadRoom?.IsSuccess ?? false)
                {
                    RoomInfo = loadRoom.Data!;
                    // The copy is the baseline for change detection in Store and Cancel, and for
                    // restoring in Cancel_Click.
                    RoomOriginalInfo = RoomInfo.DeepClone()!;
                }
                else if (loadRoom?.ErrorCode == Controls.APIEnums.APIEnums.ErrorEnum.Err_Unauthorized)
                {
                    // An unauthorized reply drops the stored access token and forces a full
                    // navigation to the login redirect.
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", true);
                }
                else
                {
                    // On any other failure the form stays read-only, and the edit button is
                    // offered only outside demo mode.
                    ShowBtnEdit = DetailDataInfo != null && !DetailDataInfo.DemoMode;
                    IsReadOnly = true;
                    await PopupMessageBox.ShowError(tmpResponse, loadRoom?.Message);
                }
            }

            #endregion
        }

}

    #region |---Change LocationID, BuildingID a BuildingByFloor---|

    /// <summary>
    /// A new location invalidates the chosen building and floor, so both are cleared rather than
    /// kept under the wrong location.
    /// </summary>
    void OnSelectedItemChangedHandler_Location(LocationSelectListItem value)
    {

        if (RoomInfo != null)
        {
            RoomInfo.BaseInfo.BuildingID = null;
            RoomInfo.BaseInfo.FloorID = null;
        }
    }
    /// <summary>
    /// Choosing a building adopts that building's location and clears the floor. A null selection
    /// leaves the location unchanged.
    /// </summary>
    void OnSelectedItemChangedHandler_Building(BuildingSelectListItem value)
    {
        if (RoomInfo != null)
        {
            if (value != null)
                RoomInfo.BaseInfo.LocationID = value?.LocationID;
            RoomInfo.BaseInfo.FloorID = null;
        }
    }
    /// <summary>
    /// Choosing a floor back-fills its location and building. Clearing the floor (null) changes
    /// neither.
    /// </summary>
    void OnSelectedItemChangedHandler_Floor(FloorSelectListItem value)
    {
        if (RoomInfo != null)
        {
            if (value != null)
            {
                RoomInfo.BaseInfo.LocationID = value?.LocationID;
                RoomInfo.BaseInfo.BuildingID = value?.BuildingID;
            }

        }
    }

    #endregion



    #region |---Page Events---|
    [Inject] LocalizationDataHelper DBLocalizationData { get; set; } = default!;
    [Inject] ADManagerSetHelper ADManagerSetClassic { get; set; } = default!;
    [Inject] NavigationManager Navigation { get; set; } = default!;
    [Inject] IJSRuntime JsRuntime { get; set; } = default!;

    [Inject] HttpClient httpClient { get; set; } = default!;
    [Inject] ProtectedSessionStorage ProtectedSessionStore { get; set; } = default!;
    [Inject] ProtectedLocalStorage ProtectedLocalStore { get; set; } = default!;
    [Inject] Controls.Controllers.ApiHttpClientFactory apiHttpClient { get; set; } = default!;

    [CascadingParameter] EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }
    void Edit_Click()
    {
        IsReadOnly = false;
        ShowBtnEdit = false;
    }
    void Cancel_Click()
    {
        // Leaving edit mode also discards the duplicate-name warning from a failed save.
        warningDescription = string.Empty;
        IsReadOnly = true;
        ShowBtnEdit = DetailDataInfo != null && !DetailDataInfo.DemoMode;
        // A fresh copy is taken so that later edits cannot alter the saved baseline.
        RoomInfo = RoomOriginalInfo.DeepClone()!;
    }
    async Task Save_Click()
    {
        await Store();
    }

    /// <summary>
    /// Returns null when location, building and floor are all unchanged, or when the popup
    /// reference is not set. Otherwise it returns the popup's answer.
    /// </summary>
    private async Task<TreeMovementReasonResponseSet> GetTreeMovementReason()
    {
        TreeMovementReasonResponseSet res = null;

        if (RoomOriginalInfo?.BaseInfo?.LocationID != RoomInfo?.BaseInfo?.LocationID ||
            RoomOriginalInfo?.BaseInfo?.BuildingID != RoomInfo?.BaseInfo?.BuildingID ||
            RoomOriginalInfo?.BaseInfo?.FloorID != RoomInfo?.BaseInfo?.FloorID)
        {
            // Set before the popup is shown, so a move counts as a reload even if the popup is
            // unavailable.
            Reload = true;
            if (treeMovementReasonPopup is not null)
                res = await treeMovementReasonPopup.ShowPopup(ConnectedNodeType.Rooms, RoomInfo?.BaseInfo?.RoomID);
        }

        return res;
    }

    DRARIRA.AssetDesk.Tree.MovementReason.TreeMovementReasonPopup treeMovementReasonPopup;

    /// <summary>
    /// Returns NoSave when nothing differs from the baseline. It returns Cancel on a null record, a
    /// failed validation, a refused move or a failed API call, and Ok after a successful save.
    /// </summary>
    public async Task<TypeOfStoreResult> Store()
    {
        warningDescription = string.Empty;

        if (RoomInfo != null)
        {
            if (DataIsChangedHelper.HasPropItemChanged(RoomInfo, RoomOriginalInfo))
            {
                StringBuilder validationMessageBuilder = new();
                // Fails when RoomName is null, empty or whitespace, such as "  ". It then appends
                // the DisplayName label to the message and may update css_DisplayName through the
                // ref.
                ValidateFieldHelper.ValidateField(string.IsNullOrWhiteSpace(RoomInfo.BaseInfo.RoomName), DRARIRA.AssetDesk.MasterData.Resources.ADMasterDataRESX.DisplayName, ref css_DisplayName, validationMessageBuilder);

                if (validationMessageBuilder.Length > 0)
                {
                    await PopupMessageBox.Show("Asset.Desk WEB", validationMessageBuilder.ToString(), new[] { DRARIRA.Controls.Controls.Common.DRARIRAPopupMessageBox.ButtonOk });
                    return TypeOfStoreResult.Cancel;
                }

                var treeMovementReasonResponse = await GetTreeMovementReason();
                // A null response means no move happened, or no popup was available, and the save
                // continues.
                if (treeMovementReasonResponse != null && !treeMovementReasonResponse.CanMoveTarget)
                    return TypeOfStoreResult.Cancel;

                // Cleared first so a reason from an earlier attempt is not sent with this save.
                RoomInfo.BaseInfo.StoreMovementReason = null;
                if (treeMovementReasonResponse != null)
                    RoomInfo.BaseInfo.StoreMovementReason = treeMovementReasonResponse.MovementReason;

                var apiClient = await apiHttpClient.GetAuthenticatedClient();
                var tmpResponse = apiClient.PutAsJsonAsync("Room/StoreFullInfo", RoomInfo);
                JsonResponse JsnResponse = await apiHttpClient.GetFromJsonAsync<JsonResponse>(tmpResponse);

                if (JsnResponse?.IsSuccess == true)
                {
                    // A long in Data is taken as the stored record's key and becomes the form's
                    // PKID.
                    if (DetailDataInfo != null && JsnResponse.Data != null && JsnResponse.Data is long)
                        DetailDataInfo.PKID = Convert.ToInt64(JsnResponse.Data);
                    if (DetailFormWithEditBtn)
                        await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments { ShowSavedDataSuccess = true });
                    // DemoMode is not part of this expression, unlike the one used on load.
                    IsReadOnly = DetailFormWithEditBtn || (!((IFormDetail)this).Right_Editable);

                    ShowBtnEdit = DetailDataInfo != null && !DetailDataInfo.DemoMode;

                    if (DetailFormWithEditBtn && (RoomInfo is null || RoomInfo?.BaseInfo?.RoomID != 0))
                    {
                        // A changed name or a tree move triggers a forced reload of the room page,
                        // so the form is rebuilt from fresh data. Without a reload, the form
                        // instead continues below with a refreshed baseline.
                        if (RoomOriginalInfo?.BaseInfo?.RoomName != RoomInfo?.BaseInfo?.RoomName || Reload)
                        {
                            string editLink = $"/8/{RoomInfo?.BaseInfo?.RoomID}";
                            Navigation.NavigateTo(editLink, true);
                            return TypeOfStoreResult.Ok;
                        }

                    }
                    // Resetting the baseline makes the next change check compare against what was
                    // just saved.
                    RoomOriginalInfo = RoomInfo.DeepClone()!;

                    return TypeOfStoreResult.Ok;
                }
                else
                {
                    // A same-name conflict only sets warningDescription and leaves the form
                    // editable for correction.
                    if (JsnResponse is not null && JsnResponse.ErrorCode == Controls.APIEnums.APIEnums.ErrorEnum.Err_ETER_Duplicate_ASSIGN_ExistObjectWithSameName)
                        warningDescription = DRARIRA.AssetDesk.MasterData.Resources.ADMasterDataRESX.DuplicateRoom;
                    else if (JsnResponse?.ErrorCode == Controls.APIEnums.APIEnums.ErrorEnum.Err_Unauthorized)
                    {
                        await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                        Navigation.NavigateTo("/redirectToLogin", true);
                    }
                    else
                    {
                        ShowBtnEdit = DetailDataInfo != null && !DetailDataInfo.DemoMode;
                        IsReadOnly = true;

                        await PopupMessageBox.ShowError(tmpResponse, JsnResponse?.Message);
                    }
                }
            }
            else
            {
                return TypeOfStoreResult.NoSave;
            }
        }

        return TypeOfStoreResult.Cancel;
    }
    [CascadingParameter] DRARIRA.AssetDesk.Controls.Controls.DRARIRAEditFormWarningDataChanged EditFormWarningDataChanged { get; set; }

    public async Task<TypeOfCancelResult> Cancel()
    {

        // Hands the current and baseline records to the cascaded warning component, which decides
        // the cancel result.
        return await EditFormWarningDataChanged.CheckForDataChangedAsync(RoomInfo, RoomOriginalInfo);
    }

    /// <summary>
    /// Editable depends on right 48 and readable on right 121 being present in the cascaded list.
    /// With no list, both flags keep their current values.
    /// </summary>
    public Task CheckRights()
    {
        if (((IFormDetail)this).RightsList is null)
            return Task.CompletedTask;

        ((IFormDetail)this).Right_Editable = ((IFormDetail)this).RightsList.Contains(48);
        ((IFormDetail)this).Right_Readable = ((IFormDetail)this).RightsList.Contains(121);

        return Task.CompletedTask;
    }
    #endregion

    /// <summary>
    /// Passed by ref to ValidateFieldHelper.ValidateField, which can replace this default class
    /// when the name is invalid.
    /// </summary>
    string css_DisplayName = "text-black";
}
