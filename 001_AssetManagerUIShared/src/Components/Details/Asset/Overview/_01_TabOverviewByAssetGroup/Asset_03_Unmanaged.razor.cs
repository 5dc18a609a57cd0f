/*
 * Loads, edits and saves the unmanaged-asset details of one tree node in a Blazor component. When
 * parameters are set, the component checks rights and fetches the record once, using the type-name
 * marker in NodeDetailInfo.LstNotReload. It keeps a deep-cloned snapshot of the record for
 * cancelling and for change detection. Edit_Click and Cancel_Click switch read-only mode. Store
 * sends a PUT only when the helper reports changes, then writes change history, shows a toast, and
 * reloads the page when the name or asset type changed. A 401 on load or save removes the access
 * token and forces a redirect to login.
 */
using AntDesign;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
using DRARIRA.AssetDesk.API.Core;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Class;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;
using DRARIRA.AssetDesk.Controls.ReportsHistory;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using System.Net.Http;
using System.Net.Http.Json;
using AssetManagerUI.Shared.Components.Details.Resources;

namespace AssetManagerUI.Shared.Components.Details.Asset.Overview._01_TabOverviewByAssetGroup;

public partial class Asset_03_Unmanaged
{
    #region Inject

    [Inject] private LocalizationDataHelper DBLocalizationData { get; set; }

    [Inject] private DictionaryHelper DBDictionary { get; set; }

    [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }

    [Inject] private NavigationManager Navigation { get; set; }

    [Inject] private IJSRuntime JsRuntime { get; set; }

    [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }

    [Inject] private Blazored.LocalStorage.ILocalStorageService LocalStorage { get; set; }

    [Inject] private HttpClient httpClient { get; set; }

    [Inject] private ProtectedSessionStorage ProtectedSessionStore { get; set; }

    [Inject] private ProtectedLocalStorage ProtectedLocalStore { get; set; }
    #endregion Inject

    #region Param

    /// <summary>
    /// While this is null, OnParametersSetAsync skips loading, and CheckRights clears both rights.
    /// </summary>
    [CascadingParameter] public List<int> RightsList { get; set; } // Práva v tomto objektu

    /// <summary>
    /// Starts true and is overwritten by CheckRights on each load.
    /// </summary>
    public bool Right_Readable { get; set; } = true;

    public bool Right_Editable { get; set; } = true;
    #endregion Param

    #region Param
    [CascadingParameter] private DRARIRAPopupMessageBox PopupMessageBox { get; set; }

    /// <summary>
    /// OpenHistory does nothing while this reference is null.
    /// </summary>
    private Report_History_PopUp report_History_PopUp;

    /// <summary>
    /// This is the working copy that edits change. Cancel_Click overwrites it from the snapshot
    /// below.
    /// </summary>
    private UnmanagedIOModel UnmanagedInfo { get; set; }

    /// <summary>
    /// Snapshot of the last loaded or saved state. Store compares against it and Cancel_Click
    /// restores from it.
    /// </summary>
    private UnmanagedIOModel UnmanagedOriginalInfo { get; set; }

    /// <summary>
    /// Hidden in demo mode and while editing.
    /// </summary>
    private bool ShowBtnEdit { get; set; }

    private bool IsReadOnly { get; set; } = true;

    #endregion

    #region Parameter

    [Parameter] public NodeDetailData NodeDetailInfo { get; set; }

    [Parameter] public UserChangeHistoryWriter UserChangeHistory_Writer { get; set; }

    #endregion

    #region Init

    /// <summary>
    /// Removes this component's name from the shared no-reload list, so a new instance fetches
    /// again even if an earlier instance left the marker behind.
    /// </summary>
    protected override Task OnInitializedAsync()
    {
        //Korekce případu, kdy je Paste prováděn v nevadím obrazovce (pro zmenu Detail se nepřegenerovává) 
        if (NodeDetailInfo != null)
        {
            if (NodeDetailInfo.LstNotReload.Contains(GetType().Name))
                NodeDetailInfo.LstNotReload.Remove(GetType().Name);
        }
        return base.OnInitializedAsync();
    }

    protected override async Task OnParametersSetAsync()
    {
        // Loads only when the node and rights are present and this component has not already
        // marked the node as loaded.
        if (NodeDetailInfo != null
            && RightsList != null && !NodeDetailInfo.LstNotReload.Contains(GetType().Name))
        {
            // The marker is added before any await, so later parameter updates skip the fetch
            // until OnInitializedAsync removes it again.
            NodeDetailInfo.LstNotReload.Add(GetType().Name);
            ShowBtnEdit = !NodeDetailInfo.DemoMode;
            await CheckRights();

            IsReadOnly = true;

            HttpClient client = await apiHttpClient.GetAuthenticatedClient();
            // The request task is not awaited here. GetFromJsonAsync awaits and deserializes it,
            // and ShowError receives the same task on failure.
            var responseMessage = client.GetAsync($"asset/GetUnmanagedInfo/{NodeDetailInfo.PKID}");

            var response = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<UnmanagedIOModel>>>(responseMessage);
            if (response?.IsSuccess == true)
            {
                // Takes the first record of the list. The result is null when the list is empty or
                // missing.
                UnmanagedInfo = response.Data?.FirstOrDefault();
                UnmanagedOriginalInfo = UnmanagedInfo.DeepClone();
            }
            else if (response is not null && response.ErrorCode == 401)
            {
                // invalidní uživatel
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo("/redirectToLogin", true);
            }
            else
            {
                IsReadOnly = true;
                await PopupMessageBox.ShowError(responseMessage, response?.Message);
            }
        }
    }

