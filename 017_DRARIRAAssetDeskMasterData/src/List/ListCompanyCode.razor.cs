/*
 * Builds the configuration for a company code grid and renders a grid component with it.
 * OnInitializedAsync fills gridSetting with the data endpoint, captions, right numbers, the detail
 * form rules from CreateFormTemplateSetting and a delegate to CreateColumnSetting. The grid calls
 * that delegate later with the rows it loaded. Until gridSetting is assigned, BuildRenderTree
 * renders nothing. If building the setting throws, the error is logged and nothing is ever
 * rendered.
 */
using System.Net.Http;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.MasterData.Classes;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.AssetDesk.MasterData.Logging;
using DRARIRA.Controls.Classes;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;

namespace DRARIRA.AssetDesk.MasterData.List;

/// <summary>
/// Search form for company code list
/// </summary>
public class ListCompanyCode : ComponentBase
{

    #region [ -- Variables -- ]

    /// <summary>
    /// Stays null until OnInitializedAsync succeeds; BuildRenderTree uses this as its signal to
    /// render.
    /// </summary>
    private GridSetting?      gridSetting = null;

    [Inject]
    private LocalizationDataHelper DBLocalizationData { get; set; }

    [Inject]
    private ADManagerSetHelper ADManagerSetClassic { get; set; }

    [Inject]
    private NavigationManager Navigation { get; set; }

    [Inject]
    private IJSRuntime JsRuntime { get; set; }

    [Inject]
    private HttpClient httpClient { get; set; }

    [Inject]
    private ProtectedSessionStorage ProtectedSessionStore { get; set; }

    [Inject]
    private ProtectedLocalStorage ProtectedLocalStore { get; set; }

    [Inject]
    private ApiHttpClientFactory apiHttpClient { get; set; }

    #endregion

    #region [ -- Create Data -- ]

