/*
 * Lets the user search user admins and pick one or more of them in a popup grid, then hands the
 * picks back to the caller. ShowPopup resets a TaskCompletionSource, runs a search, builds the
 * grid setting on first use, opens the popup and awaits that source. Apply completes the source
 * with the selected AllocatedUser items, and any other close completes it with null. Searches call
 * UserAdmin/SearchUserAdmin with the current search text. An unauthorized answer clears the stored
 * access token and forces a full reload to the login page.
 */
using Microsoft.AspNetCore.Components;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components.Web;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using static DRARIRA.AssetDesk.Orga.Logging.LogToFileAssetDeskOrga;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Orga.Resources;
using Microsoft.JSInterop;


namespace DRARIRA.AssetDesk.Orga.Detail
{
    public partial class SearchUserAdmin
    {
        [CascadingParameter] private DRARIRAPopupMessageBox PopupMessageBox { get; set; } = default!;

        [CascadingParameter]
        private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }
        [Inject] private LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject]
        private NavigationManager Navigation { get; set; } = default!;
        [Inject] private IJSRuntime JsRuntime { get; set; } = default!;
        [Inject] private HttpClient httpClient { get; set; } = default!;
        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; } = default!;

        private HttpClient? _apiClient;
        private bool isLoading;
        private GridSetting? gridSetting;

        /// <summary>
        /// Completed once per ShowPopup call; ShowPopup replaces it on each open so a finished
        /// source from an earlier open is never awaited again.
        /// </summary>
        private TaskCompletionSource<List<AllocatedUser>?> _taskCompletionSource = new TaskCompletionSource<List<AllocatedUser>?>();
        private DxPopup UserAdmin_Popup { get; set; }

        public string OrgaClassValue = ADOrgaRESX.OrgaClass_VariableHeight;

        private DRARIRADxReportGridTValue<AllocatedUser> DxReportGridUserAdmin { get; set; }

        public async Task<List<AllocatedUser>?> ShowPopup()
        {
            _taskCompletionSource = new TaskCompletionSource<List<AllocatedUser>?>();
            LstUserAdminData = null;
            // reload is true only on the second and later opens, when the grid already has a
            // setting and must be asked to fetch its data again; on the first open LoadGridSetting
            // creates the setting instead.
            bool reload = gridSetting != null;
            await OnSearchUserAdmin();
            if (gridSetting == null)
            {
                LoadGridSetting();
            }
            _apiClient = await apiHttpClient.GetAuthenticatedClient();
            await UserAdmin_Popup.ShowAsync();
            if (reload && DxReportGridUserAdmin != null)
            {
                await DxReportGridUserAdmin.LoadDataFromAPI();
            }
            // Suspends the caller until ButtonApplyClick or PopupClosed completes the source.
            return await _taskCompletionSource.Task;
        }

        private void LoadGridSetting()
        {
            // Multiple selection is what lets apply return several users in one list.
            gridSetting = new()
            {
                Name = "ListUserAdmins",
                RequestUri = "UserAdmin/SearchUserAdmin",
                OnCreateColumnSetting = CreateColumnSetting,
                OpenTreeBtn = false,
                AllowPrintAndExport = false,
                GridSelectionMode = GridSelectionMode.Multiple,
                ColumnResizeMode = GridColumnResizeMode.NextColumn,
                ShowSearchBox = false,
                ShowGroupPanel = false,
            };
        }

        private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object?>> lstgridData, Dictionary<string, TypeCode>? dicColumnTypeCode = null, object? lstUserDefInfosSettingIOModel = null)
        {
            // The four widths add up to 100% (20 + 30 + 40 + 10).
            GridColumnSettingList objlst = new(lstgridData, dicColumnTypeCode);
            objlst.Add("UserName", ADOrgaRESX.Name, true, null, "20%", true);
            objlst.Add("CompleteName", ADOrgaRESX.CompleteName, true, null, "30%", true);
            objlst.Add("Description", ADOrgaRESX.Description, true, null, "40%", true);
            objlst.Add("IsActive", ADOrgaRESX.InActive, true, null, "10%", true);
            return objlst.LstGridColumnSetting;
        }
        protected async Task OnKeyUp(KeyboardEventArgs e)
        {
            if (e.Key == "Enter")
            {
                // Enter reruns the search with whatever SearchText currently holds.
                await OnSearchUserAdmin();
            }
        }
        private List<AllocatedUser>? LstUserAdminData { get; set; }
        private string SearchText { get; set; } = string.Empty;

        private async Task OnSearchUserAdmin()
        {
            isLoading = true;
            if (_apiClient == null)
            {
                _apiClient = await apiHttpClient.GetAuthenticatedClient();
            }
            // SearchText becomes the last path segment, so empty text gives a URI ending in
            // "UserAdmin/SearchUserAdmin/".
            var Request = _apiClient.GetAsync($"UserAdmin/SearchUserAdmin/{SearchText}");
            // The pending request is handed to the factory, which returns the JsonResponse
            // wrapper; a null Response matches neither success nor Unauthorized and ends in the
            // error branch.
            var Response = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<AllocatedUser>?>>(Request);
            if (Response?.IsSuccess == true)
            {
                LstUserAdminData = Response.Data;
                isLoading = false;
                // InvokeAsync runs StateHasChanged on the component's render context, so the new
                // list is shown even if this continuation runs elsewhere.
                await InvokeAsync(StateHasChanged);
            }
            else if (Response?.ErrorCode == ErrorCodes.Unauthorized)
            {
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                isLoading = false;
                // forceLoad true makes a full page load rather than in-app navigation.
                Navigation.NavigateTo("/redirectToLogin", true);
            }
            else
            {
                isLoading = false;
                await PopupMessageBox.ShowError(Request, Response?.Message);
            }
        }

        private void OnGridDblClick()
        {
            ButtonApplyClick();
        }

        private async Task ButtonApplyClick()
        {
            try
            {
                // With nothing selected, apply does nothing and the popup stays open.
                if (DxReportGridUserAdmin?.SelectedDataItems != null && DxReportGridUserAdmin.SelectedDataItems.Count > 0)
                {
                    var SelectedItems = new List<AllocatedUser>();
                    foreach (var item in DxReportGridUserAdmin.SelectedDataItems)
                    {
                        if(item is AllocatedUser SelectedItem){
                            SelectedItems.Add(SelectedItem);
                        }
                    }
                    // The CloseAsync that follows raises PopupClosed, whose TrySetResult then has
                    // no effect, so the caller receives this list rather than null.
                    _taskCompletionSource.SetResult(SelectedItems);
                    await UserAdmin_Popup.CloseAsync();
                }
            }
            catch (Exception ex)
            {
                LOGFILE._LogToFile(ex);
                // The error box shows the exception message along with the log file name written
                // by the line above.
                await PopupMessageBox.ShowError(ex.Message, LOGFILE.LogFileName);
            }
        }
        private async Task ButtonCancelClick()
        {
            // Cancel sets no result itself; closing raises PopupClosed, which completes the source
            // with null.
            await UserAdmin_Popup.CloseAsync();
        }

        private void PopupClosed(PopupClosedEventArgs arg)
        {
            // TrySetResult is used because apply may already have completed the source, and a
            // second SetResult would throw.
            _taskCompletionSource.TrySetResult(null);
        }
    }
}
