/*
 * Shows a report grid of contracts with their employee data, and lets the user open a selected
 * contract from it. OnInitializedAsync builds one GridSetting that holds the data request path, a
 * column callback, the detail-form description and a toolbar button. BuildRenderTree renders the
 * report grid only once that setting exists, and captures the grid instance for later use. The
 * grid calls CreateColumnSetting back to get its banded columns. The toolbar button goes through
 * EditContract to the captured grid's edit action. Setup errors are logged to file and not
 * rethrown.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace DRARIRA.AssetDesk.Contract.Reports
{
    /// <summary>
    /// Hand-written Blazor component: the markup is produced by BuildRenderTree instead of a .razor
    /// template, so all rendering logic lives in this class.
    /// </summary>
    public class Report_Contract_Employee : ComponentBase
    {
        /// <summary>
        /// Stays null until OnInitializedAsync has built it, and BuildRenderTree renders nothing
        /// while it is null.
        /// </summary>
        private DRARIRA.Controls.Classes.GridSetting gridSetting;
        public List<int> RightsList { get; set; }
        /// <summary>
        /// Read only by EditContract, which forwards the toolbar click to the grid.
        /// </summary>
        private DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid.DRARIRADxReportGridExpando DRARIRAReportGrid { get; set; }

        /// <summary>
        /// Services marked [Inject] are set by the Blazor runtime before OnInitializedAsync runs.
        /// </summary>
        [Inject]
        private DRARIRA.AssetDesk.Controls.ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject]
        private DRARIRA.AssetDesk.Controls.LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject]
        private DRARIRA.AssetDesk.Controls.SaleTaxHelper SaleTaxClassic { get; set; }
        [Inject]
        private NavigationManager Navigation { get; set; }
        [Inject]
        private Microsoft.JSInterop.IJSRuntime JsRuntime { get; set; }
        [Inject]
        private System.Net.Http.HttpClient httpClient { get; set; }
        [Inject]
        private DRARIRA.AssetDesk.Controls.Controllers.ApiHttpClientFactory apiHttpClient { get; set; }

        /// <summary>
        /// Blazor renders the component when the first await here yields, and again when this
        /// method completes. So BuildRenderTree can run while the Task.Run body is still building
        /// gridSetting, which is why it checks for null.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            try
            {
                await Task.Run(() =>
                {
                    // OnCreateColumnSetting receives a delegate that the grid invokes later with
                    // the loaded rows. FormDetailSet, by contrast, is built right now by calling
                    // CreateFormTemplateSetting.
                    gridSetting = new DRARIRA.Controls.Classes.GridSetting()
                    {
                        Name = "ReportContract_Employee",
                        Caption = DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.ReportContractEmployee,
                        GridUISettingID = 1102, 
                        RequestUri = "ReportContract/Contract_Employee",
                        OnCreateColumnSetting = CreateColumnSetting,
                        FormDetailSet = CreateFormTemplateSetting(),
                        OpenTreeBtn = false
                    };

                    ((DRARIRA.Controls.Classes.GridTreeListSetting)gridSetting).ToolbarSet = new DRARIRA.Controls.Classes.ToolbarSetting();
                    // Add a button to the Toolbar
                    ((DRARIRA.Controls.Classes.GridTreeListSetting)gridSetting).ToolbarSet.Items = new List<DRARIRA.Controls.Classes.ToolbarItemSetting>()
                    {
                        new DRARIRA.Controls.Classes.ToolbarItemSetting()
                        {
                            // This is the only toolbar item. Its click is wrapped in an
                            // EventCallback created with this component as receiver, so Blazor
                            // re-renders this component after EditContract finishes.
                            Text = DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.CaptionOpenContract, 
                            Alignment = DevExpress.Blazor.ToolbarItemAlignment.Right,
                            AutoEnableBySelectionChanged = true,
                            BeginGroup = true,
                            Click = EventCallback.Factory.Create<DevExpress.Blazor.ToolbarItemClickEventArgs>(this, e => EditContract())
                        }
                    };
                });
            }
            catch (Exception e)
            {
                // The exception is swallowed after logging, so initialization completes normally.
                // Whatever gridSetting holds at that point decides whether the grid renders.
                DRARIRA.AssetDesk.Contract.Logging.LogToFileAssetDeskContract.LOGFILE._LogToFile(e);
            }
        }

        /// <summary>
        /// The sequence numbers 0 to 2 are fixed per source position, because Blazor's diffing
        /// relies on them. Keep them constant when editing this method and do not compute them.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            if (gridSetting != null)
            {
                __builder.OpenComponent<DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid.DRARIRADxReportGridExpando>(0);
                // The complete settings object goes to the grid as its GridSet parameter. From
                // there the grid reaches the column callback, the form settings and the toolbar.
                __builder.AddComponentParameter(1, "GridSet", gridSetting);
                // DRARIRAReportGrid is set only after the grid has rendered. Until then it stays
                // null, which is why EditContract checks it.
                __builder.AddComponentReferenceCapture(2, value => DRARIRAReportGrid = (DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid.DRARIRADxReportGridExpando)value);
                __builder.CloseComponent();
            }
        }

        /// <summary>
        /// Creates the column settings of the grid via OnCreateColumnSetting.
        /// </summary>
        /// <param name="lstgridData"></param>
        private List<DRARIRA.Controls.Classes.GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object>> lstgridData, Dictionary<string, TypeCode> dicColumnTypeCode = default, object lstUserDefInfosSettingIOModel = default)
        {
            // The wrapper is built from the rows and the optional per-column type codes passed in
            // by the grid. Each Add below then registers one column from three parts: band
            // caption, data field name and column caption.
            var gridColumnSettingList = new DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid.GridColumnSettingList(lstgridData, dicColumnTypeCode);

            // ----------------------------
            // Contract
            // ----------------------------
            gridColumnSettingList.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "InventoryNo", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.InventoryNo);
            // All columns in this block fall under the Contract band caption. The field name in
            // the middle must match a key in the row dictionaries the grid loads.
            gridColumnSettingList.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "ContractNo", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.ContractNo);
            gridColumnSettingList.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "ContractTypeName", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.ContractType);
            gridColumnSettingList.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "ContractRiskClassName", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.RiskClass);
            gridColumnSettingList.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "ContractStatusName", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.ContractStatus);
            gridColumnSettingList.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "ContractGroup", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.ContractGroup);
            gridColumnSettingList.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "Partner", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.Partner);
            gridColumnSettingList.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "Description", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.Caption);

            // The four money columns pass extra arguments: true, null, a width of "150px", true,
            // and TypeCode.Decimal. They are the only calls in this method that set a width or a
            // type code.
            gridColumnSettingList.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "ContractValue", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.ContractValue, true,null,"150px",true, TypeCode.Decimal);
            gridColumnSettingList.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "ContractValueWithTax", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.ContractValueWithTax, true, null, "150px", true, TypeCode.Decimal);
            gridColumnSettingList.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "PaymentValueCurrentYear", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.PaymentValueCurrentYear, true, null, "150px", true, TypeCode.Decimal);
            gridColumnSettingList.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "PaymentValueCurrentYearWithTax", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.PaymentValueCurrentYearWithTax, true, null, "150px", true, TypeCode.Decimal);

            // The tax rate column uses only the three basic arguments, unlike the value columns
            // above it.
            gridColumnSettingList.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "ContractTaxRate", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.TaxRate);

            gridColumnSettingList.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "ResponsibleEmployee", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.ResponsibleEmployee);
            gridColumnSettingList.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "CostCenterName", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.CostCenter);
            // This call and several below pass false as the fourth argument. Calls with only three
            // arguments fall back to the default of GridColumnSettingList.Add.
            gridColumnSettingList.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "CostCenterDescription", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.CostCenterDescription, false);
            gridColumnSettingList.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "CompanyCodeCode", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.CompanyCode, false);
            gridColumnSettingList.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "CompanyCodeName", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.CompanyCodeName, false);
            gridColumnSettingList.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "CompanyCodeDescription", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.CompanyCodeDescription, false);

            // ValidFrom and ValidTo use the basic three-argument form, while LastUpdate below
            // passes false.
            gridColumnSettingList.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "ValidFrom", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.ValidFrom);
            gridColumnSettingList.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "ValidTo", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.ValidTo);
            gridColumnSettingList.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "LastUpdate", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.LastUpdate, false);

            // ----------------------------
            // Employee
            // ----------------------------
            gridColumnSettingList.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Employee, "Employee", DRARIRA.AssetDesk.Contract.Resources.ADDeviceRESX.Employee);
            // The employee cost-center and company-code fields carry an Employee prefix. This
            // keeps them distinct from the contract's own CostCenter and CompanyCode fields in the
            // same row.
            gridColumnSettingList.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Employee, "EmployeeCostCenterName", DRARIRA.AssetDesk.Contract.Resources.ADDeviceRESX.DeviceCostCenter, false);
            gridColumnSettingList.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Employee, "EmployeeCostCenterDescription", DRARIRA.AssetDesk.Contract.Resources.ADDeviceRESX.DeviceCostCenterDescription, false);
            gridColumnSettingList.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Employee, "EmployeeCompanyCodeCode", DRARIRA.AssetDesk.Contract.Resources.ADDeviceRESX.DeviceCompanyCode, false);
            gridColumnSettingList.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Employee, "EmployeeCompanyCodeName", DRARIRA.AssetDesk.Contract.Resources.ADDeviceRESX.DeviceCompanyCodeName, false);
            gridColumnSettingList.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Employee, "EmployeeCompanyCodeDescription", DRARIRA.AssetDesk.Contract.Resources.ADDeviceRESX.DeviceCompanyCodeDescription, false);

            // The location fields from Location to Department use the basic form.
            // EmployeeLastUpdate below passes false, mirroring the contract band's LastUpdate.
            gridColumnSettingList.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Employee, "Location", DRARIRA.AssetDesk.Contract.Resources.ADDeviceRESX.Location);
            gridColumnSettingList.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Employee, "Building", DRARIRA.AssetDesk.Contract.Resources.ADDeviceRESX.Building);
            gridColumnSettingList.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Employee, "Floor", DRARIRA.AssetDesk.Contract.Resources.ADDeviceRESX.Floor);
            gridColumnSettingList.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Employee, "Room", DRARIRA.AssetDesk.Contract.Resources.ADDeviceRESX.Room);
            gridColumnSettingList.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Employee, "Department", DRARIRA.AssetDesk.Contract.Resources.ADDeviceRESX.Department);
            gridColumnSettingList.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Employee, "EmployeeLastUpdate", DRARIRA.AssetDesk.Contract.Resources.ADDeviceRESX.LastUpdate, false);

            // ----------------------------------------------
            // UserDef - section - Info - field
            // ----------------------------------------------
            if (lstUserDefInfosSettingIOModel != null && lstUserDefInfosSettingIOModel is List<DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic.UserDefInfosSettingIOModel>)
            {
                // The third parameter is typed object, so it is appended only when it really is a
                // list of UserDefInfosSettingIOModel. A null value or any other type adds no
                // user-defined columns and raises no error. These columns follow after every fixed
                // column.
                gridColumnSettingList.AddUserDefInfoFields((List<DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic.UserDefInfosSettingIOModel>)lstUserDefInfosSettingIOModel, true);
            }            

            // The grid gets the accumulated column list, covering the Contract band, the Employee
            // band and any user-defined fields.
            return gridColumnSettingList.LstGridColumnSetting;
        }

        /// <summary>
        /// Describes the detail form the grid opens for a row. ContractID names the key field used
        /// to identify the record. DetailContract is the form component type, with separate
        /// captions for creating and editing. ShowCommandColumn is false, so the toolbar button is
        /// the route to editing in this report.
        /// </summary>
        private DRARIRA.Controls.Classes.FormDetailSetting CreateFormTemplateSetting()
        {
            return new DRARIRA.Controls.Classes.FormDetailSetting
            {
                PKName = "ContractID", /*The name of the primary key.*/
                FormDetailType = typeof(DRARIRA.AssetDesk.Contract.Components.ContractManagement.Detail.DetailContract), /*Type des DetailForms!*/
                FormDetailCaptionNew = DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.NewContract, /*Caption für das Detailview beim Neuanlegen*/
                FormDetailCaptionEdit = DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.EditContract,  /*Caption für das Detailview beim Editieren*/
                PropNameOfAbstractRight = "AbstractRight",
                ShowCommandColumn = false
            };
        }

        #region "TreeListEvents"
        /// <summary>
        /// Runs when the toolbar button is clicked. It does nothing if the grid reference has not
        /// been captured yet, for example when the grid never rendered because gridSetting stayed
        /// null.
        /// </summary>
        private async Task EditContract()
        {
            if (DRARIRAReportGrid != null)
            {
                // The edit itself, including which row is opened, is left to the grid's
                // DoEditClick, which works from the FormDetailSet built in
                // CreateFormTemplateSetting.
                await DRARIRAReportGrid.DoEditClick();
            }
        }

        
        #endregion "TreeListEvents"
    }
}
