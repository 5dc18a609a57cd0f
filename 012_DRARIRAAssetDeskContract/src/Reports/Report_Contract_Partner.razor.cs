/*
 * Shows the contract partner report as a grid and lets the user open the selected contract from a
 * toolbar button. OnInitializedAsync builds one GridSetting that tells the grid its name, caption,
 * UI setting ID, request URI, column callback, detail form and toolbar. BuildRenderTree renders
 * the grid only once that setting exists and captures a reference to the grid instance. The
 * toolbar click goes through EditContract to that captured grid, so editing works only after the
 * grid has rendered at least once.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.Contract.Logging;
using DRARIRA.AssetDesk.Contract.Resources;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.CommonFunct;
using DRARIRA.Controls;
using DRARIRA.Controls.Classes;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using MudBlazor;
using System.Net.Http.Json;
using System.Text.Json;

namespace DRARIRA.AssetDesk.Contract.Reports
{
    public class Report_Contract_Partner : ComponentBase
    {
        #region Parameters
        [Inject]
        private ADManagerSetHelper? ADManagerSetClassic { get; set; }

        [Inject]
        private LocalizationDataHelper? DBLocalizationData { get; set; }

        [Inject]
        private SaleTaxHelper? SaleTaxClassic { get; set; }

        [Inject]
        private NavigationManager? Navigation { get; set; }

        [Inject]
        private IJSRuntime? JsRuntime { get; set; }

        [Inject]
        private HttpClient? httpClient { get; set; }

        [Inject]
        private Controls.Controllers.ApiHttpClientFactory? apiHttpClient { get; set; }

        /// <summary>
        /// Assigned only by the reference capture in BuildRenderTree, so it stays null until the
        /// grid has been rendered with a non-null gridSetting.
        /// </summary>
        private DRARIRADxReportGridExpando? DRARIRAReportGrid { get; set; }
        /// <summary>
        /// Stays null until initialization succeeds; while it is null, BuildRenderTree outputs
        /// nothing.
        /// </summary>
        private GridSetting? gridSetting;
        #endregion

        #region Initialisation
        protected override async Task OnInitializedAsync()
        {
            try
            {
                // Blazor may render once while this awaited task is still running, when
                // gridSetting is still null, and renders again after OnInitializedAsync completes
                // and the setting is assigned.
                await Task.Run(() =>
                {
                    gridSetting = new GridSetting
                    {
                        Name = "ReportContract_Partner",
                        Caption = ADContractRESX.ReportContractPartner,
                        GridUISettingID = 1100,
                        RequestUri = $"{"ReportContract"}/Contract_Partner",
                        OnCreateColumnSetting = CreateColumnSetting,
                        FormDetailSet = CreateFormTemplateSetting(),
                        OpenTreeBtn = false,
                        ToolbarSet = new ToolbarSetting()
                        {
                            Items = new List<ToolbarItemSetting>
                            {
                                new ToolbarItemSetting
                                {
                                    Text = ADContractRESX.CaptionOpenContract,
                                    Alignment = ToolbarItemAlignment.Left,
                                    AutoEnableBySelectionChanged=true,
                                    BeginGroup=true,
                                    Click=EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this,async e => await EditContract())
                                }
                            }
                        }
                    };
                });
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so a failure leaves gridSetting null
                // and the component renders an empty area.
                LogToFileAssetDeskContract.LOGFILE._LogToFile(ex);
            }
        }

        /// <summary>
        /// Builds the column list in a fixed order, all in the contract band: key field, localized
        /// caption, initial visibility and, for the four money columns, a Decimal type code. Both
        /// optional parameters default to null; the type codes go to the list constructor with the
        /// grid data.
        /// </summary>
        private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object>> lstgridData, Dictionary<string, TypeCode>? dicColumnTypeCode = null, object? lstUserDefInfosSettingIOModel = null)
        {
            GridColumnSettingList lstColumn = new(lstgridData, dicColumnTypeCode);

            lstColumn.Add(ADContractRESX.GridSettingBand_Contract, "InventoryNo", ADContractRESX.InventoryNo, isVisible: true);
            lstColumn.Add(ADContractRESX.GridSettingBand_Contract, "ContractNo", ADContractRESX.ContractNo, isVisible: true);
            lstColumn.Add(ADContractRESX.GridSettingBand_Contract, "Description", ADContractRESX.Caption, isVisible: true);
            lstColumn.Add(ADContractRESX.GridSettingBand_Contract, "ContractGroupName", ADContractRESX.ContractGroup, isVisible: true);
            lstColumn.Add(ADContractRESX.GridSettingBand_Contract, "ValidFrom", ADContractRESX.ValidFrom, isVisible: true);
            lstColumn.Add(ADContractRESX.GridSettingBand_Contract, "ValidTo", ADContractRESX.ValidTo, isVisible: true);
            lstColumn.Add(ADContractRESX.GridSettingBand_Contract, "ResponsibleEmployee", ADContractRESX.ResponsibleEmployee, isVisible: true);
            lstColumn.Add(ADContractRESX.GridSettingBand_Contract, "Partner", ADContractRESX.Partner, isVisible: true);
            lstColumn.Add(ADContractRESX.GridSettingBand_Contract, "CostCenterName", ADContractRESX.CostCenter, isVisible: true);
            lstColumn.Add(ADContractRESX.GridSettingBand_Contract, "CostCenterDescription", ADContractRESX.CostCenterDescription, isVisible: false);
            lstColumn.Add(ADContractRESX.GridSettingBand_Contract, "CompanyCodeCode", ADContractRESX.CompanyCode, isVisible: true);
            lstColumn.Add(ADContractRESX.GridSettingBand_Contract, "CompanyCodeName", ADContractRESX.CompanyCodeName, isVisible: false);
            lstColumn.Add(ADContractRESX.GridSettingBand_Contract, "CompanyCodeDescription", ADContractRESX.CompanyCodeDescription, isVisible: false);
            lstColumn.Add(ADContractRESX.GridSettingBand_Contract, "ContractValue", ADContractRESX.ContractValue, isVisible: false, typeCode: TypeCode.Decimal);
            lstColumn.Add(ADContractRESX.GridSettingBand_Contract, "ContractValueWithTax", ADContractRESX.ContractValueWithTax, isVisible: false, typeCode: TypeCode.Decimal);
            lstColumn.Add(ADContractRESX.GridSettingBand_Contract, "PaymentValueCurrentYear", ADContractRESX.PaymentValueCurrentYear, isVisible: false, typeCode: TypeCode.Decimal);
            lstColumn.Add(ADContractRESX.GridSettingBand_Contract, "PaymentValueCurrentYearWithTax", ADContractRESX.PaymentValueCurrentYearWithTax, isVisible: false, typeCode: TypeCode.Decimal);
            lstColumn.Add(ADContractRESX.GridSettingBand_Contract, "ContractTaxRate", ADContractRESX.TaxRate, isVisible: true);
            lstColumn.Add(ADContractRESX.GridSettingBand_Contract, "ContractTypeName", ADContractRESX.ContractType, isVisible: true);
            lstColumn.Add(ADContractRESX.GridSettingBand_Contract, "ContractRiskClassName", ADContractRESX.RiskClass, isVisible: true);
            lstColumn.Add(ADContractRESX.GridSettingBand_Contract, "ContractStatusName", ADContractRESX.ContractStatus, isVisible: true);
            lstColumn.Add(ADContractRESX.GridSettingBand_Contract, "LastUpdate", ADContractRESX.LastUpdate, isVisible: false);

            // User-defined fields are appended after the fixed columns only when the third
            // argument is a list of UserDefInfosSettingIOModel. Null or any other type adds none.
            if (lstUserDefInfosSettingIOModel is not null && lstUserDefInfosSettingIOModel is List<API.BLL.IOModels.GenerateFromClassic.UserDefInfosSettingIOModel> lstProperty)
                lstColumn.AddUserDefInfoFields(lstProperty, true);

            // Returns the accumulated settings, with the fixed columns first and any user-defined
            // fields after them.
            return lstColumn.LstGridColumnSetting;
        }

        /// <summary>
        /// The detail form is keyed by the ContractID field and opens as DetailContract, with
        /// separate captions for new and edit. Its command column is turned off, and AbstractRight
        /// is named as the property the form reads for rights.
        /// </summary>
        private FormDetailSetting? CreateFormTemplateSetting() => new()
        {
            PKName = "ContractID",
            FormDetailType = typeof(Components.ContractManagement.Detail.DetailContract),
            FormDetailCaptionNew = ADContractRESX.NewContract,
            FormDetailCaptionEdit = ADContractRESX.EditContract,
            PropNameOfAbstractRight = "AbstractRight",
            ShowCommandColumn = false
        };
        #endregion

        #region Events
        /// <summary>
        /// Does nothing if the grid reference has not been captured yet, for example before the
        /// first render that includes the grid.
        /// </summary>
        private async Task EditContract()
        {
            if (DRARIRAReportGrid is not null)
                await DRARIRAReportGrid.DoEditClick();
        }
        #endregion

        #region Rendering
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The guard keeps the grid from being created without its settings, which it receives
            // only as this one parameter.
            if (gridSetting is not null)
            {
                // The sequence numbers 0, 1 and 2 are constant literals, so Blazor's diffing
                // matches the same frames on each render.
                builder.OpenComponent<DRARIRADxReportGridExpando>(0);
                builder.AddComponentParameter(1, "GridSet", gridSetting);
                // The cast matches the component type opened above, and the callback sets the
                // field that EditContract relies on.
                builder.AddComponentReferenceCapture(2, value => DRARIRAReportGrid = (DRARIRADxReportGridExpando)value);
                builder.CloseComponent();
            }
        }
        #endregion
    }
}
