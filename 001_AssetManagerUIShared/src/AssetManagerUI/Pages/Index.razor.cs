/*
 * Code-behind for the page that loads the user's saved tree settings and the report menu for the
 * selected node. On initialization it fetches the tree state, sizes the tree panel from it, and,
 * when the route supplies a node, builds the related tree and publishes it through the search
 * event service. Selecting a node rebuilds the report menu links for that node. Resizing the panel
 * writes the new width back to the server, but only when it differs from the last loaded or saved
 * copy. A 401 from any of these calls clears the stored access token and forces a reload to the
 * login redirect.
 */
using AssetManagerUI.Logging;
using AssetManagerUI.Resources;
using AssetManagerUI.Shared.Components.Details.GroupReport;
using Blazored.LocalStorage;
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Tree;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Class;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;
using DRARIRA.AssetDesk.Controls.Services;
using DRARIRA.CommonFunct;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.Extensions.Localization;
using Microsoft.JSInterop;
using System.Net.Http.Json;

namespace AssetManagerUI.Pages;

public partial class Index
{
    protected string errorMessage;

    [Inject] private IStringLocalizer<Index> localizer { get; set; }
    [Inject] protected SearchEventService? searchEventService { get; set; }
    [CascadingParameter] private DRARIRAPopupMessageBox? PopupMessageBox { get; set; }

    [Parameter]
    public long? TreeNode_ID { get; set; }
    [Parameter]
    public long? ConnectedNode_ID { get; set; }
    [Parameter]
    public int? ConnectedNode_Type { get; set; }

    /// <summary>
    /// Its LstNotReload list is emptied once initialization finishes.
    /// </summary>
    private FormDetailBaseData DetailBaseData { get; set; } = new();
    [CascadingParameter] public UserAdminTreeSettingIOModel TreeSetting { get; set; } = new();
    /// <summary>
    /// Baseline copy of TreeSetting, cloned after each load or successful save, which
    /// UpdateTreeSetting compares against to decide whether a save is needed.
    /// </summary>
    private UserAdminTreeSettingIOModel TreeSettingOriginal { get; set; } = new();
    /// <summary>
    /// Panel width used until the server supplies TREEWidthWeb; after that it holds a pixel value
    /// such as "320px".
    /// </summary>
    private string width = "40rem";
    private List<GroupReportsMenu> GroupReportMenu { get; set; }
    private HttpClient httpClientForTreeLoading { get; set; }
    /// <summary>
    /// Declared async void, so the framework does not await it and the first render can happen
    /// before the settings arrive; that is why StateHasChanged is invoked explicitly after the data
    /// is set.
    /// </summary>
    protected override async void OnInitialized()
    {
        try
        {

            var httpClient = await apiHttpClient.GetAuthenticatedClient();
            if (httpClient.DefaultRequestHeaders.Authorization == null)
            {
                // Navigation is requested here but execution continues, so the requests below
                // still run with the unauthenticated client.
                Navigation.NavigateTo("/redirectToLogin", true);
            }
            var Url = httpClient.GetAsync("UserAdmin/GetUserAdminTreeState");
            var result = await apiHttpClient.GetFromJsonAsync<JsonResponse<UserAdminTreeSettingIOModel>>(Url);

            if (result?.IsSuccess == true && result.Data != null)
            {
                TreeSetting = result.Data;
                // The clone becomes the change-detection baseline; if cloning yields null, an
                // empty model is used instead.
                TreeSettingOriginal = TreeSetting.DeepClone() ?? new UserAdminTreeSettingIOModel();
                width = TreeSetting?.TREEWidthWeb == null ? this.width : $"{TreeSetting.TREEWidthWeb}px";
                // TreeNode_ID takes precedence: the connected-node route is used only when
                // TreeNode_ID is null and both connected values are present.
                if (TreeNode_ID != null || (ConnectedNode_Type != null && ConnectedNode_ID != null))
                {
                    var Urls = httpClient.GetAsync(TreeNode_ID != null ? $"LogGroup/{TreeNode_ID}/BuildRelatedTree" : $"LogGroup/{ConnectedNode_Type}/{ConnectedNode_ID}/BuildRelatedTree");
                    var res = await apiHttpClient.GetFromJsonAsync<JsonResponse<SearchTreeResponseModel>>(Urls);

                    if (res?.IsSuccess == true)
                    {
                        // Subscribers of the search event service receive the built tree; with a
                        // null service nothing is published.
                        searchEventService?.Publish(res?.Data);
                        await InvokeAsync(StateHasChanged);
                    }
                    else
                    {
                        if (res != null && res.ErrorCode == 401)
                        {
                            // Removing the token before the forced reload means the login redirect
                            // starts without the expired token.
                            await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                            Navigation.NavigateTo("/redirectToLogin", true);
                        }

                        else
                            _ = await PopupMessageBox.ShowError(Urls, res?.Message);


                    }
                }
            }
            else
            {
                if (result != null && result.ErrorCode == 401)
                {
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", true);
                }

                else
                    _ = await PopupMessageBox.ShowError(Url, result?.Message);

            }
            DetailBaseData.LstNotReload.Clear();
            // A second authenticated client, obtained with false, is kept for later tree loading.
            httpClientForTreeLoading= await apiHttpClient.GetAuthenticatedClient(false);
            await InvokeAsync(StateHasChanged);
            // No node is selected yet, so the menu links are built with node id 0.
            SetGroupMenuItems(0);
        }
        catch (Exception ex)
        {
            // The error is logged and shown with the log file it was written to.
            LogToFileManager.LOGFILE._LogToFile(ex);
            await InvokeAsync(StateHasChanged);
            // The popup is a cascading parameter and may be absent, in which case only the log
            // entry remains.
            if (PopupMessageBox != null)
                _ = await PopupMessageBox.ShowError(ex.Message, LogToFileManager.LOGFILE.LogFileName);
        }
    }

