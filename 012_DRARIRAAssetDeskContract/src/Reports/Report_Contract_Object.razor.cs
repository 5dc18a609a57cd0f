/*
 * Code-behind of a Blazor report page that lists contracts together with the objects (devices)
 * linked to them in a shared report grid. On initialization it builds a single GridSetting that
 * names the data endpoint and the detail form, adds one toolbar button and passes
 * CreateColumnSetting as a callback. The grid calls that callback with the loaded rows, column
 * type codes and optional user-defined field settings. The toolbar button goes through
 * EditContract to the grid's own edit action, so opening a contract uses the same detail form that
 * CreateFormTemplateSetting describes.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.Contract.Components.ContractManagement.Detail;
using DRARIRA.AssetDesk.Contract.Logging;
using DRARIRA.AssetDesk.Contract.Resources;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.Controls;
using DRARIRA.Controls.Classes;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.JSInterop;
using MudBlazor;
using System.Security.Permissions;

namespace DRARIRA.AssetDesk.Contract.Reports
{
    public partial class Report_Contract_Object
    {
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

        /// <summary>
        /// Holds all configuration for the report grid and stays null until the Task.Run in
        /// OnInitializedAsync has finished assigning it.
        /// </summary>
        private GridSetting gridSetting;

        public List<int> RightsList { get; set; }

        /// <summary>
        /// Component reference to the rendered report grid; EditContract checks it for null because
        /// it is only available once the grid has actually rendered.
        /// </summary>
        private DRARIRADxReportGridExpando DRARIRAReportGrid { get; set; }

        /// <summary>
        /// Builds the grid settings once per component instance. The markup renders the grid only
        /// after gridSetting is set, so until this finishes the page shows nothing and the
        /// DRARIRAReportGrid reference stays null.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            try
            {               
                // The settings are built inside Task.Run and awaited, so OnInitializedAsync
                // completes only after gridSetting is assigned, and any exception thrown while
                // constructing the settings surfaces at this await and reaches the catch below.
                await Task.Run(() =>
                {
                    // OnCreateColumnSetting is passed as a method group, so the column layout is
                    // built later whenever the grid invokes it, whereas FormDetailSet is computed
                    // right here by calling CreateFormTemplateSetting once.
                    gridSetting = new GridSetting
                    {
                        Name = "ReportContract_Object",
                        Caption = ADContractRESX.ReportContractObject,
                        GridUISettingID = 1101,
                        RequestUri = "ReportContract/Contract_Object",
                        OnCreateColumnSetting = CreateColumnSetting,
                        FormDetailSet = CreateFormTemplateSetting(),
                        OpenTreeBtn = true,
                        ToolbarSet = new ToolbarSetting()
                        {
                            Items = new List<ToolbarItemSetting>()
                            {
                                new ToolbarItemSetting()
                                {
                                    // The click callback is created with this component as
                                    // receiver, so Blazor re-renders this component after the
                                    // handler's task completes.
                                    Text = ADContractRESX.CaptionOpenContract,
                                    Alignment =  DevExpress.Blazor.ToolbarItemAlignment.Right,
                                    AutoEnableBySelectionChanged = true,
                                    BeginGroup = true,
                                    Click = EventCallback.Factory.Create<DevExpress.Blazor.ToolbarItemClickEventArgs>(this, async (e) =>
                                    {
                                        // Does nothing when the grid reference has not been
                                        // captured yet, because EditContract guards against a null
                                        // grid.
                                        await EditContract();
                                    })
                                },
                            }
                        }
                    };
                });
            }
            catch (Exception ex)
            {
                // The exception is written to the log file and swallowed; since gridSetting is
                // assigned only after the whole object is constructed, a failure leaves it null.
                LogToFileAssetDeskContract.LOGFILE._LogToFile(ex);
            }
        }

        /// <summary>
        /// Builds the column list from the row data and optional type codes, adding a fixed set of
        /// columns in two bands, contract first and object second, then appending user-defined
        /// fields when they are supplied. Both optional parameters default to null, so the method
        /// can be called with only the row data.
        /// </summary>
        private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object>> lstgridData,
                                                            Dictionary<string, System.TypeCode> dicColumnTypeCode = null,
                                                            object lstUserDefInfosSettingIOModel = null)
        {
            // The wrapper is created from the row data and type codes; each Add call registers a
            // column on it, and the final list is read back from its LstGridColumnSetting
            // property.
            GridColumnSettingList lstGridColumnSetting = new GridColumnSettingList(lstgridData, dicColumnTypeCode);

            //Contract properties
            lstGridColumnSetting.Add(ADContractRESX.GridSettingBand_Contract, "InventoryNo", ADContractRESX.InventoryNo, true, width: "150px");
            lstGridColumnSetting.Add(ADContractRESX.GridSettingBand_Contract, "ContractNo", ADContractRESX.ContractNo, true, width: "150px");
            lstGridColumnSetting.Add(ADContractRESX.GridSettingBand_Contract, "ContractTypeName", ADContractRESX.ContractType, true, width: "150px");
            lstGridColumnSetting.Add(ADContractRESX.GridSettingBand_Contract, "ContractRiskClassName", ADContractRESX.RiskClass, true, width: "150px");
            lstGridColumnSetting.Add(ADContractRESX.GridSettingBand_Contract, "ContractStatusName", ADContractRESX.ContractStatus, true, width: "150px");
            // The four money columns use the positional overload to pass TypeCode.Decimal
            // explicitly, while the other columns set only the width by name.
            lstGridColumnSetting.Add(ADContractRESX.GridSettingBand_Contract, "ContractValue", ADContractRESX.ContractValue, true, null, "150px", true, System.TypeCode.Decimal);
            lstGridColumnSetting.Add(ADContractRESX.GridSettingBand_Contract, "ContractValueWithTax", ADContractRESX.ContractValueWithTax, true, null, "150px", true, System.TypeCode.Decimal);
            lstGridColumnSetting.Add(ADContractRESX.GridSettingBand_Contract, "PaymentValueCurrentYear", ADContractRESX.PaymentValueCurrentYear, true, null, "150px", true, System.TypeCode.Decimal);
            // Unlike the other three money columns, this one passes false as its fourth argument.
            lstGridColumnSetting.Add(ADContractRESX.GridSettingBand_Contract, "PaymentValueCurrentYearWithTax", ADContractRESX.PaymentValueCurrentYearWithTax, false, null, "150px", true, System.TypeCode.Decimal);
            lstGridColumnSetting.Add(ADContractRESX.GridSettingBand_Contract, "ResponsibleEmployee", ADContractRESX.ResponsibleEmployee, true, width: "150px");
            lstGridColumnSetting.Add(ADContractRESX.GridSettingBand_Contract, "Description", ADContractRESX.Caption, true, width: "150px");
            lstGridColumnSetting.Add(ADContractRESX.GridSettingBand_Contract, "CostCenterName", ADContractRESX.CostCenter, true, width: "150px");
            lstGridColumnSetting.Add(ADContractRESX.GridSettingBand_Contract, "CostCenterDescription", ADContractRESX.CostCenterDescription, false, width: "150px");
            lstGridColumnSetting.Add(ADContractRESX.GridSettingBand_Contract, "CompanyCodeCode", ADContractRESX.CompanyCode, true, width: "150px");
            lstGridColumnSetting.Add(ADContractRESX.GridSettingBand_Contract, "CompanyCodeName", ADContractRESX.CompanyCodeName, false, width: "150px");
            lstGridColumnSetting.Add(ADContractRESX.GridSettingBand_Contract, "CompanyCodeDescription", ADContractRESX.CompanyCodeDescription, false, width: "150px");
            lstGridColumnSetting.Add(ADContractRESX.GridSettingBand_Contract, "ContractGroupName", ADContractRESX.ContractGroup, true, width: "150px");
            lstGridColumnSetting.Add(ADContractRESX.GridSettingBand_Contract, "TaxRate", ADContractRESX.TaxRate, true, width: "150px");
            lstGridColumnSetting.Add(ADContractRESX.GridSettingBand_Contract, "Partner", ADContractRESX.Partner, true, width: "150px");
            lstGridColumnSetting.Add(ADContractRESX.GridSettingBand_Contract, "ValidFrom", ADContractRESX.ValidFrom, true, width: "150px");
            lstGridColumnSetting.Add(ADContractRESX.GridSettingBand_Contract, "ValidTo", ADContractRESX.ValidTo, true, width: "150px");
            lstGridColumnSetting.Add(ADContractRESX.GridSettingBand_Contract, "LastUpdate", ADContractRESX.LastUpdate, false, width: "150px");

            //Device properties
            lstGridColumnSetting.Add(ADContractRESX.GridSettingBand_Object, "DomainName", ADDeviceRESX.Domain, true, width: "150px");
            lstGridColumnSetting.Add(ADContractRESX.GridSettingBand_Object, "HostName", ADDeviceRESX.HostName, true, width: "150px");
            // Object band keys carry a Device prefix where the contract band already uses the same
            // name, such as DeviceInventoryNo next to InventoryNo, so that keys in the two bands
            // stay distinct; captions come from ADDeviceRESX instead of ADContractRESX.
            lstGridColumnSetting.Add(ADContractRESX.GridSettingBand_Object, "DeviceInventoryNo", ADDeviceRESX.InventoryNo, true, width: "150px");
            lstGridColumnSetting.Add(ADContractRESX.GridSettingBand_Object, "AssetTypeName", ADDeviceRESX.DeviceType, true, width: "150px");
            lstGridColumnSetting.Add(ADContractRESX.GridSettingBand_Object, "SerialNo", ADDeviceRESX.SerialNo, false, width: "150px");
            lstGridColumnSetting.Add(ADContractRESX.GridSettingBand_Object, "SerialNoChassis", ADDeviceRESX.SerialNoChassis, false, width: "150px");
            lstGridColumnSetting.Add(ADContractRESX.GridSettingBand_Object, "DeviceDescription", ADDeviceRESX.DescriptionDevice, true, width: "150px");
            lstGridColumnSetting.Add(ADContractRESX.GridSettingBand_Object, "DeviceCostCenterName", ADDeviceRESX.DeviceCostCenter, true, width: "150px");
            lstGridColumnSetting.Add(ADContractRESX.GridSettingBand_Object, "DeviceCostCenterDescription", ADDeviceRESX.DeviceCostCenterDescription, true, width: "150px");
            lstGridColumnSetting.Add(ADContractRESX.GridSettingBand_Object, "DeviceCompanyCodeCode", ADDeviceRESX.DeviceCompanyCode, false, width: "150px");
            lstGridColumnSetting.Add(ADContractRESX.GridSettingBand_Object, "DeviceCompanyCodeName", ADDeviceRESX.DeviceCompanyCodeName, true, width: "150px");
            lstGridColumnSetting.Add(ADContractRESX.GridSettingBand_Object, "DeviceCompanyCodeDescription", ADDeviceRESX.DeviceCompanyCodeDescription, false, width: "150px");
            // The device prices and tax rate use the width-only overload, so unlike ContractValue
            // they pass no TypeCode.Decimal.
            lstGridColumnSetting.Add(ADContractRESX.GridSettingBand_Object, "DevicePurchasePrice", ADDeviceRESX.PurchasePrice, true, width: "150px");
            lstGridColumnSetting.Add(ADContractRESX.GridSettingBand_Object, "DevicePurchasePriceWithTax", ADDeviceRESX.PurchasePriceWithTax, true, width: "150px");
            lstGridColumnSetting.Add(ADContractRESX.GridSettingBand_Object, "DeviceTaxRate", ADDeviceRESX.TAXRate, true, width: "150px");
            lstGridColumnSetting.Add(ADContractRESX.GridSettingBand_Object, "PurchaseDate", ADDeviceRESX.PurchaseDate, true, width: "150px");
            lstGridColumnSetting.Add(ADContractRESX.GridSettingBand_Object, "DeviceVendor", ADDeviceRESX.Distributor, false, width: "150px");
            lstGridColumnSetting.Add(ADContractRESX.GridSettingBand_Object, "Location", ADDeviceRESX.Location, true, width: "150px");
            lstGridColumnSetting.Add(ADContractRESX.GridSettingBand_Object, "Building", ADDeviceRESX.Building, true, width: "150px");
            lstGridColumnSetting.Add(ADContractRESX.GridSettingBand_Object, "Floor", ADDeviceRESX.Floor, true, width: "150px");
            lstGridColumnSetting.Add(ADContractRESX.GridSettingBand_Object, "Room", ADDeviceRESX.Room, true, width: "150px");
            lstGridColumnSetting.Add(ADContractRESX.GridSettingBand_Object, "Department", ADDeviceRESX.Department, true, width: "150px");
            lstGridColumnSetting.Add(ADContractRESX.GridSettingBand_Object, "Employee", ADDeviceRESX.Employee, true, width: "150px");
            lstGridColumnSetting.Add(ADContractRESX.GridSettingBand_Object, "Percent", ADDeviceRESX.Percent, false, width: "150px");
            lstGridColumnSetting.Add(ADContractRESX.GridSettingBand_Object, "DeviceLastUpdate", ADDeviceRESX.LastUpdate, false, width: "150px");


            // User-defined fields are appended only when the untyped argument is a List of
            // UserDefInfosSettingIOModel; null or any other type leaves just the fixed columns.
            // They are added after all fixed columns, so they follow the object band in the list.
            if (lstUserDefInfosSettingIOModel != null && lstUserDefInfosSettingIOModel is List<DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic.UserDefInfosSettingIOModel>)
            {
                lstGridColumnSetting.AddUserDefInfoFields((List<DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic.UserDefInfosSettingIOModel>)lstUserDefInfosSettingIOModel,
                                                          true);
            }

            // Returns the list gathered by the wrapper, with fixed columns first and any
            // user-defined fields after them.
            return lstGridColumnSetting.LstGridColumnSetting;
        }

        /// <summary>
        /// Describes the detail form for a row: ContractID is named as the key property,
        /// DetailContract is the component type, and separate captions are set for new and edit
        /// mode. The rights property name is AbstractRight, and no command column is shown. It is
        /// called once while gridSetting is being built.
        /// </summary>
        private FormDetailSetting CreateFormTemplateSetting()
        {
            FormDetailSetting formDetailSetting = new FormDetailSetting
            {
                PKName = "ContractID",
                FormDetailType = typeof(DetailContract),
                FormDetailCaptionNew = ADContractRESX.NewContract,
                FormDetailCaptionEdit = ADContractRESX.EditContract,
                PropNameOfAbstractRight = "AbstractRight",
                ShowCommandColumn = false
            };

            return formDetailSetting;
        }

        /// <summary>
        /// Delegates to the grid's DoEditClick, so which row is edited is decided by the grid;
        /// before the grid has rendered the reference is null and the call is skipped without an
        /// error.
        /// </summary>
        private async Task EditContract()
        {
            if (DRARIRAReportGrid != null)
                await DRARIRAReportGrid.DoEditClick();
        }
    }
}
