/*
 * Renders the contract list page: a title, a collapsible filter panel with a "hide SIM" checkbox
 * and a search button, a report grid that loads contracts from an API endpoint, and a
 * change-history popup. OnInitializedAsync builds one grid setting object holding the request URI,
 * the filter parameter dictionary, the column-building delegate, the detail-form setting and a
 * history toolbar button. The hideSim flag is shared by three places: the checkbox, the
 * "HideSIMCardData" filter entry, and CreateColumnSetting, which appends the SIM band only when
 * the flag is false. The grid and popup references are captured during rendering, so the click
 * handlers check them for null before using them.
 */
using System.Dynamic;
using System.Linq.Expressions;

using DevExpress.Blazor;

using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.Contract.Logging;
using DRARIRA.AssetDesk.Contract.Resources;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.AssetDesk.Controls.ReportsHistory;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

using MudBlazor;

namespace DRARIRA.AssetDesk.Contract.Components.ContractManagement.List
{
    /// <summary>
    /// ListContract class
    /// User list for control contracts  
    /// </summary>    
    public class ListContract : ComponentBase
    {
        #region declarations

        /// <summary>
        /// Services resolved by the Blazor dependency-injection container before the initialization
        /// methods run.
        /// </summary>
        [Inject] ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject] LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject] SaleTaxHelper SaleTaxClassic { get; set; }
        [Inject] NavigationManager Navigation { get; set; }
        [Inject] IJSRuntime JsRuntime { get; set; }
        [Inject] HttpClient httpClient { get; set; }
        [Inject] ApiHttpClientFactory apiHttpClient { get; set; }
        /// <summary>
        /// Starts as true, so the first load asks the API to hide SIM-card data and the grid gets
        /// no SIM columns. The checkbox writes it, the filter dictionary copies it, and
        /// CreateColumnSetting reads it.
        /// </summary>
        bool hideSim { get; set; } = true;

        /// <summary>
        /// DRARIRAReportGrid
        /// DxGrid Component based on Users (grid)
        /// </summary>
        private DRARIRADxReportGridExpando DRARIRAReportGrid { get; set; }

        /// <summary>
        /// GridSetting
        /// Setting classes for DevExpress TreeList (grid/-TreeList)
        /// </summary>
        GridSetting gridSetting;

        /// <summary>
        /// Popup component
        /// </summary>
        Report_History_PopUp report_History_PopUp;

        /// <summary>
        /// Styles of the page
        /// </summary>
        private const string ListContractStyle = @"<style>
    .mud-expand-panel .mud-expand-panel-header .mud-expand-panel-text {
        font-size: small !important;
        text-decoration-line: underline !important;
        font-weight: 300 !important;
        letter-spacing: 0.020em !important;
        text-decoration-thickness: 1px !important;
    }

    .mud-expand-panel .mud-expand-panel-header {
        font-size: 1.4rem !important;
    }

    .ant-checkbox-checked .ant-checkbox-inner {
        background-color: green !important;
        border-color: darkgreen !important;
    }

    .ant-checkbox-input:focus + .ant-checkbox-inner {
        border-color: darkgreen !important;
        color: green !important;
    }

    .ant-checkbox-indeterminate .ant-checkbox-inner::after {
        background-color: green !important;
    }

    .ant-checkbox-inner:hover {
        border-color: darkgreen !important;
    }

    .ant-checkbox-input:checked + .ant-checkbox-inner {
        background-color: green !important;
        border-color: green !important;
    }

    .ant-checkbox-checked .ant-checkbox-inner {
        background-color: green !important;
        border-color: green !important;
    }

    .ant-checkbox-checked::after {
        border: green !important;
    }

    .ant-checkbox-wrapper:hover .ant-checkbox-inner, .ant-checkbox:hover .ant-checkbox-inner, .ant-checkbox-input:focus + .ant-checkbox-inner {
        border-color: green !important;
    }

    .dxbl-grid-detail-cell {
        background: #e5e4e2 !important;
    }

        .dxbl-grid-detail-cell .dxbl-grid-empty-cell {
            background: #e5e4e2 !important;
        }

    .dxbl-grid.dxbl-lg {
        width: calc(100vw - 35.5rem) !important;
        max-height: calc(100vh - 33rem) !important;
        max-width: calc(100vw - 0rem) !important;
        min-height: -webkit-fill-available !important;
        min-height: -moz-available !important;
        min-height: fill-available !important;
    }

