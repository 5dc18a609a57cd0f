/*
 * Builds a device overview report grid for one tree node and wires its toolbar either to an
 * en-bloc edit flow or to a change-history popup. OnInitializedAsync fills one GridSetting whose
 * request path embeds treeNodeID and whose column and summary callbacks point to
 * CreateColumnSetting and CreateTotalSummarySetting. Columns depend on the cascaded license data
 * and rights, so different users see different bands. In en-bloc mode the toolbar items read the
 * grid's current selection: EditEnBloc hands permitted assets to the en-bloc modal and reloads the
 * grid after a confirmed edit, and CountSelectedItems lets only one row be opened in the tree.
 * Otherwise the history popup opens for the first selected asset.
 */
using DRARIRA.AssetDesk.Lifecycle.EnBloc.Components;
using Microsoft.AspNetCore.Components;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.Controls.Controls.DRARIRADxBase;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using AssetManagerUI.Logging;
using DevExpress.Blazor;
using DRARIRA.AssetDesk.Lifecycle.EnBloc.Components;
using DRARIRA.Controls.Classes;
using Blazored.LocalStorage;
using System.Buffers;
using System.Security.Claims;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.Controls.Controls.Common;
using DRARIRA.AssetDesk.Controls.ReportsHistory;
using AssetManagerUI.Shared.Components.Reports.Resources;
using System.Dynamic;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using DRARIRA.License;



namespace AssetManagerUI.Shared.Components.Reports.ReportsDevice
{
    public partial class Report_DeviceOverview : ComponentBase
    {
        /// <summary>
        /// Built once in OnInitializedAsync and passed to the grid; CountSelectedItems later sets
        /// OpenTreeEnbloc on this same object, after start-up.
        /// </summary>
        private DRARIRA.Controls.Classes.GridSetting gridSetting;
        /// <summary>
        /// Popup references used by EditEnBloc and OpenHistory, each behind a null check, so while
        /// one is null its step is skipped. With no warning popup, rows from other asset groups are
        /// dropped without asking; with no modal or history popup, nothing opens.
        /// </summary>
        private EnBlocModal enBlocModal;
        private EnBloc_WarningPopup enBlocWarningPopup;
        private Report_History_PopUp report_History_PopUp;

        /// <summary>
        /// Tree node whose devices are listed. It is written into RequestUri only during
        /// OnInitializedAsync, which runs once per component instance, so a later change of this
        /// parameter does not change the loaded path.
        /// </summary>
        [Parameter]
        public long treeNodeID { get; set; }

        /// <summary>
        /// Chooses the toolbar built at start-up: true gives multiple selection, the open-in-tree
        /// and edit items, and turns off the grid's own tree button; false gives the single history
        /// item. Like treeNodeID, it is read only during initialization.
        /// </summary>
        [Parameter]
        public bool IsEditEnBloc { get; set; } = false;

        /// <summary>
        /// Right IDs, compared against TypeOfUserRightsClassic values cast to int. When the list is
        /// null, every rights-gated column and all user-defined fields are left out.
        /// </summary>
        [CascadingParameter]
        public List<int> RightsList { get; set; }

        /// <summary>
        /// When this is null, or a module lookup returns null, the null-conditional checks compared
        /// with true come out false, so licensed columns are left out instead of throwing.
        /// </summary>
        [CascadingParameter]
        public LicenseDataManagerAssetDesk LicenseData { get; set; }

        /// <summary>
        /// Starts null. The toolbar lambdas, EditEnBloc and OpenHistory read this property when
        /// they run, not when the toolbar is built, and they do nothing while it is still null.
        /// </summary>
        private DRARIRADxReportGridExpando? DRARIRAReportGrid { get; set; } = null;