    #endregion Init

    #region Action
    private void Edit_Click()
    {
        IsReadOnly = false;
        ShowBtnEdit = false;
    }

    private void Cancel_Click()
    {
        IsReadOnly = true;
        ShowBtnEdit = NodeDetailInfo != null && !NodeDetailInfo.DemoMode;
        // Clones the snapshot again instead of sharing it, so the snapshot stays unchanged for
        // later cancels and comparisons.
        UnmanagedInfo = UnmanagedOriginalInfo.DeepClone();
    }

    [CascadingParameter]
    private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }

    /// <summary>
    /// Returns NoChanges without calling the API when nothing differs, Successfull after a saved
    /// PUT, and Failed after a 401 or any other error.
    /// </summary>
    private async Task<TypeOfStoreResult> Store()
    {
        if (DataIsChangedHelper.HasPropItemChanged(UnmanagedInfo, UnmanagedOriginalInfo))
        {
            // Ulož změně
            HttpClient client = await apiHttpClient.GetAuthenticatedClient();
            var responseMessage = client.PutAsJsonAsync<UnmanagedIOModel>("Asset/StoreUnmanagedInfo", UnmanagedInfo);

            var response = await apiHttpClient.GetFromJsonAsync<JsonResponse>(responseMessage);
            if (response?.IsSuccess == true)
            {
                //zápis změn do Change History
                if (UserChangeHistory_Writer != null)
                {
                    await UserChangeHistory_Writer.Store(UnmanagedInfo, UnmanagedOriginalInfo, TypeOfUserChangeHistoryHistoryEventType.Modified);
                }
                //oznámení pro toast hlášku
                await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments()
                {
                    ShowSavedDataSuccess = true
                });
                // A changed name or asset type forces a full page load of the node's URL. For
                // example, TreeNodeID 42 gives "/42".
                if ((UnmanagedOriginalInfo?.BaseInfo?.AssetName != UnmanagedInfo?.BaseInfo?.AssetName)
                    ||
                    (UnmanagedOriginalInfo?.BaseInfo?.AssetTypeID != UnmanagedInfo?.BaseInfo?.AssetTypeID)
                    )
                {
                    if (NodeDetailInfo?.TreeNodeID != null)
                    {
                        var url = "/" + NodeDetailInfo?.TreeNodeID;

                        //Přeskočíme na detail assetu
                        Navigation.NavigateTo(url, true);
                    }
                }

                IsReadOnly = true;
                ShowBtnEdit = NodeDetailInfo != null && !NodeDetailInfo.DemoMode;
                // The saved state becomes the new snapshot, so the next Store compares against it.
                UnmanagedOriginalInfo = UnmanagedInfo.DeepClone();
                return TypeOfStoreResult.Successfull;
            }
            else if (response is not null && response.ErrorCode == 401)
            {
                // invalidní uživatel
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo("/redirectToLogin", true);
            }
            else
            {
                ShowBtnEdit = NodeDetailInfo != null && !NodeDetailInfo.DemoMode;
                IsReadOnly = true;
                await PopupMessageBox.ShowError(responseMessage, response?.Message);
            }
        }
        else
        {
            IsReadOnly = true;
            ShowBtnEdit = NodeDetailInfo != null && !NodeDetailInfo.DemoMode;
            return TypeOfStoreResult.NoChanges;
        }
        // Reached only from the 401 and error branches above.
        return TypeOfStoreResult.Failed;
    }

    /// <summary>
    /// Copies only the selected type's display name into the working copy. A null selection sets
    /// the name to null.
    /// </summary>
    private void OnSelectedAssetTypeItemChanged(AssetTypeSelectListItem assettype)
    {
        if (UnmanagedInfo?.BaseInfo is not null)
        {
            UnmanagedInfo.BaseInfo.AssetType_Name = assettype?.AssetTypeName;
        }
    }


    private Task CheckRights()
    {
        if (RightsList is null)
        {
            Right_Editable = false;
            Right_Readable = false;
            return Task.CompletedTask;
        }

        // Editing needs right 23 in the list, plus an object right that is either absent or
        // FullControl. Reading needs 196. For example, the list {23} with FullControl gives
        // editable but not readable.
        Right_Editable = RightsList.Contains(23)
            && (NodeDetailInfo?.ObjectRight == null || NodeDetailInfo?.ObjectRight == ObjectRightOpts.FullControl);

        Right_Readable = RightsList.Contains(196);

        return Task.CompletedTask;
    }

    /// <summary>
    /// Opens the history popup for the loaded asset, filtered to Modified events. Nothing happens
    /// before the record has loaded.
    /// </summary>
    private async Task OpenHistory()
    {
        if (UnmanagedInfo != null)
        {
            var assetname = UnmanagedInfo?.BaseInfo?.AssetName;
            var assetid = UnmanagedInfo?.BaseInfo?.AssetID;

            if (report_History_PopUp != null)
            {
                await report_History_PopUp.ShowPopup(assetid, new List<TypeOfUserChangeHistory>()
                {
                    TypeOfUserChangeHistory.Modified
                }, assetname
                    );
            }

        }
    }
    #endregion
}
