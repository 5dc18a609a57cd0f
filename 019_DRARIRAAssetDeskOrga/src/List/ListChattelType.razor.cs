/*
 * Shows chattel types in a report grid. OnInitializedAsync builds one GridSetting holding the
 * request endpoint, two boolean filter parameters, the column list, the detail form settings and
 * the localization callback, and BuildRenderTree passes it to DRARIRADxReportGridExpando once it
 * exists. AddLocalizationInJsonList is handed to the grid as a callback; it overlays translated
 * type and group names on the fetched rows. The only shared state is the gridSetting field, which
 * stays null until initialization succeeds.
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
public class ListChattelType : ComponentBase
{
    [Inject]
    LocalizationDataHelper DBLocalizationData { get; set; }
    [Inject] NavigationManager Navigation { get; set; }
    [Inject] IJSRuntime JsRuntime { get; set; }
    [Inject] HttpClient httpClient { get; set; }

    [Inject]
    ApiHttpClientFactory apiHttpClient { get; set; }

    /// <summary>
    /// Grid settings for the chattel type grid.
    /// </summary>
    private GridSetting gridSetting;

    /// <summary>
    /// Blazor renders once while this task is still pending and again when it completes, so the
    /// first render finds gridSetting null and outputs nothing.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        try
        {
            await Task.Run(() =>
            {
                // The object initializer runs completely before the assignment, so if any part of
                // it throws, including CreateFormTemplateSetting, gridSetting keeps its null value
                // and the page stays empty. The filter dictionary tags each value with its
                // TypeCode; here HideNonChattels is true and HideChattels is false. NewButtonRight
                // = { 36 } is a collection initializer: it adds 36 to the collection the property
                // already holds rather than replacing it.
                gridSetting = new GridSetting()
                {
                    Name = "ListChattelType",
                    Caption = ADOrgaRESX.Title_ListChattelType,
                    GridUISettingID = 603,
                    RequestUri = "DeviceType/GetFullInfoListByFilter",

                    RequestParametersForFilter = new Dictionary<string, KeyValuePair<TypeCode, object>>()
                    {
                        { "HideNonChattels", new KeyValuePair<TypeCode, object>(key: TypeCode.Boolean, value: true) },
                        { "HideChattels", new KeyValuePair<TypeCode, object>(key: TypeCode.Boolean, value: false) }
                    },

                    OnCreateColumnSetting = (lstgridData, dicColumnTypeCode, lstUserDefInfosSettingIOModel) =>
                    {
                        // Columns are added in the order of the calls below, built over the row
                        // data and type codes that the grid supplies.
                        GridColumnSettingList gridColumnSetting = new(lstgridData, dicColumnTypeCode);

                        gridColumnSetting.Add("TypeName", ADOrgaRESX.ChattelType, true, minWidth: "150px");
                        gridColumnSetting.Add("AssetGroupName", ADOrgaRESX.ObjectGroup, true, minWidth: "150px");
                        // LastUpdate is the only column here whose third argument is false.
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
            // The error is logged and not rethrown, so initialization still completes without
            // settings.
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
            // The first pass looks up DeviceType translations by each row's DeviceTypeID and
            // writes them into TypeName, which has the same name in the row and in the table.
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

            // The second pass uses DeviceGroupID and pairs the row key AssetGroupName with the
            // differently named DeviceGroupName.
            LocalizationDataSetting localizationSettingsDeviceGroup = new()
            {
                TableName = "DeviceGroup",
                PropNamePKID = "DeviceGroupID",
                LstPropertiesDifferentNames = new List<KeyValuePair<string, string>>()
                {
                    new KeyValuePair<string, string>("AssetGroupName", "DeviceGroupName")
                }
            };

            // The passes are awaited in order. If the first throws, this one is skipped, and the
            // catch below swallows the error, so the grid keeps whatever values are already in the
            // rows.
            await DBLocalizationData.ReadLocalizationInListExpando(lstDataJson, localizationSettingsDeviceGroup);
        }
        catch (Exception ex)
        {
            LogToFileAssetDeskOrga.LOGFILE._LogToFile(ex);
        }
    }

    /// <summary>
    /// Creates the form detail settings for the chattel type form.
    /// </summary>
    private FormDetailSetting CreateFormTemplateSetting()
    {
        // RequestDeleteUri and PKName both refer to DeviceType, and DetailChattelType is passed as
        // a Type for the form to be created from.
        FormDetailSetting formDetailSetting = new()
        {
            RequestDeleteUri = "DeviceType",
            PKName = "DeviceTypeID",
            FormDetailType = typeof(DetailChattelType),
            FormDetailCaptionNew = ADOrgaRESX.New_ChattelType,
            FormDetailCaptionEdit = ADOrgaRESX.Edit_ChattelType,
            PropNameOfAbstractRight = "ObjectRight",
        };

        return formDetailSetting;
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers 0 and 1 are constants, because this tree holds at most this one
        // component.
        if (gridSetting != null)
        {
            builder.OpenComponent<DRARIRADxReportGridExpando>(0);
            builder.AddComponentParameter(1, "GridSet", gridSetting);
            builder.CloseComponent();
        }
    }
}
