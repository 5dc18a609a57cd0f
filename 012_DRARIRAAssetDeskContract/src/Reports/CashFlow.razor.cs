/*
 * Shows a contract cash-flow report in a report grid and lets the user filter it by company code
 * and date range. OnInitializedAsync builds one GridSetting that holds the API request filters and
 * the delegates the grid calls back: column setup, group and total summaries, and per-row
 * post-processing. Two combo selections, cost/revenue sign and with/without VAT, are shared state.
 * CreateColumnSetting reads them to label columns, and SetValueByFilterDisplay reads them to
 * change the numbers in each row. The search button rewrites the filter values and reloads the
 * grid, and a toolbar button opens the selected contract through the grid.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL;
using DRARIRA.AssetDesk.API.BLL.Public;
using DRARIRA.AssetDesk.Contract.Components.ContractManagement.Detail;
using DRARIRA.AssetDesk.Contract.Resources;
using DRARIRA.AssetDesk.Contract.Resources.Module.DispositionModule;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.MasterData;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.CommonFunct.Classes;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.DRARIRADxBase;
using DRARIRA.License;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using MudBlazor;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Dynamic;
using System.Linq;
using System.Net.Http;

namespace DRARIRA.AssetDesk.Contract.Reports
{
    public partial class Report_Contract_CashFlow : ComponentBase
    {
        #region "Interne Komponenten-Variablen"
        [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }

        /// <summary>
        /// Die GridSetting - braucht man beim DRARIRAReportGrid.
        /// </summary>
        private GridSetting gridSetting;

        [Inject] private LocalizationDataHelper DBLocalizationData { get; set; }

        #region "DRARIRA Control Stuff"
        /// <summary>
        /// Grid instance the search and edit actions call into; both check it for null, so they do
        /// nothing while it is unassigned.
        /// </summary>
        private DRARIRADxReportGridExpando DRARIRAReportGrid { get; set; }
        #endregion

        [Inject] private SaleTaxHelper SaleTaxClassic { get; set; }

        /// <summary>
        /// Einfügung des Navigation-Managers.
        /// </summary>
        [Inject] private NavigationManager Navigation { get; set; }

        /// <summary>
        /// JS Interop
        /// </summary>
        [Inject] private IJSRuntime JsRuntime { get; set; }

        /// <summary>
        /// License data supplied by a parent component; CreateColumnSetting reads it through
        /// null-conditionals, so a missing license object simply hides the budget columns.
        /// </summary>
        [CascadingParameter]
        public LicenseDataManagerAssetDesk LicenseData { get; set; }

        #endregion


        #region "interne Variablen"
        [Inject] private HttpClient httpClient { get; set; }

        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; }

        /// <summary>
        /// Start of the reporting period; set to January 1 of the current year at init and sent
        /// through BuildShortDate with the flag false.
        /// </summary>
        private DateTime? DateFrom { get; set; }
        /// <summary>
        /// End of the reporting period; set to December 31 of the current year at init and sent
        /// through BuildShortDate with the flag true.
        /// </summary>
        private DateTime? DateTo { get; set; }

        /// <summary>
        /// Selected company code; null sends a null CompanyCodeIDs filter, otherwise the single ID
        /// is turned into a filter string via FilterIDListHelper.
        /// </summary>
        private int? companycodeID { get; set; }

        /// <summary>
        /// Pairs a numeric combo value with its localized display text.
        /// </summary>
        public record TypeOfCombo(int value, string displayText);

        /// <summary>
        /// Entries for the cost/revenue combo, filled in OnInitializedAsync; position 0 means costs
        /// positive and position 1 means revenues positive.
        /// </summary>
        private List<TypeOfCombo> DisplayValueComboData = new List<TypeOfCombo>();
        /// <summary>
        /// Entries for the VAT combo; position 0 means values without VAT and position 1 means
        /// values with VAT.
        /// </summary>
        private List<TypeOfCombo> DisplayVATComboData = new List<TypeOfCombo>();

        /// <summary>
        /// Compared directly with 0 and 1 in both the column captions and the value conversion, so
        /// the add order in OnInitializedAsync must keep matching these meanings.
        /// </summary>
        private int DisplayValueComboSelectedIndex { get; set; }
        /// <summary>
        /// Index 1 adds VAT to the values and the WithVAT caption suffix; any other value is
        /// labelled WithoutVAT.
        /// </summary>
        private int DisplayVATComboSelectedIndex { get; set; }

        /// <summary>
        /// Erzeugt die Liste an GridColumnSetting
        /// </summary>
        private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object>> lstgridData, Dictionary<string, TypeCode> dicColumnTypeCode = null, object lstUserDefInfosSettingIOModel = null)
        {
            // Columns are appended in order, each with its band, data key, caption, a boolean flag
            // and a width; the flag is true for the main contract and payment fields and false for
            // rates, extra descriptions and all budget fields.
            GridColumnSettingList GridColumns = new GridColumnSettingList(lstgridData, dicColumnTypeCode);

            GridColumns.Add(ADContractRESX.GridSettingBand_ObjectBookPayment, "ObjectBook_DateService", ADObjectBookRESX.DateService, true, width: "150px");
            // Only the captions switch between Costs and Revenues; the data keys stay
            // ObjectBook_Costs and ObjectBook_CostsReserved, and the sign change itself is done
            // per row in SetValueByFilterDisplay.
            if (DisplayValueComboSelectedIndex == 0)
            {
                // The caption gets a WithVAT or WithoutVAT suffix chosen from the VAT combo, so
                // the header matches the conversion applied to the values.
                GridColumns.Add(ADContractRESX.GridSettingBand_ObjectBookPayment, "ObjectBook_Costs", ADObjectBookRESX.Costs + " " + (DisplayVATComboSelectedIndex == 1 ? ADObjectBookRESX.WithVAT : ADObjectBookRESX.WithoutVAT), true, width: "150px");
                GridColumns.Add(ADContractRESX.GridSettingBand_ObjectBookPayment, "ObjectBook_CostsReserved", ADObjectBookRESX.CostsReserved + " " + (DisplayVATComboSelectedIndex == 1 ? ADObjectBookRESX.WithVAT : ADObjectBookRESX.WithoutVAT), true, width: "150px");
            }
            else
            {
                GridColumns.Add(ADContractRESX.GridSettingBand_ObjectBookPayment, "ObjectBook_Costs", ADObjectBookRESX.Revenues + " " + (DisplayVATComboSelectedIndex == 1 ? ADObjectBookRESX.WithVAT : ADObjectBookRESX.WithoutVAT), true, width: "150px");
                GridColumns.Add(ADContractRESX.GridSettingBand_ObjectBookPayment, "ObjectBook_CostsReserved", ADObjectBookRESX.RevenuesReserved + " " + (DisplayVATComboSelectedIndex == 1 ? ADObjectBookRESX.WithVAT : ADObjectBookRESX.WithoutVAT), true, width: "150px");
            }
            GridColumns.Add(ADContractRESX.GridSettingBand_ObjectBookPayment, "ObjectBook_TaxRate", ADObjectBookRESX.TaxRate, false, width: "150px");
            GridColumns.Add(ADContractRESX.GridSettingBand_ObjectBookPayment, "ObjectBook_VATExemptionRate", ADObjectBookRESX.VATExemptionRate, false, width: "150px");
            GridColumns.Add(ADContractRESX.GridSettingBand_ObjectBookPayment, "ObjectBook_Description", ADObjectBookRESX.Description, true, width: "150px");
            GridColumns.Add(ADContractRESX.GridSettingBand_ObjectBookPayment, "ObjectBook_StartService", ADObjectBookRESX.StartService, true, width: "150px");
            GridColumns.Add(ADContractRESX.GridSettingBand_ObjectBookPayment, "ObjectBook_EndService", ADObjectBookRESX.EndService, true, width: "150px");
            GridColumns.Add(ADContractRESX.GridSettingBand_ObjectBookPayment, "ObjectBook_ContractPaymentPlanPaymentMethodName", ADContractRESX.PaymentPlanPaymentMethod, false, width: "150px");
            GridColumns.Add(ADContractRESX.GridSettingBand_Contract, "InventoryNo", ADContractRESX.InventoryNo, true, width: "150px");
            GridColumns.Add(ADContractRESX.GridSettingBand_Contract, "ContractNo", ADContractRESX.ContractNo, true, width: "150px");
            GridColumns.Add(ADContractRESX.GridSettingBand_Contract, "ContractGroupName", ADContractRESX.ContractGroup, true, width: "150px");
            GridColumns.Add(ADContractRESX.GridSettingBand_Contract, "Description", ADContractRESX.Caption, true, width: "150px");
            GridColumns.Add(ADContractRESX.GridSettingBand_Contract, "ContractTypeName", ADContractRESX.ContractType, true, width: "150px");
            GridColumns.Add(ADContractRESX.GridSettingBand_Contract, "Partner", ADContractRESX.Partner, true, width: "150px");
            GridColumns.Add(ADContractRESX.GridSettingBand_Contract, "CostCenterName", ADContractRESX.CostCenter, true, width: "150px");
            GridColumns.Add(ADContractRESX.GridSettingBand_Contract, "CostCenterDescription", ADContractRESX.CostCenterDescription, false, width: "150px");
            GridColumns.Add(ADContractRESX.GridSettingBand_Contract, "CompanyCodeCode", ADContractRESX.CompanyCode, true, width: "150px");
            GridColumns.Add(ADContractRESX.GridSettingBand_Contract, "CompanyCodeName", ADContractRESX.CompanyCodeName, false, width: "150px");
            GridColumns.Add(ADContractRESX.GridSettingBand_Contract, "CompanyCodeDescription", ADContractRESX.CompanyCodeDescription, false, width: "150px");
            GridColumns.Add(ADContractRESX.GridSettingBand_Contract, "Contract_ContractDuration", ADContractRESX.Contract_ContractDuration, false, width: "150px");
            GridColumns.Add(ADContractRESX.GridSettingBand_Contract, "Contract_CurrentExtDuration", ADContractRESX.Contract_CurrentExtDuration, false, width: "150px");
            GridColumns.Add(ADContractRESX.GridSettingBand_Contract, "ResponsibleEmployee", ADContractRESX.ResponsibleEmployee, false, width: "150px");
            GridColumns.Add(ADContractRESX.GridSettingBand_Contract, "ContractRiskClassName", ADContractRESX.RiskClass, false, width: "150px");
            GridColumns.Add(ADContractRESX.GridSettingBand_Contract, "ContractStatusName", ADContractRESX.ContractStatus, false, width: "150px");
            GridColumns.Add(ADContractRESX.GridSettingBand_Contract, "ValidFrom", ADContractRESX.ValidFrom, false, width: "150px");
            GridColumns.Add(ADContractRESX.GridSettingBand_Contract, "ValidTo", ADContractRESX.ValidTo, false, width: "150px");
            // Budget columns are added only when the Budget license module is active; a null
            // license or null module data counts as inactive.
            if (LicenseData?.GetModuleData(TypeOfLicenseModuleAssetDesk.Budget)?.IsActive ?? false)
            {
                GridColumns.Add(ADContractRESX.GridSettingBand_Budget, "Budget_InvestmentNumber", ADBudgetRESX.BudgetInvestmentNumber, false, width: "150px");
                GridColumns.Add(ADContractRESX.GridSettingBand_Budget, "Budget_Caption", ADBudgetRESX.BudgetCaption, false, width: "150px");
                GridColumns.Add(ADContractRESX.GridSettingBand_Budget, "Budget_Description", ADBudgetRESX.BudgetDescription, false, width: "150px");
                // Gets the same VAT caption suffix as the cost columns, because
                // Budget_BudgetValue_Value is converted by SetValueByFilterDisplay too.
                GridColumns.Add(ADContractRESX.GridSettingBand_Budget, "Budget_BudgetValue_Value", ADBudgetRESX.BudgetValue + " " + (DisplayVATComboSelectedIndex == 1 ? ADObjectBookRESX.WithVAT : ADObjectBookRESX.WithoutVAT), false, width: "150px");
            }

            
            return GridColumns.LstGridColumnSetting;
        }

        /// <summary>
        /// Erzeugt die Liste an GridSummarySetting
        /// </summary>
        private List<GridSummarySetting> CreateTotalSummarySetting(List<Dictionary<string, object>> lstgridData, Dictionary<string, TypeCode> dicColumnTypeCode = null)
        {
            // Used for both group and total summaries, since both grid delegates point to this
            // method.
            GridSummarySettingList GridSummarys = new GridSummarySettingList(lstgridData, dicColumnTypeCode);

            // Sums both cost columns as decimals after any per-row conversion; the budget value
            // column has no summary.
            GridSummarys.Add("ObjectBook_Costs", null, null, TypeCode.Decimal, GridSummaryItemType.Sum, true);
            GridSummarys.Add("ObjectBook_CostsReserved", null, null, TypeCode.Decimal, GridSummaryItemType.Sum, true);

            return GridSummarys.LstGridSummarySetting;
        }

        /// <summary>
        /// Runs on a thread-pool task and changes each row dictionary in place: it adds the payment
        /// method display name, then converts the two cost columns and the budget value according
        /// to the combos.
        /// </summary>
        private async System.Threading.Tasks.Task AddLocalizationInJsonList(List<Dictionary<string, object>> lstDataJson)
        {
            try
            {
                await System.Threading.Tasks.Task.Run(() =>
                {
                    if (lstDataJson != null)
                    {
                        string colNamePaymentMethod = "ObjectBook_ContractPaymentPlanPaymentMethodName";

                        lstDataJson.ForEach(x =>
                        {
                            // The raw payment method key must be present, and the display key must
                            // be absent, because Dictionary.Add throws if the key already exists.
                            if (x.ContainsKey("ObjectBook_ContractPaymentPlanPaymentMethod") && !x.ContainsKey(colNamePaymentMethod))
                                x.Add(colNamePaymentMethod, ColumnEntryDic.Current.CorrectDisplayText("PaymentMethodName", x["ObjectBook_ContractPaymentPlanPaymentMethod"]));
                            SetValueByFilterDisplay(x, "ObjectBook_Costs", "ObjectBook_TaxRate", "ObjectBook_VATExemptionRate");
                            SetValueByFilterDisplay(x, "ObjectBook_CostsReserved", "ObjectBook_TaxRate", "ObjectBook_VATExemptionRate");
                            // Budget values use their own tax rate column but take the VAT
                            // exemption rate from the ObjectBook column.
                            SetValueByFilterDisplay(x, "Budget_BudgetValue_Value", "Budget_BudgetValue_TaxRate", "ObjectBook_VATExemptionRate");

                        });
                    }
                });
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the grid keeps whatever rows were already
                // processed.
                DRARIRA.AssetDesk.Contract.Logging.LogToFileAssetDeskContract.LOGFILE._LogToFile(ex);
            }
        }

        /// <summary>
        /// Changes one numeric cell of a row to match the combos. With VAT index 1 the value goes
        /// through the tax and exemption calculation, and with value index 1 it is then multiplied
        /// by -1. Example: a stored 100 with VAT index 0 and value index 1 becomes -100.
        /// </summary>
        private void SetValueByFilterDisplay(Dictionary<string,object> x, string columnNameValue, string columnNameTaxRate, string columnNameVATExemptionRate)
        {
            // The -1 flips the sign so revenues show as positive when the revenue display is
            // chosen.
            int timeMultiplikator = -1;  // Standard - CALC CASH

            try
            {
                // With both combos at index 0 the value is left exactly as delivered by the API.
                if (DisplayVATComboSelectedIndex == 0 && DisplayValueComboSelectedIndex == 0) //Ist Standard, keine Berechnung!!!!!! => ohne MwSt. + Cost / CALC CASH
                    return;

                if (x.ContainsKey(columnNameValue))
                {
                    // A null cell stays null; a value Convert.ToDecimal cannot handle throws and
                    // ends in the catch below, leaving the cell unchanged.
                    decimal? Value = x[columnNameValue] == null ? null : Convert.ToDecimal(x[columnNameValue]);
                    if (Value.HasValue)
                    {
                        // Zero and null values are skipped, so they are never written back.
                        if (Value.GetValueOrDefault() != decimal.Zero)
                        {
                            //VAT
                            if (DisplayVATComboSelectedIndex == 1)
                            {
                                // Only the value key was checked, so a row without the tax rate or
                                // exemption key throws KeyNotFoundException here; the error is
                                // logged and the cell keeps its original value.
                                double? dblTaxRate = x[columnNameTaxRate] == null ? null : Convert.ToDouble(x[columnNameTaxRate]);
                                double? dblVATExemptionRate = x[columnNameVATExemptionRate] == null ? null : Convert.ToDouble(x[columnNameVATExemptionRate]);

                                // The VAT step comes first, so the sign flip below is applied to
                                // the VAT-adjusted amount.
                                Value = ValueWithTaxHelper.CalcValueWithTaxAndVATExemption(Value, dblTaxRate, dblVATExemptionRate, true); 
                            }

                            //Erlöse positiv
                            if (DisplayValueComboSelectedIndex == 1)
                                Value = Value * timeMultiplikator;

                            //Absetzen in die Daten, bevor Display-Text formatiert wird.
                            x[columnNameValue] = Value;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logging replaces rethrowing, so one bad cell does not stop the other columns or
                // rows.
                DRARIRA.AssetDesk.Contract.Logging.LogToFileAssetDeskContract.LOGFILE._LogToFile(ex);
            }
        }

        /// <summary>
        /// Nach der Erstellung des Ladeprozesses. Einfügung des Tabellen-Setups
        /// </summary>
        /// <returns></returns>
        protected override async System.Threading.Tasks.Task OnInitializedAsync()
        {
            try
            {
                // The defaults, combo lists and grid configuration are all built inside one
                // Task.Run; the grid setting below reads the dates, so they must be set first.
                await System.Threading.Tasks.Task.Run(() =>
                {
                    // companycodeID is still null at this point, so the first request is sent with
                    // a null CompanyCodeIDs filter and only the current-year dates.
                    DateFrom = STRFunctCommonFunct.BuildShortDate(new DateTime(DateTime.Now.Year, 1, 1), false);
                    DateTo = STRFunctCommonFunct.BuildShortDate(new DateTime(DateTime.Now.Year, 12, 31), true);
                    // The add order gives list positions 0 and 1, which match the numeric values
                    // and the meaning the selected-index properties are checked against.
                    DisplayValueComboData.Add(new TypeOfCombo(0, ADContractRESX.Filter_Cost_DisplayCostsPositiv));
                    DisplayValueComboData.Add(new TypeOfCombo(1, ADContractRESX.Filter_Cost_DisplayRevenuePositiv));
                    DisplayVATComboData.Add(new TypeOfCombo(0, ADContractRESX.Filter_Values_WithoutVAT));
                    DisplayVATComboData.Add(new TypeOfCombo(1, ADContractRESX.Filter_Values_WithVAT));

                    //Ein neuen GridSetting erzeugen
                    gridSetting = new GridSetting()
                    {
                        Name = "ReportContract_CashFlow",
                        Caption = ADContractRESX.ReportContractCashFlow,
                        GridUISettingID = 1104,
                        RequestUri = "ReportContract/Contract_CashFlow",
                        RequestParametersForFilter = new Dictionary<string, KeyValuePair<TypeCode, object>>()
                        {
                            { "CompanyCodeIDs", new KeyValuePair<TypeCode, object>(TypeCode.String, companycodeID == null ? null : FilterIDListHelper.GetFilterStringByList((new List<long>() { companycodeID.Value }))) },
                            { "DateFrom", new KeyValuePair<TypeCode, object>(TypeCode.DateTime, STRFunctCommonFunct.BuildShortDate(DateFrom, false)) },
                            { "DateTo", new KeyValuePair<TypeCode, object>(TypeCode.DateTime, STRFunctCommonFunct.BuildShortDate(DateTo, true)) },
                        },
                        OnCreateColumnSetting = CreateColumnSetting,
                        OnCreateGroupSummarySetting = CreateTotalSummarySetting,
                        OnCreateTotalSummarySetting = CreateTotalSummarySetting,
                        FormDetailSet = CreateFormTemplateSetting(),
                        OpenTreeBtn = false,
                        SetHeaderInControl = false,
                        OnAddLocalizationInJsonList = AddLocalizationInJsonList
                    };

                    // The toolbar has a single left-aligned button that opens the selected
                    // contract; AutoEnableBySelectionChanged ties its enabled state to the grid
                    // selection.
                    gridSetting.ToolbarSet = new ToolbarSetting();
                    gridSetting.ToolbarSet.Items = new List<ToolbarItemSetting>()
                    {
                        new ToolbarItemSetting()
                        {
                            // The callback is created with this component as receiver, so Blazor
                            // re-renders the component after the click is handled.
                            Text = ADContractRESX.CaptionOpenContract,
                            Alignment = ToolbarItemAlignment.Left,
                            AutoEnableBySelectionChanged = true,
                            BeginGroup = true,
                            Click = EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, async e => await EditContract()),
                        }
                    };
                });
            }
            catch (Exception e)
            {
                // If setup fails the error is only logged; gridSetting may then stay null, and
                // OnClick_SearchButton's null check makes searching do nothing.
                DRARIRA.AssetDesk.Contract.Logging.LogToFileAssetDeskContract.LOGFILE._LogToFile(e);
            }
        }

        /// <summary>
        /// Copies the current company code and dates into the existing filter entries, replacing
        /// the values under the same three keys, and then asks the grid to reload from the API.
        /// </summary>
        private async System.Threading.Tasks.Task OnClick_SearchButton()
        {

            if (this.gridSetting?.RequestParametersForFilter != null)
            {
                this.gridSetting.RequestParametersForFilter["CompanyCodeIDs"] = new KeyValuePair<TypeCode, object>(TypeCode.String, companycodeID == null ? null : FilterIDListHelper.GetFilterStringByList((new List<long>() { companycodeID.Value })));
                this.gridSetting.RequestParametersForFilter["DateFrom"] = new KeyValuePair<TypeCode, object>(TypeCode.DateTime, STRFunctCommonFunct.BuildShortDate(DateFrom, false));
                this.gridSetting.RequestParametersForFilter["DateTo"] = new KeyValuePair<TypeCode, object>(TypeCode.DateTime, STRFunctCommonFunct.BuildShortDate(DateTo, true));
                
                // Filters are updated even when the grid is not yet assigned; they are then used
                // by the next load.
                if (DRARIRAReportGrid != null)
                    await this.DRARIRAReportGrid.LoadDataFromAPI(false, true);

            }
        }

        /// <summary>
        /// Erzeugt die Detailansicht
        /// </summary>
        /// <returns></returns>
        private FormDetailSetting CreateFormTemplateSetting()
        {
            // Detail form for a row: rows are identified by ContractID, shown with the
            // DetailContract component, and displayed without a command column.
            FormDetailSetting oResult = new FormDetailSetting()
            {
                PKName = "ContractID",
                FormDetailType = typeof(DetailContract),
                FormDetailCaptionNew = ADContractRESX.NewContract,
                FormDetailCaptionEdit = ADContractRESX.EditContract,
                PropNameOfAbstractRight = "AbstractRight",
                ShowCommandColumn = false,
            };
            return oResult;
        }

        /// <summary>
        /// Opens the selected row through the grid's edit action; does nothing while the grid
        /// reference is null.
        /// </summary>
        private async System.Threading.Tasks.Task EditContract()
        {
            if (this.DRARIRAReportGrid != null)
                await DRARIRAReportGrid.DoEditClick();
        }

        #endregion
    }
}
