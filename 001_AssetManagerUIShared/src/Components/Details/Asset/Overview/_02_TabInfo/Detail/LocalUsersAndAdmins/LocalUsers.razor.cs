/*
 * Shows a read-only grid of the local user accounts recorded for one asset. OnParametersSetAsync
 * builds a GridSetting that points the grid at an API route keyed by the asset's PKID and supplies
 * a column-building callback, and BuildRenderTree hands that setting to the generic report grid.
 * DetailDataInfo.LstNotReload acts as a shared once-only flag keyed by this component's type name.
 * Initialization removes the name, and the first parameter pass adds it, so later parameter
 * updates skip rebuilding the setting.
 */
using AssetManagerUI.Logging;
using Blazored.LocalStorage;
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using System.Net.Http.Json;


namespace AssetManagerUI.Shared.Components.Details.Asset.Overview._02_TabInfo.Detail.LocalUsersAndAdmins
{
    public class LocalUsers : ComponentBase
    {
        [Inject]
        LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject]
        DictionaryHelper DBDictionary { get; set; }

        [Inject]
        ADManagerSetHelper ADManagerSetClassic { get; set; }

        [Inject]
        NavigationManager Navigation { get; set; }

        [Inject]
        IJSRuntime JsRuntime { get; set; }

        [Parameter]
        public FormDetailBaseData DetailDataInfo { get; set; }

        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; }

        [Inject]
        private ILocalStorageService LocalStorage { get; set; }

        [Inject]
        HttpClient httpClient { get; set; }

        [Inject]
        private ProtectedSessionStorage ProtectedSessionStore { get; set; }

        [Inject]
        private ProtectedLocalStorage ProtectedLocalStore { get; set; }


        /// <summary>
        /// Stays null when DetailDataInfo is null and until the Task.Run in OnParametersSetAsync
        /// completes, so the grid's GridSet parameter can be null on early renders.
        /// </summary>
        GridSetting gridSetting;

        protected override async Task OnInitializedAsync()
        {
            if (DetailDataInfo != null)
            {
                // Clears a flag that an earlier instance may have left in the shared list, so this
                // new instance loads once.
                if (DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
                {
                    DetailDataInfo.LstNotReload.Remove(this.GetType().Name);
                }
            }
            await base.OnInitializedAsync();
        }

        protected override async Task OnParametersSetAsync()
        {
            if (DetailDataInfo == null)
            {
                return;
            }

            // After the first load the name is present, so every later parameter update returns
            // here without rebuilding the setting.
            if (DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                return;
            }
            else
            {
                DetailDataInfo.LstNotReload.Add(this.GetType().Name);
            }

            try
            {
                // The setting is built on a thread-pool thread, and any exception from it surfaces
                // at this await and is logged below instead of failing the render.
                await Task.Run(() =>
                {
                    // With PKID 42 the grid requests "SWOSLocalUser/GetByAssetId/42". The callback
                    // forwards the row data and column type codes to CreateColumnSetting.
                    gridSetting = new GridSetting()
                    {
                        Name = "LocalUser_Detail",
                        RequestUri = $"SWOSLocalUser/GetByAssetId/{DetailDataInfo.PKID}",
                        OnCreateColumnSetting = (lstgridData, dicColumnTypeCode, lstUserDefInfosSettingIOModel) => CreateColumnSetting(lstgridData, dicColumnTypeCode, lstUserDefInfosSettingIOModel),
                        DisplayOnlyList = true,
                        ColumnResizeMode = GridColumnResizeMode.NextColumn,
                    };

                });
            }
            catch (Exception e)
            {
                LogToFileManager.LOGFILE._LogToFile(e);
            }
        }


        /// <summary>
        /// Builds five read-only-style columns in display order. Widths mix plain values ("100",
        /// "20") with a percentage ("20%").
        /// </summary>
        private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object>> lstgridData, Dictionary<string, TypeCode> dicColumnTypeCode = null, object lstUserDefInfosSettingIOModel = null)
        {
            GridColumnSettingList gridCols = new GridColumnSettingList(lstgridData, dicColumnTypeCode);
            gridCols.Add("UserName", Details.Resources.LocalizationDetailRESX.Name, true, null, "100");
            gridCols.Add("Comment", Details.Resources.LocalizationDetailRESX.Description, true, null, "20%");
            gridCols.Add("Privileges", Details.Resources.LocalizationDetailRESX.LocalUserPrivilege, true, null, "20");
            gridCols.Add("Disabled", Details.Resources.LocalizationDetailRESX.LocalUserDisabled, true, null, "20");
            gridCols.Add("PwdNeverExpires", Details.Resources.LocalizationDetailRESX.LocalUserPwdNeverExpires, true, null, "20");
            return gridCols.LstGridColumnSetting;
        }

        /// <summary>
        /// Renders a bordered, scrollable box with a localized heading above the grid. The fixed
        /// sequence numbers let Blazor's diffing match the same elements across renders.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "border border-solid border-borderColor rounded-xl p-8");
            builder.AddAttribute(2, "style", "overflow:auto");

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "bg-[#83888c] font-bold p-3 rounded-lg mb-4 text-xl");
            builder.AddContent(5, AssetManagerUI.Resources.LocalizationRESX.InfoLocalUsers);
            builder.CloseElement();

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "p-2");
            builder.OpenComponent<DRARIRADxReportGridTValue<SWOSLocalUserIOModel>>(8);
            builder.AddComponentParameter(9, "GridSet", gridSetting);
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
        }

    }
}
