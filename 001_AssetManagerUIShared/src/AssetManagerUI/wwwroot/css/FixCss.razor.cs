/*
 * Code-behind for a report page that shows a grouped menu of report links tied to the selected
 * tree node. On startup it builds the menu, then takes one of two paths. If a tree node or a
 * connected node is given, it loads the related tree from the API and publishes it. If not, it
 * clears the detail data and keeps an authenticated client for loading the tree. When a node is
 * picked later, OnNodeSelected stores its details and rebuilds the menu, so every report URL
 * carries that node's ID.
 */
using System.Collections.Generic;
using System.Net.Http;
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Authentication;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Tree;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Class;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Models.IOModels;
using DRARIRA.AssetDesk.Controls.ModuleAdapter;
using DRARIRA.Controls.Controls.Common;
using DRARIRA.Controls.TreeView;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Connections;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Localization;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Blazored.LocalStorage;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Resources = AssetManagerUI.Shared.Components.Reports.Resources;

namespace AssetManagerUI.wwwroot.css
{
    public partial class FixCss
    {
        /// <summary>
        /// Checked before the connected-node pair: when this is set, the connected node values are
        /// ignored when the request URL is built.
        /// </summary>
        [Parameter]
        public string? TreeNode_ID { get; set; }

        /// <summary>
        /// Used only together with ConnectedNode_Type. If just one of the two is set, the
        /// related-tree request is skipped and the page falls through to the plain tree-loading
        /// path.
        /// </summary>
        [Parameter]
        public string? ConnectedNode_ID { get; set; }

        [Parameter]
        public string? ConnectedNode_Type { get; set; }

#pragma warning restore
        DRARIRA.Controls.Classes.FormDetailBaseData DetailBaseData { get; set; } = new();
        /// <summary>
        /// Holds default! until SetGroupMenuItems first runs. OnInitializedAsync calls it before
        /// any await, so the markup never sees it unset.
        /// </summary>
        List<GroupReportsMenu> GroupReportMenu { get; set; } = default!;

        [CascadingParameter]
        private DRARIRAPopupMessageBox PopupMessageBox { get; set; } = null!;
        [Inject] protected DRARIRA.AssetDesk.Controls.Services.SearchEventService? searchEventService { get; set; }
        /// <summary>
        /// One menu group: a titled, iconed heading with the user right paired with it and its list
        /// of report links.
        /// </summary>
        public class GroupReportsMenu
        {
            public string Title { get; set; } = string.Empty;

            public List<GroupReportsMenuItem> Items { get; set; } = default!;

            public TypeOfUserRightsClassic UserRight { get; set; } = default!;

            public string IconName { get; set; } = string.Empty;
        }
        /// <summary>
        /// A single report link under a group. Url has the form /report/{report number}/{node ID}.
        /// </summary>
        public class GroupReportsMenuItem
        {
            public string Title { get; set; } = string.Empty;

            public string Url { get; set; } = string.Empty;

            public string IconName { get; set; } = string.Empty;
        }
        /// <summary>
        /// Set only in the branch where no node is given; in the related-tree branch it keeps its
        /// default.
        /// </summary>
        private HttpClient httpClientForTreeLoading { get; set; } = default!;
        protected override async Task OnInitializedAsync()
        {
            // Builds the initial menu with node 0 before the first await, so the first render has it
            // and every report URL ends in "/0" until a node is selected.
            SetGroupMenuItems(0);

            try
            {
                if (TreeNode_ID != null || (ConnectedNode_Type != null && ConnectedNode_ID != null))
                {
                    var client = await apiHttpClient.GetAuthenticatedClient(false);

                    // With no Authorization header the page reloads fully to the login redirect.
                    // The true argument forces a full browser load instead of an in-app route
                    // change.
                    if (client.DefaultRequestHeaders.Authorization == null)
                    {
                        Navigation.NavigateTo("/redirectToLogin", true);
                    }

                    // Relative path, resolved against the client's base address. For example,
                    // TreeNode_ID "15" gives "LogGroup/15/BuildRelatedTree", and type "Device"
                    // with ID "7" gives "LogGroup/Device/7/BuildRelatedTree".
                    var httpTask = client.GetAsync(TreeNode_ID != null ? $"LogGroup/{TreeNode_ID}/BuildRelatedTree" : $"LogGroup/{ConnectedNode_Type}/{ConnectedNode_ID}/BuildRelatedTree");

                    // The request task is handed over unawaited. The helper awaits it and parses
                    // the JSON, and the same task is later passed to ShowError on failure.
                    var response = await apiHttpClient.GetFromJsonAsync<JsonResponse<SearchTreeResponseModel>>(httpTask);

                    if (response?.IsSuccess == true)
                    {
                        // Hands the related tree to the TreeView, which subscribes to the search
                        // event service.
                        searchEventService?.Publish(response.Data);
                        // InvokeAsync runs the re-render on the renderer's synchronization
                        // context, since the code before it ran after awaits.
                        await InvokeAsync(StateHasChanged);
                    }
                    else
                    {
                        // A null response casts to null rather than 401, so it goes to the error
                        // popup with a null message.
                        if ((int?)response?.ErrorCode == 401)
                        {
                            // Removes the stored token before redirecting, so the login page does
                            // not pick up the rejected one.
                            await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                            Navigation.NavigateTo("/redirectToLogin", true);
                        }
                        else
                        {
                            await PopupMessageBox!.ShowError(httpTask, response?.Message!);
                        }
                    }
                }
                else
                {
                    // Starts the detail form with an empty list of fields excluded from reset.
                    DetailBaseData.LstNotReload.Clear();

                    httpClientForTreeLoading = await apiHttpClient.GetAuthenticatedClient(false);

                    await InvokeAsync(StateHasChanged);
                }
            }
            catch (Exception ex)
            {
                // Catches failures from both branches, such as network errors or bad JSON. The
                // menu built earlier stays in place.
                await PopupMessageBox!.ShowError(ex.Message);
            }
        }
        private NodeDetailData? NodeDetailInfo { get; set; }

