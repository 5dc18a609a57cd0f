/*
 * Decides whether any report group should be shown to the current user. Each time parameters are
 * set, it compares the UserRight of every GroupReportsMenu entry with the cascaded RightsList and
 * sets ReportRight if at least one matches. The check runs on a thread-pool task, and its failures
 * are written to the log file rather than thrown to the renderer.
 */
using AssetManagerUI.Logging;
using Blazored.LocalStorage;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls;


namespace AssetManagerUI.Shared.Components.Details.GroupReport
{
    #region Controll Declaration

    public partial class GroupReportContainer
    {
        // LocalizationDataHelper
        [Inject] private LocalizationDataHelper DBLocalizationData { get; set; }
        // DictionaryHelper
        [Inject] private DictionaryHelper DBDictionary { get; set; }
        // ADManagerSetHelper
        [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }
        // NavigationManager
        [Inject] private NavigationManager Navigation { get; set; }
        // IJSRuntime
        [Inject] private IJSRuntime JsRuntime { get; set; }
        // ApiHttpClientFactory
        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }
        // LocalStorage
        [Inject] private ILocalStorageService LocalStorage { get; set; }
        // HttpClient
        [Inject] private HttpClient httpClient { get; set; }
        // SessionStore
        [Inject] private ProtectedSessionStorage ProtectedSessionStore { get; set; }
        [Inject] private ProtectedLocalStorage ProtectedLocalStore { get; set; }
    }

    #endregion Controll Declaration

    #region Parameter Declaration

    public partial class GroupReportContainer
    {
        [Parameter] public List<GroupReportsMenu> GroupReportMenu { get; set; } = new List<GroupReportsMenu>();
        /// <summary>
        /// Cascaded by an ancestor; if no ancestor supplies it, the empty default leaves
        /// ReportRight false.
        /// </summary>
        [CascadingParameter] public List<int> RightsList { get; set; } = new List<int>();
    }


    #endregion Paramenter  Declaration

    #region  Declaration

    public partial class GroupReportContainer
    {
        /// <summary>
        /// Five flags, all false on creation.
        /// </summary>
        protected bool[] ReportGroupRights = new bool[5];
        protected bool ReportRight = false;

    }

    #endregion

    #region  Events

    public partial class GroupReportContainer
    {
        protected async override Task OnParametersSetAsync()
        {
            await CheckRights_ReportGroup();
        }

        /// <summary>
        /// A null RightsList returns early and keeps ReportRight from the previous run. Otherwise
        /// ReportRight is reset and set true at the first menu whose right is in the list. For
        /// example, rights {3, 7} and menus with rights 5 then 7 give true on the second entry.
        /// </summary>
        private async Task CheckRights_ReportGroup()
        {
            try
            {
                await Task.Run(() =>
                {
                    if (RightsList == null) return;
                    else
                    {
                        ReportRight = false;
                        foreach (var reportGroupItem in GroupReportMenu)
                        {
                            if (RightsList.Contains((int)reportGroupItem.UserRight))
                            {
                                ReportRight = true;
                                break;
                            }
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                // A null GroupReportMenu makes the loop throw after the reset, so control lands
                // here with ReportRight false.
                LogToFileManager.LOGFILE._LogToFile(ex);
            }
        }
    }

    #endregion



}