        protected override async Task OnInitializedAsync()
        {
            // The whole setup runs inside Task.Run, and any exception from it is written to the
            // log file instead of failing initialization. In that case gridSetting may be null, or
            // may exist without a toolbar.
            try
            {

                await Task.Run(() =>
                {
                    // The same summary method is passed for both group and total summaries, so
                    // both use one list of sums and averages. OpenTreeBtn is off in en-bloc mode
                    // because that toolbar has its own open-in-tree item, which goes through the
                    // single-row check in CountSelectedItems.
                    gridSetting = new DRARIRA.Controls.Classes.GridSetting()
                    {
                        Name = "DeviceOverviewReport",
                        Caption = LocalizationReportRESX.MenuDeviceOverview,
                        GridUISettingID = 100,
                        RequestUri = $"ReportDeviceOverview/{treeNodeID}",
                        OnCreateColumnSetting = CreateColumnSetting,
                        OnCreateGroupSummarySetting = CreateTotalSummarySetting,
                        OnCreateTotalSummarySetting = CreateTotalSummarySetting,
                        OpenTreeBtn = !IsEditEnBloc


                    };
                    // Multiple selection lets EditEnBloc receive several rows at once. Outside
                    // this branch the selection mode is left at the GridSetting default.
                    if (IsEditEnBloc)
                    {
                        // The en-bloc list picks several assets.
                        gridSetting.GridSelectionMode = GridSelectionMode.Multiple;
                        // Both items become enabled when rows are selected. Open-in-tree calls
                        // CountSelectedItems with the grid property as read at click time, and
                        // Edit starts EditEnBloc.
                        gridSetting.ToolbarSet = new ToolbarSetting()
                        {
                            Items = new List<ToolbarItemSetting>()
                        {
                            new ToolbarItemSetting(){ Text = LocalizationReportRESX.OpenInTree, Alignment=ToolbarItemAlignment.Left, AutoEnableBySelectionChanged = true, BeginGroup = true,
                            Click = EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this,e=>CountSelectedItems(this.DRARIRAReportGrid)) },
                            new ToolbarItemSetting(){ Text = DRARIRA.AssetDesk.Lifecycle.Resources.ADLifecycleReportRESX.Edit, Alignment=ToolbarItemAlignment.Left, AutoEnableBySelectionChanged = true, BeginGroup = true,
                            Click = EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this,e=>EditEnBloc()) }
                        }
                        };
                    }
                    else
                    {
                        // Outside en-bloc mode the toolbar holds only the history item, which
                        // awaits OpenHistory for the current selection.
                        gridSetting.ToolbarSet = new ToolbarSetting()
                        {
                            Items = new List<ToolbarItemSetting>()
                        {
                           new ToolbarItemSetting(){ Text = LocalizationReportRESX.History, AutoEnableBySelectionChanged = true, BeginGroup = true,
                                Click = EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, async e => await this.OpenHistory()) }
                        }
                        };
                    }
                });
            }
            catch (Exception exc)
            {
                LogToFileManager.LOGFILE._LogToFile(exc);
            }
        }

        /// <summary>
        /// The grid calls this with the loaded rows, their column type codes and, optionally, the
        /// user-defined field settings. The rows and type codes go into the GridColumnSettingList
        /// constructor, and columns are then added band by band. Each band or column group is added
        /// only when its license module and rights checks pass, so users without them get a shorter
        /// list.
        /// </summary>
        private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object>> lstgridData, Dictionary<string, TypeCode> dicColumnTypeCode = null, object lstUserDefInfosSettingIOModel = null)
        {
            GridColumnSettingList lstGridColumnSetting = new GridColumnSettingList(lstgridData, dicColumnTypeCode);

            #region Band_Device
            // Device band columns are added for every user, with no license or rights check.
            // OSInstDate is the only one here with the short date format "d".
            lstGridColumnSetting.Add(LocalizationReportRESX.gridBandDevice, "AssetStatus", LocalizationReportRESX.AssetStatus, true, width: "150px");
            lstGridColumnSetting.Add(LocalizationReportRESX.gridBandDevice, "AssetName", LocalizationReportRESX.AssetName, true, width: "150px");
            lstGridColumnSetting.Add(LocalizationReportRESX.gridBandDevice, "Domain", LocalizationReportRESX.DomainName, true, width: "150px");
            lstGridColumnSetting.Add(LocalizationReportRESX.gridBandDevice, "AssetGroupName", LocalizationReportRESX.AssetGroup, true, width: "150px");
            lstGridColumnSetting.Add(LocalizationReportRESX.gridBandDevice, "AssetTypeName", LocalizationReportRESX.Type, true, width: "150px");
            lstGridColumnSetting.Add(LocalizationReportRESX.gridBandDevice, "Model", LocalizationReportRESX.Model, true, width: "150px");
            lstGridColumnSetting.Add(LocalizationReportRESX.gridBandDevice, "Manufacturer", LocalizationReportRESX.Manufacturer, true, width: "150px");
            lstGridColumnSetting.Add(LocalizationReportRESX.gridBandDevice, "SerialNo", LocalizationReportRESX.SerialNo, true, width: "150px");
            lstGridColumnSetting.Add(LocalizationReportRESX.gridBandDevice, "SerialNoChassis", LocalizationReportRESX.SerialNoChassis, false, width: "150px");
            lstGridColumnSetting.Add(LocalizationReportRESX.gridBandDevice, "OS", LocalizationReportRESX.OS, true, width: "150px");
            lstGridColumnSetting.Add(LocalizationReportRESX.gridBandDevice, "OSInstDate", LocalizationReportRESX.OSInstDate, false, format: "d", width: "150px");
            lstGridColumnSetting.Add(LocalizationReportRESX.gridBandDevice, "Description", LocalizationReportRESX.Description, false, width: "150px");
            lstGridColumnSetting.Add(LocalizationReportRESX.gridBandDevice, "PhysMem", LocalizationReportRESX.PhysMem, false, width: "150px");
            lstGridColumnSetting.Add(LocalizationReportRESX.gridBandDevice, "CPUName", LocalizationReportRESX.CPUName, false, width: "150px");
            lstGridColumnSetting.Add(LocalizationReportRESX.gridBandDevice, "Count_Cores", LocalizationReportRESX.Count_Cores, false, width: "150px");
            lstGridColumnSetting.Add(LocalizationReportRESX.gridBandDevice, "Count_CPUs", LocalizationReportRESX.Count_CPUs, false, width: "150px");
            lstGridColumnSetting.Add(LocalizationReportRESX.gridBandDevice, "Count_Threads", LocalizationReportRESX.Count_Threads, false, width: "150px");
            lstGridColumnSetting.Add(LocalizationReportRESX.gridBandDevice, "IPAddressForSearch", LocalizationReportRESX.IPAddress, true, width: "150px");
            lstGridColumnSetting.Add(LocalizationReportRESX.gridBandDevice, "IPAddressV6", LocalizationReportRESX.IPAddressV6, false, width: "150px");
            lstGridColumnSetting.Add(LocalizationReportRESX.gridBandDevice, "IPv6PrefixLength", LocalizationReportRESX.IPv6PrefixLength, false, width: "150px");
            lstGridColumnSetting.Add(LocalizationReportRESX.gridBandDevice, "SubnetMask", LocalizationReportRESX.SubnetMask, false, width: "150px");
            lstGridColumnSetting.Add(LocalizationReportRESX.gridBandDevice, "MACAddress", LocalizationReportRESX.MACAddress, false, width: "150px");
            lstGridColumnSetting.Add(LocalizationReportRESX.gridBandDevice, "Dimension", LocalizationReportRESX.Dimension, false, width: "150px");
            lstGridColumnSetting.Add(LocalizationReportRESX.gridBandDevice, "Resolution", LocalizationReportRESX.Resolution, false, width: "150px");
            lstGridColumnSetting.Add(LocalizationReportRESX.gridBandDevice, "Configuration", LocalizationReportRESX.Configuration, false, width: "150px");
            lstGridColumnSetting.Add(LocalizationReportRESX.gridBandDevice, "Connection", LocalizationReportRESX.Connection, false, width: "150px");
            lstGridColumnSetting.Add(LocalizationReportRESX.gridBandDevice, "Monitor", LocalizationReportRESX.Monitor, false, width: "150px");
            lstGridColumnSetting.Add(LocalizationReportRESX.gridBandDevice, "MonPlugAndPlayID", LocalizationReportRESX.MonPlugAndPlayID, false, width: "150px");
            lstGridColumnSetting.Add(LocalizationReportRESX.gridBandDevice, "PrimOwner", LocalizationReportRESX.PrimOwner, false, width: "150px");
            lstGridColumnSetting.Add(LocalizationReportRESX.gridBandDevice, "LastLogOnUser", LocalizationReportRESX.LastLogOnUser, false, width: "150px");
            lstGridColumnSetting.Add(LocalizationReportRESX.gridBandDevice, "Notice", LocalizationReportRESX.Notice, false, width: "150px");
            lstGridColumnSetting.Add(LocalizationReportRESX.gridBandDevice, "PhoneID", LocalizationReportRESX.PhoneID, false, width: "150px");
            #endregion Band_Device

            #region Band_Info
            // In the info band, ScannedAt and ServiceCreatedAt use the short date format "d".
            // Every column here is unconditional except ResponsibleEmployee.
            lstGridColumnSetting.Add(LocalizationReportRESX.gridBandInfo, "ScannedAt", LocalizationReportRESX.ScannedAt, true, format: "d", width: "150px");
            lstGridColumnSetting.Add(LocalizationReportRESX.gridBandInfo, "ScannedBy", LocalizationReportRESX.ScannedBy, true, width: "150px");
            lstGridColumnSetting.Add(LocalizationReportRESX.gridBandInfo, "ServiceCreatedAt", LocalizationReportRESX.ServiceCreatedAt, false, format: "d", width: "150px");
            lstGridColumnSetting.Add(LocalizationReportRESX.gridBandInfo, "ServiceVersion", LocalizationReportRESX.ServiceVersion, false, width: "150px");
            lstGridColumnSetting.Add(LocalizationReportRESX.gridBandInfo, "ServiceProfileName", LocalizationReportRESX.ServiceProfileName, false, width: "150px");
            lstGridColumnSetting.Add(LocalizationReportRESX.gridBandInfo, "IsPhysical", LocalizationReportRESX.IsPhysical, true, width: "150px");
            lstGridColumnSetting.Add(LocalizationReportRESX.gridBandInfo, "PhysicalAssetName", LocalizationReportRESX.PhysicalAssetName, false, width: "150px");
            lstGridColumnSetting.Add(LocalizationReportRESX.gridBandInfo, "IsNWElement", LocalizationReportRESX.IsNWElement, true, width: "150px");
            lstGridColumnSetting.Add(LocalizationReportRESX.gridBandInfo, "IsVirtual", LocalizationReportRESX.IsVirtual, true, width: "150px");
            // ResponsibleEmployee appears only when the Survey_Inventory module is found and
            // active.
            if (this.LicenseData?.GetModuleData(TypeOfLicenseModuleAssetDesk.Survey_Inventory)?.IsActive == true)
            {
                lstGridColumnSetting.Add(LocalizationReportRESX.gridBandInfo, "ResponsibleEmployee", LocalizationReportRESX.ResponsibleEmployee, false, width: "150px");
            }
            lstGridColumnSetting.Add(LocalizationReportRESX.gridBandInfo, "SMBiosVersion", LocalizationReportRESX.SMBiosVersion, false, width: "150px");
            #endregion Band_Info

            #region Band_Commercial
            // The whole commercial band depends on the AssetMgmt module. Inside it, InventoryNo is
            // shown to every licensed user and the rest is split across separate rights checks.
            // ManageInventoryAssets is tested three times, so its columns come in three groups,
            // with the ServiceTypeName and cost-center groups in between. For example, a user
            // holding only ManageCostCenter gets InventoryNo plus the five cost-center and
            // company-code columns.
            if (this.LicenseData?.GetModuleData(TypeOfLicenseModuleAssetDesk.AssetMgmt)?.IsActive == true)
            {
                lstGridColumnSetting.Add(LocalizationReportRESX.gridBandCommercial, "InventoryNo", LocalizationReportRESX.InventoryNo, true, width: "150px");
                if (this.RightsList != null && this.RightsList.Contains((int)TypeOfUserRightsClassic.ManageInventoryAssets))
                {
                    lstGridColumnSetting.Add(LocalizationReportRESX.gridBandCommercial, "CommercialDescription", LocalizationReportRESX.CommercialDescription, false, width: "150px");
                    lstGridColumnSetting.Add(LocalizationReportRESX.gridBandCommercial, "ManuPartNumber", LocalizationReportRESX.ManuPartNumber, false, width: "150px");
                    lstGridColumnSetting.Add(LocalizationReportRESX.gridBandCommercial, "FinanceTypeName", LocalizationReportRESX.FinanceTypeName, true, width: "150px");
                    lstGridColumnSetting.Add(LocalizationReportRESX.gridBandCommercial, "Vendor", LocalizationReportRESX.Vendor, false, width: "150px");
                    lstGridColumnSetting.Add(LocalizationReportRESX.gridBandCommercial, "Percent", LocalizationReportRESX.Percent, true, width: "150px");
                }
                if (this.RightsList != null && this.RightsList.Contains((int)TypeOfUserRightsClassic.ManageSupportCenter))
                {
                    // ServiceTypeName needs only ManageSupportCenter, and its caption comes from
                    // the ServiceTypeNameDefault resource.
                    lstGridColumnSetting.Add(LocalizationReportRESX.gridBandCommercial, "ServiceTypeName", LocalizationReportRESX.ServiceTypeNameDefault, false, width: "150px");
                }
                if (this.RightsList != null && this.RightsList.Contains((int)TypeOfUserRightsClassic.ManageInventoryAssets))
                {
                    // Second ManageInventoryAssets group: purchase, age, tax, price, cost,
                    // warranty and maintenance columns.
                    lstGridColumnSetting.Add(LocalizationReportRESX.gridBandCommercial, "PurchaseAt", LocalizationReportRESX.PurchaseAt, false, width: "150px");
                    lstGridColumnSetting.Add(LocalizationReportRESX.gridBandCommercial, "AgeInMonth", LocalizationReportRESX.AgeInMonth, true, width: "150px");
                    lstGridColumnSetting.Add(LocalizationReportRESX.gridBandCommercial, "AgeHardwareInMonth", LocalizationReportRESX.AgeHardwareInMonth, false, width: "150px");
                    lstGridColumnSetting.Add(LocalizationReportRESX.gridBandCommercial, "ManufacturerDate", LocalizationReportRESX.ManufacturerDate, false, width: "150px");

                    lstGridColumnSetting.Add(LocalizationReportRESX.gridBandCommercial, "TaxRate", LocalizationReportRESX.TaxRate, true, width: "150px");
                    lstGridColumnSetting.Add(LocalizationReportRESX.gridBandCommercial, "OutAt", LocalizationReportRESX.OutAt, false, width: "150px");
                    lstGridColumnSetting.Add(LocalizationReportRESX.gridBandCommercial, "PurchasePrice", LocalizationReportRESX.PurchasePrice, true, width: "150px");
                    // Unlike the columns around them, the two with-tax columns pass an explicit
                    // Decimal type code and an empty format. CreateTotalSummarySetting also sums
                    // them as Decimal.
                    lstGridColumnSetting.Add(LocalizationReportRESX.gridBandCommercial, "PurchasePriceWithTax", LocalizationReportRESX.PurchasePriceWithTax, true, width: "150px", format: "", typeCode: TypeCode.Decimal);
                    lstGridColumnSetting.Add(LocalizationReportRESX.gridBandCommercial, "MonthlyCosts", LocalizationReportRESX.MonthlyCosts, false, width: "150px");
                    lstGridColumnSetting.Add(LocalizationReportRESX.gridBandCommercial, "MonthlyCostsWithTax", LocalizationReportRESX.MonthlyCostsWithTax, false, width: "150px", format: "", typeCode: TypeCode.Decimal);
                    lstGridColumnSetting.Add(LocalizationReportRESX.gridBandCommercial, "WarrantyEndAt", LocalizationReportRESX.WarrantyEndAt, false, width: "150px");
                    lstGridColumnSetting.Add(LocalizationReportRESX.gridBandCommercial, "WarrantyEndRemindAt", LocalizationReportRESX.WarrantyEndRemindAt, false, width: "150px");
                    lstGridColumnSetting.Add(LocalizationReportRESX.gridBandCommercial, "MaintenanceEndAt", LocalizationReportRESX.MaintenanceEndAt, false, width: "150px");
                    lstGridColumnSetting.Add(LocalizationReportRESX.gridBandCommercial, "MaintenanceEndRemindAt", LocalizationReportRESX.MaintenanceEndRemindAt, false, width: "150px");
                }
                if (this.RightsList != null && this.RightsList.Contains((int)TypeOfUserRightsClassic.ManageCostCenter))
                {
                    lstGridColumnSetting.Add(LocalizationReportRESX.gridBandCommercial, "CostCenterName", LocalizationReportRESX.CostCenterName, true, width: "150px");
                    lstGridColumnSetting.Add(LocalizationReportRESX.gridBandCommercial, "CostCenterDescription", LocalizationReportRESX.CostCenterDescription, false, width: "150px");
                    lstGridColumnSetting.Add(LocalizationReportRESX.gridBandCommercial, "CompanyCodeCode", LocalizationReportRESX.CompanyCodeCode, true, width: "150px");
                    lstGridColumnSetting.Add(LocalizationReportRESX.gridBandCommercial, "CompanyCodeName", LocalizationReportRESX.CompanyCodeName, false, width: "150px");
                    lstGridColumnSetting.Add(LocalizationReportRESX.gridBandCommercial, "CompanyCodeDescription", LocalizationReportRESX.CompanyCodeDescription, false, width: "150px");
                }
                // Third ManageInventoryAssets group: cost unit, identification numbers,
                // depreciation and leasing flags, order, delivery and invoice columns.
                if (this.RightsList != null && this.RightsList.Contains((int)TypeOfUserRightsClassic.ManageInventoryAssets))
                {
                    lstGridColumnSetting.Add(LocalizationReportRESX.gridBandCommercial, "CostUnit", LocalizationReportRESX.CostUnit, false, width: "150px");
                    lstGridColumnSetting.Add(LocalizationReportRESX.gridBandCommercial, "ExternalNo", LocalizationReportRESX.ExternalNo, false, width: "150px");
                    lstGridColumnSetting.Add(LocalizationReportRESX.gridBandCommercial, "AssetNo", LocalizationReportRESX.AssetNo, false, width: "150px");
                    lstGridColumnSetting.Add(LocalizationReportRESX.gridBandCommercial, "AfAIsActive", LocalizationReportRESX.AfAIsActive, false, width: "150px");
                    lstGridColumnSetting.Add(LocalizationReportRESX.gridBandCommercial, "LeasingIsActive", LocalizationReportRESX.LeasingIsActive, false, width: "150px");
                    lstGridColumnSetting.Add(LocalizationReportRESX.gridBandCommercial, "LeasingVendor", LocalizationReportRESX.LeasingVendor, false, width: "150px");
                    lstGridColumnSetting.Add(LocalizationReportRESX.gridBandCommercial, "OrderNumber", LocalizationReportRESX.OrderNumber, false, width: "150px");
                    lstGridColumnSetting.Add(LocalizationReportRESX.gridBandCommercial, "DeliveryDate", LocalizationReportRESX.DeliveryDate, false, width: "150px");
                    lstGridColumnSetting.Add(LocalizationReportRESX.gridBandCommercial, "DeliveryNote", LocalizationReportRESX.DeliveryNote, false, width: "150px");
                    lstGridColumnSetting.Add(LocalizationReportRESX.gridBandCommercial, "InvoiceNo", LocalizationReportRESX.InvoiceNo, false, width: "150px");
                    lstGridColumnSetting.Add(LocalizationReportRESX.gridBandCommercial, "InvoiceAt", LocalizationReportRESX.InvoiceAt, false, width: "150px");
                    lstGridColumnSetting.Add(LocalizationReportRESX.gridBandCommercial, "ExtOrderNumber", LocalizationReportRESX.ExtOrderNumber, false, width: "150px");
                    lstGridColumnSetting.Add(LocalizationReportRESX.gridBandCommercial, "SaleOrderNumber", LocalizationReportRESX.SaleOrderNumber, false, width: "150px");
                }
            }
            #endregion Band_Commercial

            #region Band_Localization
            // The localization band needs both the AssetMgmt module and the DisplayAddressData
            // right. If either is missing, all eight location, department and employee columns are
            // dropped.
            if (this.LicenseData?.GetModuleData(TypeOfLicenseModuleAssetDesk.AssetMgmt)?.IsActive == true && this.RightsList != null && this.RightsList.Contains((int)TypeOfUserRightsClassic.DisplayAddressData))
            {
                lstGridColumnSetting.Add(LocalizationReportRESX.gridBandLocalization, "Location", LocalizationReportRESX.Location, true, width: "150px");
                lstGridColumnSetting.Add(LocalizationReportRESX.gridBandLocalization, "Building", LocalizationReportRESX.Building, true, width: "150px");
                lstGridColumnSetting.Add(LocalizationReportRESX.gridBandLocalization, "Floor", LocalizationReportRESX.Floor, true, width: "150px");
                lstGridColumnSetting.Add(LocalizationReportRESX.gridBandLocalization, "Room", LocalizationReportRESX.Room, true, width: "150px");
                lstGridColumnSetting.Add(LocalizationReportRESX.gridBandLocalization, "RoomType", LocalizationReportRESX.RoomType, false, width: "150px");
                lstGridColumnSetting.Add(LocalizationReportRESX.gridBandLocalization, "Department", LocalizationReportRESX.Department, true, width: "150px");
                lstGridColumnSetting.Add(LocalizationReportRESX.gridBandLocalization, "Employee", LocalizationReportRESX.Employee, true, width: "150px");
                lstGridColumnSetting.Add(LocalizationReportRESX.gridBandLocalization, "EmployeePersonalNumber", LocalizationReportRESX.PersonalNumber, false, width: "150px");
            }
            #endregion Band_Localization

            #region Band_UDF
            // User-defined fields need the ManageUDFValues right and an argument that is a
            // List<UserDefInfosSettingIOModel>. Any other object, including null, fails the is
            // test and adds nothing.
            if (this.RightsList != null && this.RightsList.Contains((int)TypeOfUserRightsClassic.ManageUDFValues) && lstUserDefInfosSettingIOModel != null && lstUserDefInfosSettingIOModel is List<UserDefInfosSettingIOModel>)
            {
                lstGridColumnSetting.AddUserDefInfoFields((List<UserDefInfosSettingIOModel>)lstUserDefInfosSettingIOModel);
            }
            #endregion Band_UDF

            // Returns the list collected inside the helper, not the helper itself.
            return lstGridColumnSetting.LstGridColumnSetting;
        }

        /// <summary>
        /// Four price and cost columns are summed as Decimal with visible set to true. The two age
        /// columns get an average, formatted "n2", with visible set to false. Summaries name
        /// columns by their field keys, which match columns that CreateColumnSetting adds only for
        /// ManageInventoryAssets.
        /// </summary>
        private List<GridSummarySetting> CreateTotalSummarySetting(List<Dictionary<string, object>> lstgridData, Dictionary<string, TypeCode> dicColumnTypeCode = null)
        {
            GridSummarySettingList lstGridSummarySetting = new GridSummarySettingList(lstgridData, dicColumnTypeCode);

            lstGridSummarySetting.Add("PurchasePrice", showInColumn: null, displayFormat: null, typeCode: TypeCode.Decimal, summaryItemType: GridSummaryItemType.Sum, visible: true);
            lstGridSummarySetting.Add("PurchasePriceWithTax", showInColumn: null, displayFormat: null, typeCode: TypeCode.Decimal, summaryItemType: GridSummaryItemType.Sum, visible: true);
            lstGridSummarySetting.Add("MonthlyCosts", showInColumn: null, displayFormat: null, typeCode: TypeCode.Decimal, summaryItemType: GridSummaryItemType.Sum, visible: true);
            lstGridSummarySetting.Add("MonthlyCostsWithTax", showInColumn: null, displayFormat: null, typeCode: TypeCode.Decimal, summaryItemType: GridSummaryItemType.Sum, visible: true);
            lstGridSummarySetting.Add("AgeInMonth", showInColumn: null, displayFormat: "n2", summaryItemType: GridSummaryItemType.Avg, visible: false);
            lstGridSummarySetting.Add("AgeHardwareInMonth", showInColumn: null, displayFormat: "n2", summaryItemType: GridSummaryItemType.Avg, visible: false);

            return lstGridSummarySetting.LstGridSummarySetting;
        }

        /// <summary>
        /// Turns the selected rows the user may edit into DetailPKData records and opens the
        /// en-bloc modal with them. The first selected row sets the reference asset group. Rows
        /// from other groups are kept or dropped depending on the answer to a warning popup that is
        /// shown at most once.
        /// </summary>
        private async Task EditEnBloc()
        {
            if (this.DRARIRAReportGrid != null && this.DRARIRAReportGrid.SelectedDataItems != null)
            {
                List<DRARIRA.Controls.Classes.DetailPKData> lstAssetInfo = new List<DRARIRA.Controls.Classes.DetailPKData>();
                int assetGroupID = 0;
                // The reference group comes from the first selected item, whatever its
                // ObjectRight. If that item lacks AssetGroupID, Convert.ToInt32(null) gives 0; if
                // it is not an ExpandoObject, assetGroupID stays 0.
                object firstElementCheck = this.DRARIRAReportGrid.SelectedDataItems.FirstOrDefault();
                if (firstElementCheck is ExpandoObject)
                {
                    IDictionary<string, object> dic = firstElementCheck as IDictionary<string, Object>;
                    if (dic != null)
                        assetGroupID = Convert.ToInt32(dic.ContainsKey("AssetGroupID") ? dic["AssetGroupID"] : null);
                }



                // showedWarningDifferentAssetGroups keeps the warning to one appearance per call.
                // Once ignoresameObjectGroup is set, every later eligible row is admitted
                // regardless of group, and the modal receives group 0.
                bool showedWarningDifferentAssetGroups = false;
                bool ignoresameObjectGroup = false;
                foreach (object o in DRARIRAReportGrid.SelectedDataItems)
                {
                    if (o != null && o is ExpandoObject)
                    {
                        IDictionary<string, Object> item = o as IDictionary<string, Object>;
                        // A row is eligible when its ObjectRight key is missing or null, or when
                        // the value is at least 3. Rows below 3 are skipped without notice, and so
                        // are eligible rows without an AssetGroupID key.
                        if (item != null
                            && (!item.ContainsKey("ObjectRight") || item["ObjectRight"] == null || (item.ContainsKey("ObjectRight") && Convert.ToInt32(item["ObjectRight"]) >= 3))
                            )
                        {
                            if (item.ContainsKey("AssetGroupID"))
                            {
                                // Example: selected groups 5, 5, 7 give assetGroupID 5, and both 5
                                // rows are added. At the 7 row the popup shows. Any result other
                                // than true sets ignoresameObjectGroup, so the 7 row is added and
                                // the modal gets group 0. A true result leaves the flag false, so
                                // the 7 row and any later mismatches are dropped and the modal
                                // gets 5.
                                if (Convert.ToInt32(item["AssetGroupID"]) != assetGroupID && showedWarningDifferentAssetGroups == false)
                                {
                                    showedWarningDifferentAssetGroups = true;
                                    if (this.enBlocWarningPopup != null)
                                    {
                                        bool? popupResult = await this.enBlocWarningPopup.ShowPopup();
                                        if (popupResult != true)
                                            ignoresameObjectGroup = true;
                                    }
                                }

                                // This test runs after the popup, so the row that triggered the
                                // warning is judged by the answer just given.
                                if (ignoresameObjectGroup || Convert.ToInt32(item["AssetGroupID"]) == assetGroupID)
                                {
                                    // If the AssetID, AssetName or LogGroupID key is missing or
                                    // null, the matching DetailPKData property keeps its default.
                                    // LogGroupID becomes the record's TreeNodeID.
                                    var detailData = new DRARIRA.Controls.Classes.DetailPKData();
                                    object? pkIDObj = item.ContainsKey("AssetID") ? item["AssetID"] : null;
                                    if (pkIDObj != null)
                                        detailData.PKID = Convert.ToInt64(pkIDObj);
                                    object? nameObj = item.ContainsKey("AssetName") ? item["AssetName"] : null;
                                    if (nameObj != null)
                                        detailData.PKName = nameObj.ToString();

                                    object? treeNodeObj = item.ContainsKey("LogGroupID") ? item["LogGroupID"] : null;
                                    if (treeNodeObj != null)
                                        detailData.TreeNodeID = Convert.ToInt64(treeNodeObj);

                                    lstAssetInfo.Add(detailData);
                                }
                            }
                        }
                    }
                }

                // The modal opens only if at least one row passed the filters. A true result
                // reloads the grid from the API so the edits show; false or null leaves the grid
                // as it is.
                if (enBlocModal != null && lstAssetInfo.Count > 0)
                {
                    bool? modalResult = await enBlocModal.ShowPopup(lstAssetInfo, ignoresameObjectGroup ? 0 : assetGroupID);


                    if (modalResult == true)
                    {
                        this.DRARIRAReportGrid?.LoadDataFromAPI();
                    }
                }
            }
        }

        /// <summary>
        /// Opens the change history for the first selected asset, filtered to
        /// TypeOfUserChangeHistory.Asset. If nothing is selected, or the first item is not an
        /// ExpandoObject, the popup still opens with a null asset ID and name.
        /// </summary>
        private async Task OpenHistory()
        {
            if (this.DRARIRAReportGrid != null)
            {
                string? assetName = null;
                long? assetID = null;
                object? firstElementCheck = this.DRARIRAReportGrid.SelectedDataItems?.FirstOrDefault();
                if (firstElementCheck is ExpandoObject)
                {
                    IDictionary<string, Object?> dic = firstElementCheck as IDictionary<string, Object?>;
                    if (dic != null)
                    {
                        // These are direct casts of boxed values, so AssetName must hold a string
                        // and AssetID a boxed long, or null; any other type throws
                        // InvalidCastException.
                        assetName = dic.ContainsKey("AssetName") ? (string?)dic["AssetName"] : null;
                        assetID = dic.ContainsKey("AssetID") ? (long?)dic["AssetID"] : default(long?);
                    }
                }

                if (report_History_PopUp != null)
                {
                    await report_History_PopUp.ShowPopup(assetID, new List<DRARIRA.AssetDesk.API.Core.Enums.TypeOfUserChangeHistory>() { TypeOfUserChangeHistory.Asset }, assetName);
                }
            }
        }

        /// <summary>
        /// Supplied by an ancestor component; CountSelectedItems invokes it to show an error toast.
        /// </summary>
        [CascadingParameter]
        private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }

        /// <summary>
        /// Checks the selection before the open-in-tree item acts in en-bloc mode. More than one
        /// selected row shows a danger toast and opens nothing. Otherwise it sets
        /// gridSetting.OpenTreeEnbloc and awaits the grid's OpenTree. An empty selection also takes
        /// that branch, because Count() is then 0.
        /// </summary>
        private async Task CountSelectedItems(DRARIRADxReportGridExpando? grid)
        {
            if (grid != null && grid.SelectedDataItems != null)
            {
                if (grid.SelectedDataItems.Count() > 1)
                {
                    // Open an error ToastNotification to  tell user that he can opent only one asset in the tree
                    await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments()
                    {
                        Title = LocalizationReportRESX.ActionNotPossible, Text = LocalizationReportRESX.SelectOnlyOne, RenderStyle = ToastRenderStyle.Danger
                    });
                }
                else
                {
                    // The flag is set before OpenTree is awaited, and this class never sets it
                    // back to false.
                    if (this.gridSetting != null)
                        gridSetting.OpenTreeEnbloc = true;

                    await grid.OpenTree();
                }
            }
        }

    }
}
