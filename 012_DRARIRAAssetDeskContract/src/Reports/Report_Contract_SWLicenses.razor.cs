/*
 * Sets up a grid report of contracts with their software licenses. When the component initializes,
 * it builds one GridSetting holding the report's name, localized caption, UI setting id, request
 * path and a column-building callback. Whatever code invokes that callback passes in row data and
 * optional column type codes. CreateColumnSetting wraps these in a GridColumnSettingList and
 * appends column definitions in six bands: contract, software catalog, license, license rules,
 * rule counts and commercial data. It then adds any user-defined fields and returns the resulting
 * list. The gridSetting field is the only link between the two methods: it holds the delegate to
 * CreateColumnSetting.
 */
using System.Text.Json;
using Microsoft.AspNetCore.Components.Routing;
using System.Net.Http.Json;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls;
using DRARIRA.AssetDesk.Contract.Logging;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;

namespace DRARIRA.AssetDesk.Contract.Reports
{
    public partial class Report_Contract_SWLicenses
    {
        /// <summary>
        /// Assigned once in OnInitializedAsync; if building it throws, the exception is logged and
        /// swallowed there and the field keeps its previous value, null on a fresh component.
        /// </summary>
        private GridSetting gridSetting;

        /// <summary>
        /// list of possible user access rights
        /// </summary>
        public List<int> RightsList { get; set; }

        private DRARIRADxReportGridExpando DRARIRAReportGrid { get; set; }

        #region [override]
        /// <summary>
        /// Any exception raised while building the setting is caught below and written to the
        /// contract module's log file, so initialization itself completes without rethrowing.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            try
            {
                // The whole object initializer runs inside the Task.Run delegate, and the
                // assignment to gridSetting happens there; the await returns once that delegate
                // has finished or faulted.
                await Task.Run(() =>
                {
                    // OnCreateColumnSetting receives the method group CreateColumnSetting, so the
                    // setting holds a delegate bound to this component instance; the caption is
                    // read from the contract resource class, which resolves it for the current UI
                    // culture; OpenTreeBtn is switched off for this report.
                    gridSetting = new GridSetting
                    {
                        Name = "ReportContract_SWLicenses",
                        Caption = DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.ReportContractSWLicenses,
                        GridUISettingID = 1103,    // all grid setting controls must have a different id
                        RequestUri = "ReportContract/Contract_SWLicenses",
                        OnCreateColumnSetting = CreateColumnSetting,
                        OpenTreeBtn = false,
                    };
                });
            }
            catch (Exception exp)
            {
                // Only logging happens here; nothing is rethrown and no fallback setting is
                // created.
                LogToFileAssetDeskContract.LOGFILE._LogToFile(exp);
            }
        }
        #endregion [override]