</style>";

        #endregion declarations

        #region OnInitAsync
        /// <summary>
        /// Builds the grid setting once per component instance. Until this completes,
        /// BuildRenderTree sees a null gridSetting and emits only the style block.
        /// </summary>
        protected async override Task OnInitializedAsync()
        {
            try
            {
                // All setting construction runs inside this one delegate. Nothing follows the
                // await, so no later step here touches component state after resuming.
                await Task.Run(() =>
                {
                    // CreateColumnSetting is handed over as a delegate, not called here, so
                    // hideSim is read each time the grid builds its columns.
                    // CreateFormTemplateSetting, by contrast, is called now and its result is
                    // stored. The filter entry stores the flag as a TypeCode/value pair, here
                    // (Boolean, true) on first load.
                    gridSetting = new()
                    {
                        // setting to diplay data in grid DXGrid
                        Name = "ListContract", // Name for control
                        Caption = ADContractRESX.ContractsList_Title, // Caption (Head sentence()
                        GridUISettingID = (int)AssetDeskGridUISettingEnum.ListContract, // GridUISettingID for Base
                        RequestUri = "Contract/GetFullInfoListByFilter", // Request-API-Uri to load data
                        RequestParametersForFilter = new()
                        {
                            {"HideSIMCardData", new KeyValuePair<TypeCode, object>(TypeCode.Boolean, hideSim)}
                        }, // Parameter for loading data with specific settings (e.g. filter)
                        OnCreateColumnSetting = CreateColumnSetting, // Delegate-Function to Create Grid-ColumnStetting
                        FormDetailSet = CreateFormTemplateSetting(), // Setting for Pop-Up-Detail
                        OpenTreeBtn = false, // Activate TreeList-Functionality
                        NewButtonRight = { (int)TypeOfRight.ContractCreationCustomerContractInputField },
                        DeleteButtonRight = (int)TypeOfRight.ContractCreationCustomerContractDelete,
                        SetHeaderInControl = false,
                        PopupEditFormCssClass = "min-w-14xl w-14xl max-w-14xl h-contractModalHeight max-h-contractModalHeight min-h-contractModalHeight"
                    };

                    // Toolbar - History
                    ((GridTreeListSetting)gridSetting).ToolbarSet = new ToolbarSetting();
                    ((GridTreeListSetting)gridSetting).ToolbarSet.Items = new List<ToolbarItemSetting>()
                    {
                        new ToolbarItemSetting()
                        {
                            // The only toolbar item is the history button, placed in a new group.
                            // Its handler acts on the grid's current selection through
                            // OpenHistory.
                            Text= ADContractRESX.History,                            
                            AutoEnableBySelectionChanged = true,
                            BeginGroup=true,
                            Click = EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, async e =>
                            {
                                // Created with this component as receiver, so Blazor re-renders
                                // the component after the awaited handler finishes.
                                await OpenHistory();
                            })
                        }
                    };


                }).ConfigureAwait(false); ;
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the page still renders. If
                // gridSetting was never assigned, only the style block appears.
                LogToFileAssetDeskContract.LOGFILE._LogToFile(ex);
            }
        }
        #endregion OnInitAsync

        #region Click-Events

        #region CheckChanged
        /// <summary>
        /// OnCheckChanged_HideSimCard
        /// Hides Sim-Card-Information by Request-Parameter
        /// </summary>
        /// <param name="value">new value</param>
        private void OnCheckChanged_HideSimCard(bool value)
        {
            // The flag is set even when the setting object does not exist yet, so a later build of
            // the filter dictionary starts from this value.
            hideSim = value;

            // The grid holds this same dictionary through gridSetting, so overwriting the entry in
            // place changes what its next API request sends. This handler does not call the grid's
            // loader.
            if (gridSetting != null && gridSetting.RequestParametersForFilter != null)
            {
                // Modify-Parameter-Object
                gridSetting.RequestParametersForFilter["HideSIMCardData"] = new KeyValuePair<TypeCode, object>(TypeCode.Boolean, hideSim);

                // Re-renders so the checkbox receives the new Value and the grid receives the
                // setting object again.
                StateHasChanged();
            }
        
        }
        #endregion CheckChanged

        /// <summary>
        /// OnClick_SearchButton
        /// Click from Search Button to filter grid
        /// </summary>
        /// <returns>Returns Task (async)</returns>
        private async Task OnClick_SearchButton()
        {
            // The grid reference is only set once the grid has rendered, which needs a non-null
            // gridSetting. Before that, a click does nothing.
            if (DRARIRAReportGrid != null)
            {
                // This is the step that applies a changed checkbox. For example, after unticking
                // it, hideSim is false, the request carries (Boolean, false), and the column
                // delegate adds the five SIM columns.
                await DRARIRAReportGrid.LoadDataFromAPI(false, true); // the columns anew: the SIM band follows hideSim
            }

        }

        /// <summary>
        /// OpenHistory
        /// </summary>
        /// <returns>Returns Task (async)</returns>
        private async Task OpenHistory()
        {
            // Without a grid reference there is no selection to read, so the popup is not opened.
            if (DRARIRAReportGrid != null)
            {
                // Both stay null when nothing is selected or the keys are absent. The popup is
                // still opened with nulls in that case.
                string inventoryNo = null;
                long? primvalue = null;

                // Get First of Selected Data
                if (DRARIRAReportGrid.SelectedDataItems?.FirstOrDefault() is ExpandoObject expandoData)
                {
                    // ExpandoObject implements IDictionary<string, object>, so for an
                    // ExpandoObject row this conversion yields a dictionary. Field names become
                    // its keys.
                    IDictionary<string, object> exdata = expandoData as IDictionary<string, object>;
                    if (exdata != null)
                    {
                        // Only the first selected row is used; any further selected rows are
                        // ignored. The value is cast directly to string.
                        inventoryNo = exdata.ContainsKey("InventoryNo") ? (string)exdata["InventoryNo"] : null; // Get Inventory no
                        // ContractID is the same key the detail form uses as its primary-key name.
                        // The boxed value is unboxed straight to long?.
                        primvalue = exdata.ContainsKey("ContractID") ? (long?)exdata["ContractID"] : null; // Get ContractID
                    }
                }

                // trigger new data
                if (report_History_PopUp != null)
                {
                    // History is requested only for the Contract change type. The contract ID and
                    // inventory number go to the popup, which is referenced only after it has
                    // rendered.
                    await report_History_PopUp.ShowPopup(primvalue, new List<TypeOfUserChangeHistory>() { TypeOfUserChangeHistory.Contract }, inventoryNo);
                }
            }
        }
        #endregion Click-Events

        #region Methods

        /// <summary>
        /// CreateColumnSetting
        /// Delegate to create GridColumn-Setting with GridColumnSettingList
        /// </summary>
        /// <returns>Returns List of GridColumnSetting</returns>
        private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object>> lstgridData, Dictionary<string, TypeCode> dicColumnTypeCode = null, object lstUserDefInfosSettingIOModel = null)
        {
            // The grid calls this with its loaded rows, an optional column-to-type map, and an
            // untyped object. That object is used only when it is a list of user-defined field
            // settings.
            GridColumnSettingList gridColumnSettingList = new GridColumnSettingList(lstgridData, dicColumnTypeCode);

            // ColumnSetting "Contract"
            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "InventoryNo", ADContractRESX.InventoryNo, true) ;
            // The contract band always receives the same fifty-two fixed columns regardless of the
            // filter, each Add pairing a data key with a localized caption. The optional fourth
            // argument is passed as true for only some of them.
            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "ContractNo", ADContractRESX.ContractNo, true) ;

            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "BookingNo", ADContractRESX.BookingNo);
            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "ContractGroupName", ADContractRESX.ContractGroup, true);
            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "Description", ADContractRESX.Caption, true);
            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "Partner", ADContractRESX.Partner);

            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "PartnerContactName", ADContractRESX.PartnerContactName);
            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "PartnerContactPhone", ADContractRESX.PartnerContactPhone);
            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "SignedAt", ADContractRESX.SignedAt);
            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "ValidFrom", ADContractRESX.ValidFrom, true);
            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "ValidTo", ADContractRESX.ValidTo, true);

            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "EndCancelPeriodDate", ADContractRESX.EndCancelPeriod);
            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "EndReminding", ADContractRESX.EndReminding);
            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "EndRemindDate", ADContractRESX.EndRemindDate);

            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "CostCenterName", ADContractRESX.CostCenter);
            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "CostCenterDescription", ADContractRESX.CostCenterDescription); 

            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "CompanyCodeCode", ADContractRESX.CompanyCode, true);
            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "CompanyCodeName", ADContractRESX.CompanyCodeName);
            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "CompanyCodeDescription", ADContractRESX.CompanyCodeDescription);
            
            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "ContractTypeName", ADContractRESX.ContractType, true);
            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "ContractRiskClassName", ADContractRESX.RiskClass, true);
            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "ContractStatusName", ADContractRESX.ContractStatus, true);
            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "ResponsibleEmployee", ADContractRESX.ResponsibleEmployee, true);

            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "WarrantyTo", ADContractRESX.WarrantyTo, true);
            // The four amount columns pass TypeCode.Decimal explicitly, while the other columns
            // pass no type code in this call.
            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "ContractValue", ADContractRESX.ContractValue, true, typeCode: TypeCode.Decimal);
            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "ContractValueWithTax", ADContractRESX.ContractValueWithTax, true, typeCode: TypeCode.Decimal);
            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "PaymentValueCurrentYear", ADContractRESX.PaymentValueCurrentYear, true, typeCode: TypeCode.Decimal);
            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "PaymentValueCurrentYearWithTax", ADContractRESX.PaymentValueCurrentYearWithTax, true, typeCode: TypeCode.Decimal);

            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "WarrReminding", ADContractRESX.WarrReminding);
            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "WarrRemindDate", ADContractRESX.WarrRemindDate);
            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "CourtJury", ADContractRESX.CourtJury);
            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "Remark", ADContractRESX.Remark);
            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "Contract_ContractDuration", ADContractRESX.Contract_ContractDuration);

            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "AutoExtPeriod", ADContractRESX.AutoExtPeriod);
            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "Contract_ExtContract", ADContractRESX.Contract_ExtContract);
            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "Contract_EndRemind", ADContractRESX.Contract_EndRemind);
            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "Contract_Warranty", ADContractRESX.Contract_Warranty);
            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "Contract_WarrRemind", ADContractRESX.Contract_WarrRemind);

            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "SLAResponseTimes", ADContractRESX.SLAResponseTimes);
            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "FilePlace", ADContractRESX.FilePlace);
            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "UseLimitation", ADContractRESX.UseLimitation);
            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "LicenseQuantity", ADContractRESX.LicenseQuantity);
            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "LicenseModel", ADContractRESX.LicenseModel);

            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "Licensetype", ADContractRESX.Licensetype);
            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "LastUpdate", ADContractRESX.LastUpdate);
            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "MobileContractType", ADContractRESX.MobileContractType);
            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "MobileTariff", ADContractRESX.MobileTariff);
            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "MobileProvider", ADContractRESX.MobileProvider);

            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "Contract_CurrentExtDuration", ADContractRESX.Contract_CurrentExtDuration);
            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "CountContractMemo", ADContractRESX.CountContractMemo, true);
            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "PersonalizedReminding", ADContractRESX.PersonalizedReminding);
            gridColumnSettingList.Add(ADContractRESX.GridSettingBand_Contract, "TaxRate", ADContractRESX.TaxRate);

            // User defined fields 
            if (lstUserDefInfosSettingIOModel != null && lstUserDefInfosSettingIOModel is List<UserDefInfosSettingIOModel>)
            {
                // User-defined fields are added after the fixed contract band and before the SIM
                // band, with the same true flag passed to this method.
                gridColumnSettingList.AddUserDefInfoFields((List<UserDefInfosSettingIOModel>)lstUserDefInfosSettingIOModel, true);
            }

            // Only display SIM-Card columns if visible
            if (!hideSim)
            {
                // ColumnSetting "SIM-Card"
                gridColumnSettingList.Add(ADContractRESX.GridSettingBand_SIM, "ContractMobile_MobileNo", ADContractRESX.ContractMobile_MobileNo, true);
                // When hideSim is false, five SIM columns go into a separate band: mobile number,
                // card number, contract type, tariff and owner. With hideSim true the returned
                // list holds only the contract band and user-defined fields.
                gridColumnSettingList.Add(ADContractRESX.GridSettingBand_SIM, "ContractMobile_CardNo", ADContractRESX.ContractMobile_CardNo, true);

                gridColumnSettingList.Add(ADContractRESX.GridSettingBand_SIM, "ContractMobile_ContractType", ADContractRESX.ContractMobile_ContractType, true);
                gridColumnSettingList.Add(ADContractRESX.GridSettingBand_SIM, "ContractMobile_Tariff", ADContractRESX.ContractMobile_Tariff, true);
                gridColumnSettingList.Add(ADContractRESX.GridSettingBand_SIM, "ContractMobile_Employee_FullName", ADContractRESX.ContractMobile_OwnerEmployee, true);
            }
          
            // return list
            return gridColumnSettingList.LstGridColumnSetting;
        }

        #endregion Methods

        #region CreateFormTemplateSetting
        /// <summary>
        /// CreateFormTemplateSetting
        /// Create Setting for Form-Detail-Pop-Up
        /// </summary>
        /// <returns>Returns FormDetailSetting</returns>
        private FormDetailSetting CreateFormTemplateSetting()
        {
            // Drives the detail popup and deletion. Deletes go to the "Contract" URI keyed by
            // ContractID, the DetailContract form is shown, and the captions differ for new and
            // edited records.
            FormDetailSetting formDetailSetting = new()
            {
                RequestDeleteUri = "Contract",
                PKName = "ContractID", // Name for primary key (for Delete by WebApi)
                FormDetailType = typeof(Detail.DetailContract), // Form to display
                FormDetailCaptionNew = ADContractRESX.NewContract, // Caption for creation
                FormDetailCaptionEdit = ADContractRESX.EditContract, // Caption for editing
                PropNameOfAbstractRight = "AbstractRight"
            };

            return formDetailSetting;
        }
        #endregion CreateFormTemplateSetting

        #region Rendering
        /// <summary>
        /// BuildRenderTree
        /// Title, filter panel with search button, grid and history popup
        /// </summary>
        /// <param name="builder">render tree builder</param>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Everything except the style block depends on gridSetting, so nothing else is drawn
            // until initialization has built it.
            if (gridSetting != null)
            {
                // Title
                builder.OpenElement(0, "div");
                // Sequence numbers are literal constants in source order, which is what Blazor's
                // diffing uses to match nodes between renders.
                builder.AddAttribute(1, "class", "text-3xl font-bold p-4");
                builder.AddContent(2, ADContractRESX.ContractsList_Title);
                builder.CloseElement();

                // This scrollable wrapper holds both the filter panels and the grid, and is closed
                // only after the grid. The history popup sits outside it.
                builder.OpenElement(3, "div");
                builder.AddAttribute(4, "class", "h-reportHeight");
                builder.AddAttribute(5, "style", "overflow:auto; max-height: calc(100vh - 19rem) !important;");

                // Filter panel
                builder.OpenComponent<MudExpansionPanels>(6);
                builder.AddComponentParameter(7, "Class", "gap-4");
                builder.AddComponentParameter(8, "Elevation", 2);
                // The panel content is built by nested RenderFragment delegates. Each delegate
                // uses its own builder, but the sequence numbers keep counting upward within the
                // same ranges.
                builder.AddComponentParameter(9, "ChildContent", (RenderFragment)(panelsBuilder =>
                {
                    panelsBuilder.OpenComponent<MudExpansionPanel>(10);
                    panelsBuilder.AddComponentParameter(11, "Class", "text-lg rounded-lg border");
                    panelsBuilder.AddComponentParameter(12, "Style", "background-color:white;");
                    panelsBuilder.AddComponentParameter(13, "Text", ADContractRESX.Filter);
                    panelsBuilder.AddComponentParameter(14, "ChildContent", (RenderFragment)(panelBuilder =>
                    {
                        // Nesting is outer box, two-column grid, column flex, text wrapper, then
                        // the checkbox. The search button sits in the second cell of the
                        // two-column grid.
                        panelBuilder.OpenElement(15, "div");
                        panelBuilder.AddAttribute(16, "class", "rootDetail rounded-lg border bg-greyLight1");
                        panelBuilder.OpenElement(17, "div");
                        panelBuilder.AddAttribute(18, "class", "grid grid-cols-2 height-fit p-4");
                        panelBuilder.OpenElement(19, "div");
                        panelBuilder.AddAttribute(20, "class", "flex flex-col");
                        panelBuilder.OpenElement(21, "div");
                        panelBuilder.AddAttribute(22, "class", "text-lg");

                        // Checkbox hide SIM-Card
                        panelBuilder.OpenComponent<DRARIRACheckBox<bool>>(23);
                        // The checkbox is fed hideSim as its current value on every render, so it
                        // shows whatever the flag holds after the last change.
                        panelBuilder.AddComponentParameter(24, "CssClass", "text-xl gap-x-2");
                        panelBuilder.AddComponentParameter(25, "Value", hideSim);
                        panelBuilder.AddComponentParameter(26, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => OnCheckChanged_HideSimCard(value)));
                        // Value, ValueChanged and ValueExpression together form the usual two-way
                        // binding triple. ValueChanged routes every change through
                        // OnCheckChanged_HideSimCard, so the flag and the filter dictionary are
                        // updated together.
                        panelBuilder.AddComponentParameter(27, "ValueExpression", (Expression<Func<bool>>)(() => hideSim));
                        panelBuilder.AddComponentParameter(28, "ChildContent", (RenderFragment)(textBuilder => textBuilder.AddContent(29, ADContractRESX.HideSim)));
                        panelBuilder.CloseComponent();

                        // Closes the text wrapper and the flex column, leaving the two-column grid
                        // open for the button.
                        panelBuilder.CloseElement();
                        panelBuilder.CloseElement();

                        // Search button
                        panelBuilder.OpenComponent<DRARIRAButton>(31);
                        // The click is bound to this component, so after the grid reload finishes
                        // the component re-renders.
                        panelBuilder.AddComponentParameter(32, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, OnClick_SearchButton));
                        panelBuilder.AddComponentParameter(33, "CssClass", "fcsbtn-green");
                        panelBuilder.AddComponentParameter(34, "style", "justify-self:end; margin-right: 10px;");
                        panelBuilder.AddComponentParameter(35, "ChildContent", (RenderFragment)(textBuilder => textBuilder.AddContent(36, ADContractRESX.SearchButton)));
                        panelBuilder.CloseComponent();

                        // Closes the two-column grid and the outer box, then appends a line break
                        // inside the panel.
                        panelBuilder.CloseElement();
                        panelBuilder.CloseElement();
                        panelBuilder.AddMarkupContent(37, "<br>");
                    }));
                    panelsBuilder.CloseComponent();
                }));
                builder.CloseComponent();
                // A line break separates the filter panels from the grid.
                builder.AddMarkupContent(38, "<br>");

                // Grid
                builder.OpenComponent<DRARIRADxReportGridExpando>(39);
                // The grid receives the same setting object built in initialization, including the
                // filter dictionary that the checkbox handler edits in place.
                builder.AddComponentParameter(40, "GridSet", gridSetting);
                // The reference is assigned after the grid component is created. The search and
                // history handlers read it through this property.
                builder.AddComponentReferenceCapture(41, value => DRARIRAReportGrid = (DRARIRADxReportGridExpando)value);
                builder.CloseComponent();
                // Closes the scrollable wrapper opened before the filter panels.
                builder.CloseElement();

                // History popup
                builder.OpenComponent<Report_History_PopUp>(42);
                // The popup is rendered with no parameters. OpenHistory drives it only through
                // this captured reference.
                builder.AddComponentReferenceCapture(43, value => report_History_PopUp = (Report_History_PopUp)value);
                builder.CloseComponent();
            }

            // The style block is emitted on every render, including before the grid setting
            // exists, so the page styles are present from the first render.
            builder.AddMarkupContent(44, ListContractStyle);
        }
        #endregion Rendering
    }
}
