/*
 * Shows device types in a report grid with detail forms and a per-row delete check.
 * OnInitializedAsync builds the GridSetting, which carries eight columns, the button rights, the
 * form settings from CreateFormTemplateSetting and the AddLocalizationInJsonList callback.
 * BuildRenderTree renders DRARIRADxReportGridExpando only after that setting exists.
 * IsDeleteAllowed is passed through the form settings as a delegate, so the grid can ask it about
 * each row.
 */
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.AssetDesk.Orga.Detail;
using DRARIRA.AssetDesk.Orga.Logging;
using DRARIRA.AssetDesk.Orga.Resources;
using DRARIRA.Controls.Classes;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
namespace DRARIRA.AssetDesk.Orga.List;

public class ListDeviceType : ComponentBase
{
    [Inject]
     LocalizationDataHelper DBLocalizationData { get; set; }
    [Inject] NavigationManager Navigation { get; set; }
    [Inject] IJSRuntime JsRuntime { get; set; }
    [Inject] HttpClient httpClient { get; set; }

    [Inject]
    ApiHttpClientFactory apiHttpClient { get; set; }

    /// <summary>
    /// Grid settings for the device type grid.
    /// </summary>
    private GridSetting gridSetting;

    protected override async Task OnInitializedAsync()
    {
        try
        {
            await Task.Run(() =>
            {
                // Unlike the chattel list, this uses DeviceType/GetFullInfoList without filter
                // parameters. NewButtonRight = { 36 } adds to the existing collection through a
                // collection initializer. If the initializer throws, gridSetting stays null.
                gridSetting = new GridSetting()
                {
                    Name = "ListDeviceType",
                    Caption = ADOrgaRESX.Title_ListObjectType,
                    GridUISettingID = 602,
                    RequestUri = "DeviceType/GetFullInfoList",
                    
                    OnCreateColumnSetting = (lstgridData, dicColumnTypeCode, lstUserDefInfosSettingIOModel) =>
                    {
                        GridColumnSettingList gridColumnSetting = new(lstgridData, dicColumnTypeCode);

                        gridColumnSetting.Add("TypeName", ADOrgaRESX.ObjectType, true, minWidth: "150px");
                        gridColumnSetting.Add("AssetGroupName", ADOrgaRESX.ObjectGroup, true, minWidth: "150px");
                        // The Default, SW, HW, NW and NW-Element captions are literal strings, not
                        // resource lookups.
                        gridColumnSetting.Add("IsDefaultOfObjectGroup", "Default", true, minWidth: "150px");
                        gridColumnSetting.Add("SW", "SW", true, minWidth: "150px");
                        gridColumnSetting.Add("HW", "HW", true, minWidth: "150px");
                        gridColumnSetting.Add("NW", "NW", true, minWidth: "150px");
                        gridColumnSetting.Add("IsNWElementByDefault", "NW-Element", true, minWidth: "150px");
                        gridColumnSetting.Add("LastUpdate", ADOrgaRESX.LastUpdate, false, minWidth: "150px");

                        return gridColumnSetting.LstGridColumnSetting;
                    },

                    FormDetailSet = CreateFormTemplateSetting(),

                    OpenTreeBtn = false,
                    NewButtonRight = { 36 },
                    DeleteButtonRight = 37,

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
            // Translations are applied in two sequential passes: TypeName by DeviceTypeID, then
            // AssetGroupName from DeviceGroupName by DeviceGroupID. An exception in the first pass
            // skips the second and is only logged.
            LocalizationDataSetting localizationSettingsDeviceType = new()
            {
                TableName = "DeviceType",
                PropNamePKID = "DeviceTypeID",
                LstProperties = new List<string>()
                {
                    "TypeName",
                }
            };

            await DBLocalizationData.ReadLocalizationInListExpando(lstDataJson, localizationSettingsDeviceType);

            LocalizationDataSetting localizationSettingsDeviceGroup = new()
            {
                TableName = "DeviceGroup",
                PropNamePKID = "DeviceGroupID",
                LstPropertiesDifferentNames = new List<KeyValuePair<string, string>>()
                {
                    new KeyValuePair<string, string>("AssetGroupName", "DeviceGroupName")
                }
            };

            await DBLocalizationData.ReadLocalizationInListExpando(lstDataJson, localizationSettingsDeviceGroup);
        }
        catch (Exception ex)
        {
            LogToFileAssetDeskOrga.LOGFILE._LogToFile(ex);
        }
    }

    /// <summary>
    /// Creates the form detail settings for the device type form.
    /// </summary>
    private FormDetailSetting CreateFormTemplateSetting()
    {
        // IsDeletedAllowed receives the method group IsDeleteAllowed, so the decision runs per row
        // at the moment it is invoked, not here.
        FormDetailSetting formDetailSetting = new()
        {
            RequestDeleteUri = "DeviceType",
            PKName = "DeviceTypeID",
            FormDetailType = typeof(DetailDeviceType),
            FormDetailCaptionNew = ADOrgaRESX.New_ObjectType,
            FormDetailCaptionEdit = ADOrgaRESX.Edit_ObjectType,
            PropNameOfAbstractRight = "ObjectRight",
            IsDeletedAllowed = IsDeleteAllowed,
        };

        return formDetailSetting;
    }

    /// <summary>
    /// Checks whether a device type row is allowed to be deleted based on its system entry flag and device group.
    /// </summary>
    /// <param name="dataitem">Row data item.</param>
    /// <returns><c>true</c> when deletion is allowed, otherwise <c>false</c>.</returns>
    private bool IsDeleteAllowed(object dataitem)
    {
        // Anything that is not a string-keyed dictionary, null included, falls through to true.
        if (dataitem is IDictionary<string, object> row)
        {
            if (row != null && row.ContainsKey("IsSystemEntry"))
            {
                object val = row["IsSystemEntry"];
                // Convert.ToBoolean accepts bools, numbers and "true"/"false" strings. A value it
                // cannot convert throws, and nothing here catches it. For example, IsSystemEntry =
                // 1 gives false, which blocks deletion.
                if (val != null && Convert.ToBoolean(val))
                {
                    return false;
                }
            }

            if (row != null && row.ContainsKey("DeviceGroupID"))
            {
                object val = row["DeviceGroupID"];
                // Rows in group 30 are blocked regardless of IsSystemEntry. For example,
                // {IsSystemEntry: false, DeviceGroupID: 30} returns false, while {IsSystemEntry:
                // null, DeviceGroupID: 5} reaches the final true.
                if (val != null &&  Convert.ToInt32(val) == 30)
                {
                    return false;
                }
            }
        }

        // A missing key or a null value in either check counts as allowed.
        return true;
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // With no gridSetting yet, the component renders nothing.
        if (gridSetting != null)
        {
            builder.OpenComponent<DRARIRADxReportGridExpando>(0);
            builder.AddComponentParameter(1, "GridSet", gridSetting);
            builder.CloseComponent();
        }
    }
}