    /// <summary>
    /// Blazor life cycle for creating the grid setting
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        try
        {
            // CreateFormTemplateSetting runs right here while the object is built, but
            // CreateColumnSetting is only handed over as a callback, so its columns are made later
            // when the grid asks for them.
            await Task.Run(() => { gridSetting = new GridSetting { Name = "ListCompanyCode", Caption = Resources.ADMasterDataRESX.Title_ListCompanyCode, GridUISettingID = 408, RequestUri = "CompanyCode/GetFullInfoList" , OnCreateColumnSetting = CreateColumnSetting, FormDetailSet = CreateFormTemplateSetting(), OpenTreeBtn = false, NewButtonRight = { 146 }, DeleteButtonRight = 147 }; } );
        }
        catch (Exception ex)
        {
            // The exception is logged and not rethrown, so gridSetting stays null and the page
            // stays empty instead of failing.
            LogToFileAssetDeskMasterData.LOGFILE._LogToFile(ex);
        }
    }
    #endregion

    #region [ -- Methoden -- ]

    /// <summary>
    /// The order of the Add calls below is the column order. Each field name comes from nameof on
    /// the output model, so renaming a model property without updating this list fails to compile
    /// instead of silently leaving an empty column.
    /// </summary>
    private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object?>> lstgridData, Dictionary<string, TypeCode> dicColumnTypeCode = null, object lstUserDefInfosSettingIOModel = null)
    {
        //Create columns for grid 
        GridColumnSettingList lstGridColumnSetting = new GridColumnSettingList(lstgridData, dicColumnTypeCode);

        lstGridColumnSetting.Add(nameof(FullInfoCompanyCodeOModel.CompanyCodeCode),                  Resources.ADMasterDataRESX.CompanyCodeCode,                     isVisible: true,    width: "150px");
        lstGridColumnSetting.Add(nameof(FullInfoCompanyCodeOModel.CompanyCodeName),                  Resources.ADMasterDataRESX.Name,                                isVisible: true,    width: "150px");
        lstGridColumnSetting.Add(nameof(FullInfoCompanyCodeOModel.CompanyCodeDescription),           Resources.ADMasterDataRESX.Description,                         isVisible: true,    width: "250");
        lstGridColumnSetting.Add(nameof(FullInfoCompanyCodeOModel.CurrencyCode),                     Resources.ADMasterDataRESX.CurrencyCode,                        isVisible: true,    width: "250");
        // Columns from here on are added with isVisible false, so they start hidden.
        lstGridColumnSetting.Add(nameof(FullInfoCompanyCodeOModel.ExternalNo),                       Resources.ADMasterDataRESX.ExternalNo,                          isVisible: false,   width: "250");
        lstGridColumnSetting.Add(nameof(FullInfoCompanyCodeOModel.CountryName),                      Resources.ADMasterDataRESX.Country,                             isVisible: false,   width: "150px");
        lstGridColumnSetting.Add(nameof(FullInfoCompanyCodeOModel.DebitorTypeName),                  Resources.ADMasterDataRESX.DebitorType,                         isVisible: false,   width: "150px");        
        lstGridColumnSetting.Add(nameof(FullInfoCompanyCodeOModel.City),                             Resources.ADMasterDataRESX.City,                                isVisible: false,   width: "150px");
        lstGridColumnSetting.Add(nameof(FullInfoCompanyCodeOModel.IsSeller),                         Resources.ADMasterDataRESX.IsSeller,                            isVisible: false,   width: "150px"); 
        lstGridColumnSetting.Add(nameof(FullInfoCompanyCodeOModel.IsAgent),                          Resources.ADMasterDataRESX.IsAgent,                             isVisible: false,   width: "150px");
        lstGridColumnSetting.Add(nameof(FullInfoCompanyCodeOModel.DebitorNumber),                    Resources.ADMasterDataRESX.DebitorNumber,                       isVisible: false,   width: "150px");
        lstGridColumnSetting.Add(nameof(FullInfoCompanyCodeOModel.CostCalculationPriceMarkup),       Resources.ADMasterDataRESX.CostCalculationPriceMarkup,          isVisible: false,   width: "150px");

        // The parameter is typed object, so only a List<UserDefInfosSettingIOModel> adds the
        // user-defined fields; null or any other type is skipped without error.
        if (lstUserDefInfosSettingIOModel is not null && lstUserDefInfosSettingIOModel is List<UserDefInfosSettingIOModel>)
        {
            lstGridColumnSetting.AddUserDefInfoFields((List<UserDefInfosSettingIOModel>)lstUserDefInfosSettingIOModel);
        }

        // Returns the list that the wrapper collected, in the order the Add calls made.
        return lstGridColumnSetting.LstGridColumnSetting;
    }

    /// <summary>
    /// rule for open detail 
    /// </summary>
    private FormDetailSetting CreateFormTemplateSetting()
    {
        // Holds the rules the grid uses for deleting rows and for opening the new and edit form.
        FormDetailSetting templateSetting = new FormDetailSetting();

        templateSetting.RequestDeleteUri = "CompanyCode";
        // Names the key column as a string, via nameof, so it matches the CompanyCodeID field in
        // the grid rows.
        templateSetting.PKName = nameof(FullInfoCompanyCodeOModel.CompanyCodeID);
        // Passed as a Type, not an instance.
        templateSetting.FormDetailType = typeof(Detail.DetailCompanyCode);
        templateSetting.FormDetailCaptionNew = DRARIRA.AssetDesk.MasterData.Resources.ADMasterDataRESX.New_CompanyCode;
        templateSetting.FormDetailCaptionEdit = DRARIRA.AssetDesk.MasterData.Resources.ADMasterDataRESX.Edit_CompanyCode;

        return templateSetting;
    }

    /// <summary>
    /// Renders the grid once its setting is created
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The first render can happen before the awaited setup in OnInitializedAsync has finished.
        // Blazor renders again once that task completes, and the grid appears then.
        if (gridSetting is not null)
        {
            // The sequence numbers 0 and 1 are fixed constants, which Blazor's render diffing
            // expects for the same element on every render.
            builder.OpenComponent<DRARIRADxReportGridExpando>(0);
            builder.AddComponentParameter(1, "GridSet", gridSetting);
            builder.CloseComponent();
        }
    }

    #endregion

}
