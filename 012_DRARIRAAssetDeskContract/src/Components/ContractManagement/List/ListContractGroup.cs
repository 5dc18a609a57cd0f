/*
 * Shows the list of contract groups in a report grid. The grid's configuration is built once at
 * initialization. That configuration names the data endpoint, the three visible columns, the
 * detail form opened for create and edit, and the rights for the New and Delete buttons. After the
 * rows are loaded, the grid calls back here to localize each group's short name and description.
 * It also calls back to decide, row by row, whether deletion is allowed. Rendering waits until the
 * configuration exists.
 */
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.Contract.Logging;
using DRARIRA.AssetDesk.Contract.Resources;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.Controls.Classes;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace DRARIRA.AssetDesk.Contract.Components.ContractManagement.List;

public class ListContractGroup : ComponentBase
{
    private GridSetting gridSetting;

    private DRARIRADxReportGridExpando DRARIRAReportGrid { get; set; }

    protected override async Task OnInitializedAsync()
    {
        try
        {
            // The configuration is built on a thread-pool thread. If building it throws, the
            // exception is only logged, gridSetting stays null, and the component renders nothing.
            await Task.Run(() =>
            {
                gridSetting = new GridSetting
                {
                    Name = "ListContractGroup",
                    Caption = ADContractRESX.Title_ListContractGroup,
                    GridUISettingID = 1001,
                    RequestUri = "ContractGroup/GetFullInfoList",
                    OnCreateColumnSetting = CreateColumnSetting,
                    FormDetailSet = CreateFormTemplateSetting(),
                    OpenTreeBtn = false,

                    NewButtonRight = { 32 },
                    DeleteButtonRight = 33,

                    OnAddLocalizationInJsonList = AddLocalizationInJsonList
                };
            }).ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            LogToFileAssetDeskContract.LOGFILE._LogToFile(ex);
        }
    }

    /// <summary>
    /// Called by the grid with the loaded rows. ShortName and Description in each row are replaced
    /// by localized values looked up by ContractGroup table and ContractGroupID. Errors are logged,
    /// and the rows are left as far as the call got.
    /// </summary>
    private async Task AddLocalizationInJsonList(List<Dictionary<string, object>> lstDataJson)
    {
        try
        {
            var localizationDataSetting = new LocalizationDataSetting
            {
                TableName = "ContractGroup",
                PropNamePKID = "ContractGroupID",
                LstProperties = new List<string>()
                {
                    "ShortName",
                    "Description"
                }
            };
            await DBLocalizationData.ReadLocalizationInListExpando(lstDataJson, localizationDataSetting);
        }
        catch (Exception ex)
        {
            LogToFileAssetDeskContract.LOGFILE._LogToFile(ex);
        }
    }

    /// <summary>
    /// Adds three columns in display order: short name, description and group type name. Types come
    /// from dicColumnTypeCode.
    /// </summary>
    private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object>> lstgridData, Dictionary<string, TypeCode> dicColumnTypeCode = null, object lstUserDefInfosSettingIOModel = null)
    {
        var baseList = new GridColumnSettingList(lstgridData, dicColumnTypeCode);

        baseList.Add("ShortName", ADContractRESX.ShortName, true);
        baseList.Add("Description", ADContractRESX.Description, true);
        baseList.Add("ContractGroupTypeName", ADContractRESX.Type, true);

        #region - column setting for grid

        return baseList.LstGridColumnSetting;

        #endregion - column setting
    }

    private FormDetailSetting CreateFormTemplateSetting()
    {
        var formDetailSetting = new FormDetailSetting
        {
            RequestDeleteUri = "ContractGroup",

            PKName = "ContractGroupID",
            FormDetailType = typeof(Detail.DetailContractGroup),
            FormDetailCaptionNew = ADContractRESX.NewContractGroup,
            FormDetailCaptionEdit = ADContractRESX.EditContractGroup,
            PropNameOfAbstractRight = "AbstractRight",
            IsDeletedAllowed = IsDeleteAllowed
        };

        return formDetailSetting;
    }

    /// <summary>
    /// Rows marked as system entries cannot be deleted. For example, SystemEntry true gives false,
    /// while a missing key, a null value or false gives true. A value that Convert.ToBoolean cannot
    /// convert throws.
    /// </summary>
    private bool IsDeleteAllowed(object dataitem)
    {
        if (dataitem is IDictionary<string, object> dict && dict != null && dict.ContainsKey("SystemEntry"))
        {
            var systemEntry = dict["SystemEntry"];
            if (systemEntry != null && Convert.ToBoolean(systemEntry))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// The grid receives the prepared setting and loads its own data from RequestUri. The captured
    /// reference is kept in DRARIRAReportGrid.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (gridSetting == null)
        {
            return;
        }

        builder.OpenComponent<DRARIRADxReportGridExpando>(0);
        builder.AddComponentParameter(1, "GridSet", gridSetting);
        builder.AddComponentReferenceCapture(2, reference => DRARIRAReportGrid = (DRARIRADxReportGridExpando)reference);
        builder.CloseComponent();
    }

    #region - services

    /// <summary>
    /// Injected services. Only DBLocalizationData is used in this file.
    /// </summary>
    [Inject]
    private ADManagerSetHelper ADManagerSetClassic { get; set; }

    [Inject]
    private LocalizationDataHelper DBLocalizationData { get; set; }

    [Inject]
    private SaleTaxHelper SaleTaxClassic { get; set; }

    [Inject]
    private NavigationManager Navigation { get; set; }

    [Inject]
    private IJSRuntime JsRuntime { get; set; }

    [Inject]
    private HttpClient httpClient { get; set; }
    [Inject]
    private ApiHttpClientFactory apiHttpClient { get; set; }

    #endregion
}
