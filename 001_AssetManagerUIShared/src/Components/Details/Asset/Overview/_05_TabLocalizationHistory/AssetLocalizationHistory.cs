/*
 * Shows one asset's log group history as a report grid, with column headings taken from the
 * localization resources. When parameters are set, it builds a GridSetting whose request path
 * holds the asset's PKID and then invokes the cascading loading panel callback. The render only
 * adds the grid once that setting exists. The list LstNotReload on NodeDetailInfo holds type
 * names: initialization removes this component's name and the first parameter pass adds it back,
 * so a new instance loads once and later parameter updates skip the rebuild. Columns come from a
 * callback that the grid calls with its row data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using DRARIRA.AssetDesk.Controls.Class;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using AssetManagerUI.Logging;
using AssetManagerUI.Shared.Components.Details.Resources;

namespace AssetManagerUI.Shared.Components.Details.Asset.Overview._05_TabLocalizationHistory
{
    public class AssetLocalizationHistory : ComponentBase
    {
        [Inject] DRARIRA.AssetDesk.Controls.LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject] DRARIRA.AssetDesk.Controls.DictionaryHelper DBDictionary { get; set; }
        [Inject] DRARIRA.AssetDesk.Controls.ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject] NavigationManager Navigation { get; set; }
        [Inject] Microsoft.JSInterop.IJSRuntime JsRuntime { get; set; }
        [Inject] DRARIRA.AssetDesk.Controls.Controllers.ApiHttpClientFactory apiHttpClient { get; set; }
        [Inject] Blazored.LocalStorage.ILocalStorageService LocalStorage { get; set; }
        [Inject] System.Net.Http.HttpClient httpClient { get; set; }
        [Inject] Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedSessionStorage ProtectedSessionStore { get; set; }
        [Inject] Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedLocalStorage ProtectedLocalStore { get; set; }

        [Parameter] public NodeDetailData NodeDetailInfo { get; set; }
        [CascadingParameter] EventCallback<DRARIRALoadingPanelArguments> ShowLoadingPanel { get; set; }

        GridSetting gridSetting;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Until OnParametersSetAsync has built gridSetting, nothing renders; a null
            // NodeDetailInfo means this stays empty.
            if (gridSetting is not null)
            {
                builder.OpenComponent<DRARIRADxReportGridExpando>(0);
                builder.AddComponentParameter(1, "GridSet", gridSetting);
                builder.CloseComponent();
            }
        }

        protected override Task OnInitializedAsync()
        {
            // Removing the name on initialization lets a freshly created instance load its grid
            // even if an earlier instance left the marker behind.
            if (NodeDetailInfo is not null && NodeDetailInfo.LstNotReload.Contains(this.GetType().Name))
            {
                NodeDetailInfo.LstNotReload.Remove(this.GetType().Name);
            }
            return base.OnInitializedAsync();
        }

        protected override async Task OnParametersSetAsync()
        {
            // With no node data there is no PKID to build the request path, so nothing is loaded
            // or marked.
            if (NodeDetailInfo is null) { return; }
            if (NodeDetailInfo.LstNotReload.Contains(this.GetType().Name))
            {
                return;
            }
            // The marker is added before the try block, so if building the setting fails, later
            // parameter sets still return early and do not retry.
            NodeDetailInfo.LstNotReload.Add(this.GetType().Name);
            try
            {
                // The setting is assigned to the field from inside Task.Run, and the render that
                // follows the await reads it.
                await Task.Run(() =>
                {
                    gridSetting = new GridSetting()
                    {
                        Name = "LogGroupHistoryList",
                        Caption = LocalizationDetailRESX.Title_ListLogGroupHistory,
                        GridUISettingID = 301,
                        RequestUri = $"LogGroupHistory/GetByAssetId/{NodeDetailInfo.PKID}",
                        OnCreateColumnSetting = CreateColumnSetting,
                        DxGridDivStyleContainer = "overflow:overlay",
                        OpenTreeBtn = false,
                    };
                });
                // Runs only after gridSetting is assigned, passing a default arguments object to
                // whatever supplied the cascading callback.
                await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments());
            }
            catch (Exception ex)
            {
                // Exceptions are logged to file and swallowed, so gridSetting keeps whatever value
                // it already had.
                LogToFileManager.LOGFILE._LogToFile(ex);
            }
        }

        /// <summary>
        /// Passed as OnCreateColumnSetting; the row data and type codes go into the list builder,
        /// and the third argument is not used here.
        /// </summary>
        private List<GridColumnSetting> CreateColumnSetting
            (
                List<Dictionary<string, object>> lstgridData,
                Dictionary<string, TypeCode> dicColumnTypeCode = null,
                object lstUserDefInfosSettingIOModel = null
            )
        {

            GridColumnSettingList m_lstColumns =
                new(lstgridData, dicColumnTypeCode);

            // Each Add returns the list, so the calls chain; every column gets a resource heading
            // and a boolean, and some get a 150px width.
            m_lstColumns
                .Add("GroupName", LocalizationDetailRESX.GroupName, true, width: "150px")
                .Add("GroupSequence", LocalizationDetailRESX.GroupSequence, true)
                .Add("FromDateTime", LocalizationDetailRESX.FromDateTime, true)
                .Add("ToDateTime", LocalizationDetailRESX.ToDateTime, true)
                .Add("Description", LocalizationDetailRESX.MovementReason, false)

                .Add("UserName", LocalizationDetailRESX.Username, true, width: "150px")
                .Add("Location", LocalizationDetailRESX.Location, false)
                .Add("Building", LocalizationDetailRESX.Building, false)
                .Add("Room", LocalizationDetailRESX.Room, false, width: "150px")
                .Add("Floor", LocalizationDetailRESX.Floor, false, width: "150px")
                .Add("Employee", LocalizationDetailRESX.Employee, false, width: "150px")
                .Add("Department", LocalizationDetailRESX.Department, false, width: "150px")
                .Add("CostCenter", LocalizationDetailRESX.CostCenter, false, width: "150px");


            // Returns the settings gathered by the chained Add calls.
            return (m_lstColumns.LstGridColumnSetting);
        }

    }
}