    private NodeDetailData NodeDetailInfo { get; set; }
    public void OnNodeSelected(NodeDetailData nodeDetailInfo)
    {

        NodeDetailInfo = nodeDetailInfo;
        // The path is prefixed on the object passed in, so the caller's instance ends up holding
        // the full path.
        NodeDetailInfo.NodeIcon = "./Images/Icons/Tree/" + nodeDetailInfo.NodeIcon;
        SetGroupMenuItems(nodeDetailInfo.TreeNodeID);
        StateHasChanged();
    }
    /// <summary>
    /// Replaces the whole menu on every call with five groups, each holding one item whose URL is
    /// "/report/{report type}/{treeNodeID}". For treeNodeID 42 the device link becomes
    /// "/report/Device/42"; a null id leaves the last segment empty, giving "/report/Device/". Each
    /// group carries the user right tied to its report type.
    /// </summary>
    public void SetGroupMenuItems(long? treeNodeID)
    {
        GroupReportMenu = new List<GroupReportsMenu>();
        GroupReportMenu.AddRange(
            [
                new GroupReportsMenu
                {
                    Title = Shared.Components.Reports.Resources.LocalizationReportRESX.MenuDevice, UserRight = TypeOfUserRightsClassic.Inventory_Device,
                    IconName ="Device.png",
                    Items = [
                        new GroupReportsMenuItem
                        {
                            IconName =$"", Title = Shared.Components.Reports.Resources.LocalizationReportRESX.MenuDeviceOverview ,
                            Url =$"/report/{GroupReportsType.Device}/{treeNodeID}"
                        }
                    ]
                },
                new GroupReportsMenu
                {
                    Title = Shared.Components.Reports.Resources.LocalizationReportRESX.MenuChattel, UserRight = TypeOfUserRightsClassic.Inventory_Misc, IconName ="Chattel.png",
                    Items = [
                        new GroupReportsMenuItem
                        {
                            IconName =$"", Title = Shared.Components.Reports.Resources.LocalizationReportRESX.MenuChattelOverview ,
                            Url =$"/report/{GroupReportsType.Miscellaneous}/{treeNodeID}"
                        }
                    ]
                },
                new GroupReportsMenu
                {
                    Title = Shared.Components.Reports.Resources.LocalizationReportRESX.MenuEnterprise, UserRight = TypeOfUserRightsClassic.AssetApplication, IconName ="Enterprise.png",
                    Items = [
                        new GroupReportsMenuItem
                        {
                            IconName =$"", Title = Shared.Components.Reports.Resources.LocalizationReportRESX.MenuEnterpriseassetoverview,
                            Url =$"/report/{GroupReportsType.DRARIRA_Application}/{treeNodeID}"
                        }
                    ]
                },
                new GroupReportsMenu
                {
                    Title = Shared.Components.Reports.Resources.LocalizationReportRESX.MenuOperatingsystem, UserRight = TypeOfUserRightsClassic.OperatingSystems_, IconName ="OS.png",
                    Items = [
                        new GroupReportsMenuItem
                        {
                            IconName =$"", Title = Shared.Components.Reports.Resources.LocalizationReportRESX.MenuOperatingsystem,
                            Url =$"/report/{GroupReportsType.DRARIRA_Operating_System}/{treeNodeID}"
                        }
                    ]
                },
                new GroupReportsMenu
                {
                    Title = Shared.Components.Reports.Resources.LocalizationReportRESX.MenuSoftware, UserRight = TypeOfUserRightsClassic.Software___File_System, IconName ="Software.png",
                    Items = [
                        new GroupReportsMenuItem
                        {
                            IconName =$"", Title = Shared.Components.Reports.Resources.LocalizationReportRESX.MenuInstalledSoftware,
                            Url =$"/report/{GroupReportsType.DRARIRA_Software}/{treeNodeID}"
                        }
                    ]
                }
            ]);
    }