        /// <summary>
        /// assign properties to each column to be displayed
        /// DRARIRA.Controls.Classes.GridColumnSetting
        /// </summary>
        /// <param name="lstgridData"></param>
        /// <param name="dicColumnTypeCode"></param>
        /// <param name="lstUserDefInfosSettingIOModel"></param>
        private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object>> lstgridData, Dictionary<string, TypeCode> dicColumnTypeCode = null, object lstUserDefInfosSettingIOModel = null)
        {
            // The list wrapper is seeded with the row data and the per-column type codes (null by
            // default) before any column is added; each Add below passes the band caption, the
            // field key, the column caption, a boolean flag and named options such as width,
            // typeCode or toolTip, and every column in this method uses a width of 150px.
            GridColumnSettingList _lst = new GridColumnSettingList(lstgridData, dicColumnTypeCode);

            // Contract

            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "ConInventoryNo", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.InventoryNo, true, width: "150px");
            // In the contract band, keys with the Con prefix hold contract-level values; fields of
            // the same meaning for the license appear later without the prefix, for example
            // ConCostCenterName here versus CostCenterName in the commercial band.
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "ContractNo", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.ContractNo, true, width: "150px");
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "ContractGroupName", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.ContractGroup, true, width: "150px");
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "ContractTypeName", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.ContractType, true, width: "150px");
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "ContractRiskClassName", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.RiskClass, true, width: "150px");
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "ContractStatusName", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.ContractStatus, true, width: "150px");
            // LicenseQuantity is added without a typeCode argument, so it gets the Add method's
            // default rather than the explicit Decimal used for the money columns below.
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "LicenseQuantity", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.LicenseQuantity, true, width: "150px");
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "LicenseModel", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.LicenseModel, false, width: "150px");
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "Licensetype", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.Licensetype, false, width: "150px");
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "LicenseModel", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.LicenseModel, false, width: "150px");
            // Money columns pass typeCode: TypeCode.Decimal explicitly, the net value first and
            // the with-tax value second; the tax rate in ConTaxRate that follows is added with no
            // type code.
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "ContractValue", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.ContractValue, true, typeCode: TypeCode.Decimal, width: "150px");
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "ContractValueWithTax", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.ContractValueWithTax, true, typeCode: TypeCode.Decimal, width: "150px");
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "ConTaxRate", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.TaxRate, true, width: "150px");
            // The current-year payment pair follows the same pattern as the contract value pair:
            // net then with-tax, both typed Decimal and both flagged true.
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "PaymentValueCurrentYear", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.PaymentValueCurrentYear, true, typeCode: TypeCode.Decimal, width: "150px");
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "PaymentValueCurrentYearWithTax", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.PaymentValueCurrentYearWithTax, true, typeCode: TypeCode.Decimal, width: "150px");
            // For the organizational columns, the responsible employee, cost center name and
            // company code code are flagged true; the cost center description, company code name
            // and company code description are flagged false.
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "ConResponsibleEmployee", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.ResponsibleEmployee, true, width: "150px");
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "ConCostCenterName", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.CostCenter, true, width: "150px");
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "ConCostCenterDescription", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.CostCenterDescription, false, width: "150px");
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "ConCompanyCodeCode", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.CompanyCode, true, width: "150px");
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "ConCompanyCodeName", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.CompanyCodeName, false, width: "150px");
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "ConCompanyCodeDescription", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.CompanyCodeDescription, false, width: "150px");
            // The Description field is shown under the generic Caption resource as its header.
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "Description", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.Caption, true, width: "150px");
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "ConPartner", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.Partner, true, width: "150px");
            // SignedAt, ValidFrom and ValidTo are date fields but pass no typeCode here, unlike
            // the Decimal money columns.
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "SignedAt", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.SignedAt, true, width: "150px");
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "ValidFrom", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.ValidFrom, true, width: "150px");
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "ValidTo", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.ValidTo, true, width: "150px");
            // ConLastUpdate closes the contract band and, like the other secondary contract
            // columns, is flagged false.
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_Contract, "ConLastUpdate", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.LastUpdate, false, width: "150px");

            // SWCatalog
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_SWCatalog, "CategoryName", DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.Category, true, width: "150px");
            // The software catalog band takes its band caption from the contract resource class
            // but its column captions from the license resource class; most of its keys carry the
            // Cat prefix.
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_SWCatalog, "CatCatalogNo", DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.CatalogNumber, true, width: "150px");
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_SWCatalog, "CatProdName", DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.Name, true, width: "150px");
            // Only category, catalog number and product name are flagged true in this band;
            // support end, license requirement, version, language and vendor are flagged false.
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_SWCatalog, "CatSupportTo", DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.SupportTo, false, width: "150px");
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_SWCatalog, "CatIsLicenseRequired", DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.IsLicenseRequired, false, width: "150px");
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_SWCatalog, "CatProdVersion", DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.Version, false, width: "150px");
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_SWCatalog, "CatProdLanguage", DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.Language, false, width: "150px");
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_SWCatalog, "CatProdVendor", DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.Manufacturer, false, width: "150px");

            // SWLicense
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_SWLicense, "Descr", DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.Description, true, width: "150px");
            // The header for the LicenseNo field is the LicenseKey resource, so the visible
            // caption and the field key use different words for the same column.
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_SWLicense, "LicenseNo", DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.LicenseKey, true, width: "150px");
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_SWLicense, "InventoryNo", DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.InventoryNo, true, width: "150px");
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_SWLicense, "SWLicenseGroup_LicenseGroupName", DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.LicenseGroup, true, width: "150px");
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_SWLicense, "SWLicenseMetric_SWLicenseMetricName", DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.Metric, true, width: "150px");
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_SWLicense, "AllocationPeriod", DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.AllocationPeriod, true, width: "150px");
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_SWLicense, "Setupmedia", DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.Setupmedia, true, width: "150px");
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_SWLicense, "IsActivated", DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.IsActivated, true, width: "150px");
            // LastUpdate is the only column in the license band flagged false; every other license
            // column above it is flagged true and none of them passes a typeCode.
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_SWLicense, "LastUpdate", DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.LastUpdate, false, width: "150px");

            // LicenseRule
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_SWLicenseRule, "IsAutoallocate", DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.LicenseRule_IsAutoallocate, true, width: "150px", toolTip: DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.LicenseRule_IsAutoallocateToolTip);
            // Every column in the license rule band passes a toolTip named argument in addition to
            // its caption; IsAutoallocate, IsUpgrade and IsBundleDowngradeLicense are flagged
            // true, and all the other rule columns are flagged false.
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_SWLicenseRule, "IsAutoAllocateByCompanyCode", DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.LicenseRule_IsAutoAllocateByCompanyCode, false, width: "150px", toolTip: DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.LicenseRule_IsAutoAllocateByCompanyCode);
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_SWLicenseRule, "IsUpgrade", DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.LicenseRule_IsUpgrade, true, width: "150px", toolTip: DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.LicenseRule_IsUpgradeToolTip);
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_SWLicenseRule, "IsBackupLicense", DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.LicenseRule_IsBackupLicense, false, width: "150px", toolTip: DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.LicenseRule_IsBackupLicenseToolTip);
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_SWLicenseRule, "IsTestLicense", DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.LicenseRule_IsTestLicense, false, width: "150px", toolTip: DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.LicenseRule_IsTestLicenseToolTip);
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_SWLicenseRule, "IsSecondaryUseRight", DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.LicenseRule_IsSecondaryUseRight, false, width: "150px", toolTip: DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.LicenseRule_IsSecondaryUseRightToolTip);
            // The data center and standard server flags are two separate columns, each with its
            // own caption and tooltip resource, so either can be shown independently of the other.
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_SWLicenseRule, "IsServerDataCenterLicense", DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.LicenseRule_IsServerDataCenter, false, width: "150px", toolTip: DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.LicenseRule_IsServerDataCenterToolTip);
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_SWLicenseRule, "IsServerStandardLicense", DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.LicenseRule_IsServerStandard, false, width: "150px", toolTip: DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.LicenseRule_IsServerStandardToolTip);
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_SWLicenseRule, "IsUnlimitedLicense", DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.LicenseRule_IsUnlimitedLicense, false, width: "150px", toolTip: DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.LicenseRule_IsUnlimitedLicenseToolTip);
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_SWLicenseRule, "IsBundleDowngradeLicense", DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.LicenseRule_IsBundleDowngrade, true, width: "150px", toolTip: DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.LicenseRule_IsBundleDowngradeToolTip);
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_SWLicenseRule, "IsOEMLicense", DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.LicenseRule_IsOEMLicense, false, width: "150px", toolTip: DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.LicenseRule_IsOEMLicenseToolTip);

            // SWLicenseRuleCount
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_SWLicenseRuleCount, "Quantity", DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.Bought, true, width: "150px");
            // The rule count band has three numeric columns whose keys Quantity, Usable and
            // AllocatedLicenses appear under the captions Bought, Usable and Used; all three are
            // flagged true and none passes a typeCode.
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_SWLicenseRuleCount, "Usable", DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.Usable, true, width: "150px");
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_SWLicenseRuleCount, "AllocatedLicenses", DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.Used, true, width: "150px");

            // SWLicenseCommercial

            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_SWLicenseCommercial, "Department", DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.Department, true, width: "150px");
            // In the commercial band, cost center and company code reuse the contract resource
            // captions, giving the same headers as the Con-prefixed contract columns; only the
            // band and the unprefixed keys tell the two sets apart.
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_SWLicenseCommercial, "CostCenterName", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.CostCenter, true, width: "150px");
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_SWLicenseCommercial, "CostCenterDescription", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.CostCenterDescription, false, width: "150px");
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_SWLicenseCommercial, "CompanyCodeCode", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.CompanyCode, true, width: "150px");
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_SWLicenseCommercial, "CompanyCodeName", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.CompanyCodeName, false, width: "150px");
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_SWLicenseCommercial, "CompanyCodeDescription", DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.CompanyCodeDescription, false, width: "150px");
            // ResponsibleEmployee here is the license-level field, captioned with the license
            // resource Responsible; it is a separate column from ConResponsibleEmployee in the
            // contract band.
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_SWLicenseCommercial, "ResponsibleEmployee", DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.Responsible, false, width: "150px");
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_SWLicenseCommercial, "Vendor", DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.Vendor, false, width: "150px");
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_SWLicenseCommercial, "PurchaseDate", DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.PurchaseDate, true, width: "150px");
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_SWLicenseCommercial, "OrderNumber", DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.OrderNumber, false, width: "150px");
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_SWLicenseCommercial, "ExtOrderNumber", DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.ExtOrderNumber, false, width: "150px");
            // The license value pair is typed Decimal like the contract values; TaxRate, like
            // ConTaxRate, is added without a type code.
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_SWLicenseCommercial, "SWValue", DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.SWValue, true, typeCode: TypeCode.Decimal, width: "150px");
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_SWLicenseCommercial, "SWValueWithTax", DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.SWValueWithTax, true, typeCode: TypeCode.Decimal, width: "150px");
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_SWLicenseCommercial, "TaxRate", DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.TaxRate, true, width: "150px");
            // The invoice number and delivery note columns close the fixed columns of the
            // commercial band and are flagged false.
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_SWLicenseCommercial, "InvoiceNo", DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.InvoiceNumber, false, width: "150px");
            _lst.Add(DRARIRA.AssetDesk.Contract.Resources.ADContractRESX.GridSettingBand_SWLicenseCommercial, "DeliveryNote", DRARIRA.AssetDesk.Contract.Resources.ADLicenseRESX.DeliveryNote, false, width: "150px");

            // UserDefinitionFields
            if (lstUserDefInfosSettingIOModel != null && lstUserDefInfosSettingIOModel is List<UserDefInfosSettingIOModel>)
                _lst.AddUserDefInfoFields((List<UserDefInfosSettingIOModel>)lstUserDefInfosSettingIOModel, true);

            // The block above appends user-defined columns after all the fixed bands; because
            // lstUserDefInfosSettingIOModel is typed object, any value that is not a
            // List<UserDefInfosSettingIOModel>, including null, adds no extra columns.
            // LstGridColumnSetting is the accumulated result returned to the caller of the
            // OnCreateColumnSetting delegate.
            return _lst.LstGridColumnSetting;
        }
    }
}
