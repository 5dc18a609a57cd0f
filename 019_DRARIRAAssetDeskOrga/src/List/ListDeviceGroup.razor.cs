/*
 * Shows device groups in a report grid. OnInitializedAsync builds a GridSetting, and
 * BuildRenderTree renders DRARIRADxReportGridExpando with it once the field is set. The grid gets
 * AddLocalizationInJsonList as a callback, which replaces group names and descriptions in the
 * fetched rows with translations. Unlike the type lists, this grid has no filter parameters, no
 * detail form settings and no button rights.
 */
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.AssetDesk.Orga.Logging;
using DRARIRA.AssetDesk.Orga.Resources;
using DRARIRA.Controls.Classes;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace DRARIRA.AssetDesk.Orga.List;

public class ListDeviceGroup : ComponentBase
{
    [Inject]
    LocalizationDataHelper DBLocalizationData { get; set; }
    [Inject] NavigationManager Navigation { get; set; }
    [Inject] IJSRuntime JsRuntime { get; set; }
    [Inject] HttpClient httpClient { get; set; }

    [Inject]
    ApiHttpClientFactory apiHttpClient { get; set; }

    /// <summary>
    /// Grid settings for the device group grid.
    /// </summary>
    private GridSetting gridSetting;

    protected override async Task OnInitializedAsync()
    {
        try
        {
            await Task.Run(() =>
            {
                // If anything in the initializer throws, the assignment never happens, gridSetting
                // stays null and BuildRenderTree renders nothing.
                gridSetting = new GridSetting()
                {
                    Name = "ListDeviceGroup",
                    Caption = ADOrgaRESX.Title_ListObjectGroup,
                    GridUISettingID = 601,
                    RequestUri = "DeviceGroup/GetFullInfoList",
                    
                    OnCreateColumnSetting = (lstgridData, dicColumnTypeCode, lstUserDefInfosSettingIOModel) =>
                    {
                        GridColumnSettingList gridColumnSetting = new(lstgridData, dicColumnTypeCode);

                        // AssetGroupID is shown as a column alongside the name and description,
                        // and all three get the same true flag and 150px minimum width.
                        gridColumnSetting.Add("AssetGroupID", ADOrgaRESX.GroupID, true, minWidth: "150px");
                        gridColumnSetting.Add("AssetGroupName", ADOrgaRESX.GroupName, true, minWidth: "150px");
                        gridColumnSetting.Add("AssetGroupDescription", ADOrgaRESX.Description, true, minWidth: "150px");

                        return gridColumnSetting.LstGridColumnSetting;
                    },

                    OpenTreeBtn = false,

                    OnAddLocalizationInJsonList = AddLocalizationInJsonList
                };
            });
        }
        catch (Exception ex)
        {
            LogToFileAssetDeskOrga.LOGFILE._LogToFile(ex);
        }
    }

    /// <summary>
    /// Adds localized strings to each grid row in the JSON list based on user language.
    /// </summary>
    private async Task AddLocalizationInJsonList(List<Dictionary<string, object>> lstDataJson)
    {
        try
        {
            // A single pass keyed by DeviceGroupID maps two row keys to differently named fields:
            // AssetGroupName to DeviceGroupName, and AssetGroupDescription to Description.
            LocalizationDataSetting localizationSettingsDeviceType = new()
            {
                TableName = "DeviceGroup",
                PropNamePKID = "DeviceGroupID",
                LstPropertiesDifferentNames = new List<KeyValuePair<string, string>>()
                {
                    new KeyValuePair<string, string>("AssetGroupName", "DeviceGroupName"),
                    new KeyValuePair<string, string>("AssetGroupDescription", "Description")
                }
            };

            await DBLocalizationData.ReadLocalizationInListExpando(lstDataJson, localizationSettingsDeviceType);
        }
        catch (Exception ex)
        {
            // The failure is only logged, so the callback returns normally and the caller sees no
            // error.
            LogToFileAssetDeskOrga.LOGFILE._LogToFile(ex);
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Until OnInitializedAsync has assigned gridSetting, this renders an empty tree.
        if (gridSetting != null)
        {
            builder.OpenComponent<DRARIRADxReportGridExpando>(0);
            builder.AddComponentParameter(1, "GridSet", gridSetting);
            builder.CloseComponent();
        }
    }
}