        /// <summary>
        /// Changes the object passed in by prefixing its icon path. Each call therefore needs a
        /// fresh instance, or the prefix would be added again.
        /// </summary>
        public void OnNodeSelected(NodeDetailData nodeDetailInfo)
        {
            NodeDetailInfo = nodeDetailInfo;
            NodeDetailInfo.NodeIcon = "./Images/Icons/Tree/" + nodeDetailInfo.NodeIcon;

            // For example, a node with TreeNodeID 42 makes every menu URL end in "/42".
            SetGroupMenuItems(nodeDetailInfo.TreeNodeID);

            // Called directly rather than through InvokeAsync, so this expects to run on the
            // renderer's context, such as from a component event.
            StateHasChanged();
        }
        /// <summary>
        /// Rebuilds all five groups on each call. A null ID turns into an empty string in the URL,
        /// so for example "/report/{n}/" ends with a bare slash.
        /// </summary>
        public void SetGroupMenuItems(long? treeNodeID)
        {
            // A new list replaces the old one instead of clearing it, so the markup is bound to a
            // new instance after each selection.
            GroupReportMenu = new();
            GroupReportMenu.AddRange(new List<GroupReportsMenu>()
                {
                new GroupReportsMenu()
                    {
                        Title = Resources.LocalizationReportRESX.MenuDevice,
                        UserRight = TypeOfUserRightsClassic.btnReportDevice,
                        IconName = "Device.png",
                        Items = new List<GroupReportsMenuItem>
                        {
                            new GroupReportsMenuItem()
                            {
                                IconName = "",
                                Title = Resources.LocalizationReportRESX.MenuDeviceOverview,
                                Url = $"/report/{(int)ReportsEnum.DeviceReport}/{treeNodeID}"
                            }
                        }
                    },
                    new GroupReportsMenu()
                    {
                        Title = Resources.LocalizationReportRESX.MenuChattel,
                        UserRight = TypeOfUserRightsClassic.btnChattel,
                        IconName = "Chattel.png",
                        Items = new List<GroupReportsMenuItem>
                        {
                            new GroupReportsMenuItem()
                            {
                                IconName = "",
                                Title = Resources.LocalizationReportRESX.MenuChattelOverview,
                                Url = $"/report/{(int)ReportsEnum.ChattelReport}/{treeNodeID}"
                            }
                        }
                    },
                    new GroupReportsMenu()
                    {
                        Title = Resources.LocalizationReportRESX.MenuEnterprise,
                        UserRight = TypeOfUserRightsClassic.btnEnterprise,
                        IconName = "Enterprise.png",
                        Items = new List<GroupReportsMenuItem>
                        {
                            new GroupReportsMenuItem()
                            {
                                IconName = "",
                                Title = Resources.LocalizationReportRESX.MenuEnterpriseassetoverview,
                                Url = $"/report/{(int)ReportsEnum.EnterpriseReport}/{treeNodeID}"
                            }
                        }
                    },
                    new GroupReportsMenu()
                    {
                        Title = Resources.LocalizationReportRESX.MenuOperatingsystem,
                        UserRight = TypeOfUserRightsClassic.btnOperatingSystems,
                        IconName = "OS.png",
                        Items = new List<GroupReportsMenuItem>
                        {
                            new GroupReportsMenuItem()
                            {
                                // This item reuses the group title, while the other items have
                                // their own overview titles.
                                IconName = "",
                                Title = Resources.LocalizationReportRESX.MenuOperatingsystem,
                                Url = $"/report/{(int)ReportsEnum.OperatingSystemReport}/{treeNodeID}"
                            }
                        }
                    },
                    new GroupReportsMenu()
                    {
                        Title = Resources.LocalizationReportRESX.MenuSoftware,
                        UserRight = TypeOfUserRightsClassic.Software,
                        IconName = "Software.png",
                        Items = new List<GroupReportsMenuItem>
                        {
                            new GroupReportsMenuItem()
                            {
                                IconName = "",
                                Title = Resources.LocalizationReportRESX.MenuInstalledSoftware,
                                Url = $"/report/{(int)ReportsEnum.InstalledSoftwareReport}/{treeNodeID}"
                            }
                        }
                    },
                });
        }
    }
}