    /// <summary>
    /// Expects a two-character unit suffix: "350px" becomes "350" and then 350. A string shorter
    /// than two characters throws, and a number that does not parse in the current culture throws
    /// as well.
    /// </summary>
    private async Task OnSizeChanged(string size)
    {
        string numberPart = size[..^2];
        TreeSetting.TREEWidthWeb = decimal.Parse(numberPart);
        // The returned store result is discarded here, so a failed save is shown only by the popup
        // inside UpdateTreeSetting.
        await UpdateTreeSetting();
    }


    /// <summary>
    /// Returns no_storing_necessary, Saving_was_successful or storage_error. The 401 path, other
    /// failed responses and thrown exceptions all return storage_error; exceptions are neither
    /// logged nor shown.
    /// </summary>
    protected async Task<TypeOfStoreResult> UpdateTreeSetting()
    {
        try
        {
            // A save is skipped only when nothing changed and both widths are set. If either width
            // is null, for example when the server has never stored one, the settings are sent
            // even when unchanged.
            if (!DataIsChangedHelper.HasPropItemChanged(TreeSetting, TreeSettingOriginal) && TreeSetting.TREEWidthWeb != null && TreeSettingOriginal.TREEWidthWeb != null)
            {
                return TypeOfStoreResult.no_storing_necessary;
            }

            var httpClient = await apiHttpClient.GetAuthenticatedClient();

            var response = await apiHttpClient.GetFromJsonAsync<JsonResponse<UserAdminTreeSettingIOModel>>(
               httpClient.PutAsJsonAsync("userAdmin/SaveUserAdminTreeState", TreeSetting));

            if (response?.IsSuccess == true)
            {
                // The server's returned model is used when present; otherwise the local settings
                // are kept as they are.
                TreeSetting = response?.Data != null ? response.Data : TreeSetting;
                // Re-baselining after a successful save keeps the next resize from resending the
                // same width.
                TreeSettingOriginal = TreeSetting.DeepClone() ?? new UserAdminTreeSettingIOModel();
                return TypeOfStoreResult.Saving_was_successful;
            }
            else
            {
                if (response != null && response.ErrorCode == 401)
                {
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", true);
                    return TypeOfStoreResult.storage_error;
                }
                // Any failure other than 401 shows the endpoint and the server message, and the
                // baseline stays unchanged, so the next call retries the save.
                _ = await PopupMessageBox.ShowError("userAdmin/SaveUserAdminTreeState", response?.Message);

                return TypeOfStoreResult.storage_error;
            }


        }
        catch (Exception ex)
        {
            return TypeOfStoreResult.storage_error;
        }
    }
}
