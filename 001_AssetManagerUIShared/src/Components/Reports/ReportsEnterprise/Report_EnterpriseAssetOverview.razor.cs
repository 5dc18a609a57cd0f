/*
 * Configures a report grid listing assets below one tree node and adds a toolbar button that opens
 * change history for the selected row. OnInitializedAsync builds a single GridSetting whose
 * request path embeds treeNodeID. It registers CreateColumnSetting and CreateTotalSummarySetting
 * as callbacks that receive the row dictionaries and column type codes. Which columns exist
 * depends on the active license modules and on the user's RightsList, and each gate treats a null
 * license or null rights list as "not granted". OpenHistory reads the grid and popup references,
 * which are assigned outside this code, and works only when both are non-null.
 */
using AssetManagerUI.Logging;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Report;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.ReportsHistory;
using DRARIRA.Controls.Classes;
using DRARIRA.License;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using static AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX;

namespace AssetManagerUI.Shared.Components.Reports.ReportsEnterprise
{
	public partial class Report_EnterpriseAssetOverview
	{
		[Inject] LocalizationDataHelper DBLocalizationData { get; set; }
		[Inject] DictionaryHelper DBDictionary { get; set; }
		[Inject] ADManagerSetHelper ADManagerSetClassic { get; set; }

		[Inject] NavigationManager Navigation { get; set; }
		[Inject] IJSRuntime JsRuntime { get; set; }

		[Inject] ApiHttpClientFactory apiHttpClient { get; set; }
		[Inject] Blazored.LocalStorage.ILocalStorageService LocalStorage { get; set; }
		[Inject] HttpClient httpClient { get; set; }

		[Inject] ProtectedSessionStorage ProtectedSessionStore { get; set; }
		[Inject] ProtectedLocalStorage ProtectedLocalStore { get; set; }

		/// <summary>
		/// Read only once, when OnInitializedAsync builds RequestUri. A later change of this
		/// parameter does not change the path the grid setting carries.
		/// </summary>
		[Parameter]
		public long treeNodeID { get; set; }

		/// <summary>
		/// Every check against this list first tests for null, so a null list hides each
		/// rights-gated column block instead of throwing.
		/// </summary>
		[CascadingParameter]
		public List<int> RightsList { get; set; } = null;

		/// <summary>
		/// Although this is marked non-null, every use goes through ?. and compares with == true. A
		/// missing license object or missing module data therefore hides the module's columns.
		/// </summary>
		[CascadingParameter]
		public LicenseDataManagerAssetDesk LicenseData { get; set; } = null!;
	
		/// <summary>
		/// Built once in OnInitializedAsync. It stays null if that method throws, because the
		/// exception is logged and not rethrown.
		/// </summary>
		private GridSetting gridSetting = null!;

		/// <summary>
		/// OpenHistory reads the current selection from this grid. It is null-checked because
		/// nothing in this code assigns it.
		/// </summary>
		private DRARIRADxReportGridExpando DRARIRAReportGrid { get; set; }

		/// <summary>
		/// Target of the History toolbar button. OpenHistory skips the call when it is still null.
		/// </summary>
		private Report_History_PopUp report_History_PopUp = null!;
		
		/// <summary>
		/// Only configuration happens here: no data is loaded, and the request path is handed to
		/// the grid setting for later use.
		/// </summary>
		protected override async Task OnInitializedAsync()
		{
			// Any failure while building the settings is written to the log file and swallowed, so
			// the component still renders with whatever gridSetting holds.
			try
			{
				// The settings object and the toolbar are built together inside one awaited
				// delegate, so both are set before initialization completes.
				await Task.Run(() =>
				{
					// The same CreateTotalSummarySetting method is registered for both group
					// summaries and total summaries, so group rows and the footer get identical
					// sum and average items.
					this.gridSetting = new GridSetting()
					{
						Name = "EnterpriseAssetOverviewReport",
						Caption = AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.MenuEnterpriseassetoverview,
						GridUISettingID = (int)TypeOfAssetGridFunction.Default_EnterpriseAssetOverview,
						RequestUri = $"ReportEnterpriseOverview/{treeNodeID}",

						OnCreateColumnSetting = CreateColumnSetting,						
						OnCreateGroupSummarySetting = CreateTotalSummarySetting,
						OnCreateTotalSummarySetting = CreateTotalSummarySetting,
					};

					// One toolbar item is defined, and it starts a new group via BeginGroup.
					gridSetting.ToolbarSet = new ToolbarSetting()
					{
						Items = new List<ToolbarItemSetting>()
						{
							new ToolbarItemSetting()
							{
								// The item is flagged AutoEnableBySelectionChanged. OpenHistory
								// also works with no selection and then passes a null asset ID and
								// name to the popup.
								Text = AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.History,
								AutoEnableBySelectionChanged = true,
								BeginGroup = true,
								Click = EventCallback.Factory.Create<DevExpress.Blazor.ToolbarItemClickEventArgs>(this, async (e) =>
								{
									await OpenHistory();
								})
							},
						}
					};
				});
			}
			catch (Exception ex)
			{
				// Logged exceptions include failures from the resource lookups for captions and
				// texts.
				LogToFileManager.LOGFILE._LogToFile(ex);
			}
		}

		/// <summary>
		/// Adds columns in the exact order of the calls below, grouped into the asset, info,
		/// commercial and localization bands, then user-defined fields. The third parameter is
		/// typed object and is used only when it is a List&lt;UserDefInfosSettingIOModel&gt;; any
		/// other type or null adds no user-defined fields.
		/// </summary>
		private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object>> lstgridData, Dictionary<string, TypeCode> dicColumnTypeCode = null!, object lstUserDefInfosSettingIOModel = null!)
		{
			// The helper gets the raw rows and the column type map up front, so each later Add
			// only names the field, caption and options.
			GridColumnSettingList gridColumnExpandoList = new(lstgridData, dicColumnTypeCode);

			// Asset band. Calls without isVisible: false add visible columns; the rest are added
			// but hidden.
			gridColumnExpandoList.Add(gridBandAsset, nameof(ReportEnterpriseAssetCommercialIOModel.AssetStatus), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.AssetStatus);
			gridColumnExpandoList.Add(gridBandAsset, nameof(ReportEnterpriseAssetCommercialIOModel.AssetName), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.AssetName);
			gridColumnExpandoList.Add(gridBandAsset, nameof(ReportEnterpriseAssetCommercialIOModel.AssetTypeName), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.AssetType);
			gridColumnExpandoList.Add(gridBandAsset, nameof(ReportEnterpriseAssetCommercialIOModel.AssetGroupName), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.AssetGroup, isVisible: false);
			gridColumnExpandoList.Add(gridBandAsset, nameof(ReportEnterpriseAssetCommercialIOModel.Model), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.Model);
			gridColumnExpandoList.Add(gridBandAsset, nameof(ReportEnterpriseAssetCommercialIOModel.Manufacturer), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.Manufacturer);
			gridColumnExpandoList.Add(gridBandAsset, nameof(ReportEnterpriseAssetCommercialIOModel.Equipment), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.Equipment, isVisible: false);
			gridColumnExpandoList.Add(gridBandAsset, nameof(ReportEnterpriseAssetCommercialIOModel.SerialNo), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.SerialNo, isVisible: false);
			gridColumnExpandoList.Add(gridBandAsset, nameof(ReportEnterpriseAssetCommercialIOModel.HeightCM), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.HeightCM, isVisible: false);
			gridColumnExpandoList.Add(gridBandAsset, nameof(ReportEnterpriseAssetCommercialIOModel.WidthCM), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.WidthCM, isVisible: false);
			gridColumnExpandoList.Add(gridBandAsset, nameof(ReportEnterpriseAssetCommercialIOModel.LengthCM), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.LengthCM, isVisible: false);
			gridColumnExpandoList.Add(gridBandAsset, nameof(ReportEnterpriseAssetCommercialIOModel.Notice), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.Notice, isVisible: false);
			gridColumnExpandoList.Add(gridBandAsset, nameof(ReportEnterpriseAssetCommercialIOModel.Description), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.Description, isVisible: false);
			gridColumnExpandoList.Add(gridBandAsset, nameof(ReportEnterpriseAssetCommercialIOModel.PrimOwner), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.PrimOwner, isVisible: false);
			gridColumnExpandoList.Add(gridBandAsset, nameof(ReportEnterpriseAssetCommercialIOModel.Monitor), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.Monitor, isVisible: false);
			gridColumnExpandoList.Add(gridBandAsset, nameof(ReportEnterpriseAssetCommercialIOModel.MonPlugAndPlayID), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.MonPlugAndPlayID, isVisible: false);

			// Info band. Both physical/virtual flags are always added, hidden.
			gridColumnExpandoList.Add(gridBandInfo, nameof(ReportEnterpriseAssetCommercialIOModel.IsPhysical), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.IsPhysical, isVisible: false);
			gridColumnExpandoList.Add(gridBandInfo, nameof(ReportEnterpriseAssetCommercialIOModel.IsVirtual), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.IsVirtual, isVisible: false);
			// ResponsibleEmployee exists only when the employee reference module is active. The ==
			// true comparison turns a null from either ?. step into false.
			if (LicenseData?.GetModuleData(TypeOfLicenseModuleAssetDesk.EmployeeReferenceModule)?.IsActive == true)
			{
				gridColumnExpandoList.Add(gridBandInfo, nameof(ReportEnterpriseAssetCommercialIOModel.ResponsibleEmployee), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.ResponsibleEmployee);
			}
			gridColumnExpandoList.Add(gridBandInfo, nameof(ReportEnterpriseAssetCommercialIOModel.SMBiosVersion), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.SMBiosVersion, isVisible: false);

			//Commercial
			if (LicenseData?.GetModuleData(TypeOfLicenseModuleAssetDesk.CommercialModule)?.IsActive == true)
			{
				// InventoryNo needs only the commercial module; every other commercial column
				// below also needs a specific right.
				gridColumnExpandoList.Add(gridBandCommercial, nameof(ReportEnterpriseAssetCommercialIOModel.InventoryNo), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.InventoryNo);
				// Read_CommercialFinance is tested in three separate blocks interleaved with other
				// rights, which fixes the column order. For example, a user with Finance and
				// CostCenter rights but not ServiceOwning gets: InventoryNo, the four columns
				// here, the PurchaseAt…MaintenanceEndRemindAt block, the cost center block, then
				// CostUnit…SaleOrderNumber.
				if (RightsList != null && RightsList.Contains((int)TypeOfRight.Read_CommercialFinance))
				{
					gridColumnExpandoList.Add(gridBandCommercial, nameof(ReportEnterpriseAssetCommercialIOModel.CommercialDescription), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.CommercialDescription, isVisible: false);
					gridColumnExpandoList.Add(gridBandCommercial, nameof(ReportEnterpriseAssetCommercialIOModel.FinanceTypeName), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.FinanceTypeName);
					gridColumnExpandoList.Add(gridBandCommercial, nameof(ReportEnterpriseAssetCommercialIOModel.Vendor), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.Vendor);
					gridColumnExpandoList.Add(gridBandCommercial, nameof(ReportEnterpriseAssetCommercialIOModel.Percent), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.Percent, isVisible: false);
				}
				// ServiceTypeName uses the ServiceTypeNameDefault caption and is added hidden.
				if (RightsList != null && RightsList.Contains((int)TypeOfRight.Read_CommercialServiceOwning))
				{
					gridColumnExpandoList.Add(gridBandCommercial, nameof(ReportEnterpriseAssetCommercialIOModel.ServiceTypeName), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.ServiceTypeNameDefault, isVisible: false);
				}
				// Same Finance right as above. These dates and prices are the columns
				// CreateTotalSummarySetting sums or averages.
				if (RightsList != null && RightsList.Contains((int)TypeOfRight.Read_CommercialFinance))
				{
					gridColumnExpandoList.Add(gridBandCommercial, nameof(ReportEnterpriseAssetCommercialIOModel.PurchaseAt), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.PurchaseAt);
					gridColumnExpandoList.Add(gridBandCommercial, nameof(ReportEnterpriseAssetCommercialIOModel.AgeInMonth), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.AgeInMonth);
					gridColumnExpandoList.Add(gridBandCommercial, nameof(ReportEnterpriseAssetCommercialIOModel.AgeHardwareInMonth), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.AgeHardwareInMonth, isVisible: false);
					gridColumnExpandoList.Add(gridBandCommercial, nameof(ReportEnterpriseAssetCommercialIOModel.ManufacturerDate), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.ManufacturerDate, isVisible: false);
					gridColumnExpandoList.Add(gridBandCommercial, nameof(ReportEnterpriseAssetCommercialIOModel.TaxRate), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.TaxRate);
					gridColumnExpandoList.Add(gridBandCommercial, nameof(ReportEnterpriseAssetCommercialIOModel.OutAt), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.OutAt);
					gridColumnExpandoList.Add(gridBandCommercial, nameof(ReportEnterpriseAssetCommercialIOModel.PurchasePrice), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.PurchasePrice);
					// Unlike its neighbours, this call passes the options positionally: "150px"
					// and an explicit TypeCode.Decimal.
					gridColumnExpandoList.Add(gridBandCommercial, nameof(ReportEnterpriseAssetCommercialIOModel.PurchasePriceWithTax), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.PurchasePriceWithTax, true, null, "150px", true, TypeCode.Decimal);
					gridColumnExpandoList.Add(gridBandCommercial, nameof(ReportEnterpriseAssetCommercialIOModel.MonthlyCosts), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.MonthlyCosts, isVisible: false);
					// Same positional form as PurchasePriceWithTax, except the first extra
					// argument is false instead of true.
					gridColumnExpandoList.Add(gridBandCommercial, nameof(ReportEnterpriseAssetCommercialIOModel.MonthlyCostsWithTax), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.MonthlyCostsWithTax, false, null, "150px", true, TypeCode.Decimal);
					gridColumnExpandoList.Add(gridBandCommercial, nameof(ReportEnterpriseAssetCommercialIOModel.WarrantyEndAt), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.WarrantyEndAt);
					gridColumnExpandoList.Add(gridBandCommercial, nameof(ReportEnterpriseAssetCommercialIOModel.WarrantyEndRemindAt), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.WarrantyEndRemindAt, isVisible: false);
					gridColumnExpandoList.Add(gridBandCommercial, nameof(ReportEnterpriseAssetCommercialIOModel.MaintenanceEndAt), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.MaintenanceEndAt, isVisible: false);
					gridColumnExpandoList.Add(gridBandCommercial, nameof(ReportEnterpriseAssetCommercialIOModel.MaintenanceEndRemindAt), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.MaintenanceEndRemindAt, isVisible: false);				
				}
				// Cost center and company code columns depend on their own right, independent of
				// Finance.
				if (RightsList != null && RightsList.Contains((int)TypeOfRight.Read_CommercialCostCenter))
				{
					gridColumnExpandoList.Add(gridBandCommercial, nameof(ReportEnterpriseAssetCommercialIOModel.CostCenterName), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.CostCenterName);
					gridColumnExpandoList.Add(gridBandCommercial, nameof(ReportEnterpriseAssetCommercialIOModel.CostCenterDescription), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.CostCenterDescription, isVisible: false);
					gridColumnExpandoList.Add(gridBandCommercial, nameof(ReportEnterpriseAssetCommercialIOModel.CompanyCodeCode), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.CompanyCodeCode);
					gridColumnExpandoList.Add(gridBandCommercial, nameof(ReportEnterpriseAssetCommercialIOModel.CompanyCodeName), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.CompanyCodeName, isVisible: false);
					gridColumnExpandoList.Add(gridBandCommercial, nameof(ReportEnterpriseAssetCommercialIOModel.CompanyCodeDescription), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.CompanyCodeDescription, isVisible: false);
				}
				// Third Finance-gated block. It is placed after the cost center columns, so these
				// columns appear after them.
				if (RightsList != null && RightsList.Contains((int)TypeOfRight.Read_CommercialFinance))
				{
					gridColumnExpandoList.Add(gridBandCommercial, nameof(ReportEnterpriseAssetCommercialIOModel.CostUnit), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.CostUnit, isVisible: false);
					gridColumnExpandoList.Add(gridBandCommercial, nameof(ReportEnterpriseAssetCommercialIOModel.AssetNo), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.AssetNo);
					gridColumnExpandoList.Add(gridBandCommercial, nameof(ReportEnterpriseAssetCommercialIOModel.AfAIsActive), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.AfAIsActive, isVisible: false);
					gridColumnExpandoList.Add(gridBandCommercial, nameof(ReportEnterpriseAssetCommercialIOModel.LeasingIsActive), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.LeasingIsActive, isVisible: false);
					gridColumnExpandoList.Add(gridBandCommercial, nameof(ReportEnterpriseAssetCommercialIOModel.LeasingVendor), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.LeasingVendor, isVisible: false);
					gridColumnExpandoList.Add(gridBandCommercial, nameof(ReportEnterpriseAssetCommercialIOModel.OrderNumber), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.OrderNumber);
					gridColumnExpandoList.Add(gridBandCommercial, nameof(ReportEnterpriseAssetCommercialIOModel.DeliveryDate), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.DeliveryDate, isVisible: false);
					gridColumnExpandoList.Add(gridBandCommercial, nameof(ReportEnterpriseAssetCommercialIOModel.DeliveryNote), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.DeliveryNote);
					gridColumnExpandoList.Add(gridBandCommercial, nameof(ReportEnterpriseAssetCommercialIOModel.InvoiceNo), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.InvoiceNo);
					gridColumnExpandoList.Add(gridBandCommercial, nameof(ReportEnterpriseAssetCommercialIOModel.InvoiceAt), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.InvoiceAt, isVisible: false);
					gridColumnExpandoList.Add(gridBandCommercial, nameof(ReportEnterpriseAssetCommercialIOModel.ExtOrderNumber), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.ExtOrderNumber, isVisible: false);
					gridColumnExpandoList.Add(gridBandCommercial, nameof(ReportEnterpriseAssetCommercialIOModel.SaleOrderNumber), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.SaleOrderNumber, isVisible: false);
				}
			}

			//Localizations
			if (LicenseData?.GetModuleData(TypeOfLicenseModuleAssetDesk.EmployeeReferenceModule)?.IsActive == true)
			{
				// Location columns need both the employee reference module, checked the same way
				// as for ResponsibleEmployee, and the ContainerProjection right. Visibility is
				// passed explicitly for each column.
				if (RightsList != null && RightsList.Contains((int)TypeOfRight.ContainerProjection))
				{
					gridColumnExpandoList.Add(gridBandLocalization, nameof(ReportEnterpriseAssetCommercialIOModel.Location), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.Location, isVisible: true);
					gridColumnExpandoList.Add(gridBandLocalization, nameof(ReportEnterpriseAssetCommercialIOModel.Building), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.Building, isVisible: true);
					gridColumnExpandoList.Add(gridBandLocalization, nameof(ReportEnterpriseAssetCommercialIOModel.Floor), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.Floor, isVisible: false);
					gridColumnExpandoList.Add(gridBandLocalization, nameof(ReportEnterpriseAssetCommercialIOModel.Room), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.Room, isVisible: true);
					gridColumnExpandoList.Add(gridBandLocalization, nameof(ReportEnterpriseAssetCommercialIOModel.RoomType), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.RoomType, isVisible: false);
					gridColumnExpandoList.Add(gridBandLocalization, nameof(ReportEnterpriseAssetCommercialIOModel.Department), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.Department, isVisible: true);
					gridColumnExpandoList.Add(gridBandLocalization, nameof(ReportEnterpriseAssetCommercialIOModel.Employee), AssetManagerUI.Shared.Components.Reports.Resources.LocalizationReportRESX.Employee, isVisible: true);
				}
			}

			//UserDefInfo
			if (RightsList != null && RightsList.Contains((int)TypeOfRight.UserDefinedSymbols) && lstUserDefInfosSettingIOModel != null && lstUserDefInfosSettingIOModel is List<UserDefInfosSettingIOModel> lstUserDefinedInfosSetting)
			{
				// Runs only when the user has the UserDefinedSymbols right and the third argument
				// matched the list type in the pattern check above.
				gridColumnExpandoList.AddUserDefInfoFields(lstUserDefinedInfosSetting, true);
			}
			// The helper's accumulated list is returned, so its order is the order of the Add
			// calls that ran.
			return gridColumnExpandoList.LstGridColumnSetting;
		}

		/// <summary>
		/// Builds summaries from fixed field names whether or not CreateColumnSetting added those
		/// columns. Without the Finance right, all six summaries refer to columns that were never
		/// created.
		/// </summary>
		private List<GridSummarySetting> CreateTotalSummarySetting(List<Dictionary<string, object>> lstgridData, Dictionary<string, TypeCode> dicColumnTypeCode = null)
		{
			// Like the column helper, it receives the rows and type map so entries can rely on
			// them.
			GridSummarySettingList gridSummarySetting = new(lstgridData, dicColumnTypeCode);

			// The four money fields are summed with a decimal type code; the trailing true is
			// passed only for these sums.
			gridSummarySetting.Add(nameof(ReportEnterpriseAssetCommercialIOModel.PurchasePrice), null, null, TypeCode.Decimal, DevExpress.Blazor.GridSummaryItemType.Sum, true);
			gridSummarySetting.Add(nameof(ReportEnterpriseAssetCommercialIOModel.PurchasePriceWithTax), null, null, TypeCode.Decimal, DevExpress.Blazor.GridSummaryItemType.Sum, true);
			gridSummarySetting.Add(nameof(ReportEnterpriseAssetCommercialIOModel.MonthlyCosts), null, null, TypeCode.Decimal, DevExpress.Blazor.GridSummaryItemType.Sum, true);
			gridSummarySetting.Add(nameof(ReportEnterpriseAssetCommercialIOModel.MonthlyCostsWithTax), null, null, TypeCode.Decimal, DevExpress.Blazor.GridSummaryItemType.Sum, true);
			// The two age fields are averaged with the "n2" format string. In .NET numeric
			// formatting that means two decimals with group separators, e.g. ages 10, 12 and 15
			// average 12.333… and show as 12.33. No type code is given here.
			gridSummarySetting.Add(nameof(ReportEnterpriseAssetCommercialIOModel.AgeInMonth), null, "n2", null, DevExpress.Blazor.GridSummaryItemType.Avg, false);
			gridSummarySetting.Add(nameof(ReportEnterpriseAssetCommercialIOModel.AgeHardwareInMonth), null, "n2", null, DevExpress.Blazor.GridSummaryItemType.Avg, false);

			return gridSummarySetting.LstGridSummarySetting;
		}

		/// <summary>
		/// Takes the first selected grid row, reads its AssetName and AssetID, and shows the
		/// history popup for that asset, limited to the three change-history types listed.
		/// </summary>
		private async Task OpenHistory()
		{
			// With no grid reference, the method does nothing, not even open the popup.
			if (DRARIRAReportGrid != null)
			{
				// Both values stay null when nothing is selected, and the popup is then still
				// opened with null arguments.
				string? name = null;
				long? assetID = null;

				// Only the first selected item is used, so with several rows selected the others
				// are ignored. Items that are not ExpandoObject yield null here.
				System.Dynamic.ExpandoObject selectedRow = DRARIRAReportGrid.SelectedDataItems?.FirstOrDefault() as ExpandoObject;
				if (selectedRow != null)
				{
					// ExpandoObject implements IDictionary<string, object>, which allows key
					// lookups by property name.
					IDictionary<string, object> eoDict = selectedRow as IDictionary<string, object>;

					// Each key is checked before indexing, so a missing column gives null instead
					// of KeyNotFoundException.
					name = eoDict.ContainsKey(nameof(ReportEnterpriseAssetCommercialIOModel.AssetName)) ? (string)eoDict[nameof(ReportEnterpriseAssetCommercialIOModel.AssetName)] : null;
					// The unboxing cast requires the stored AssetID to be a boxed long or null. A
					// boxed int or any other numeric type throws InvalidCastException, which this
					// method does not catch.
					assetID = eoDict.ContainsKey(nameof(ReportEnterpriseAssetCommercialIOModel.AssetID)) ? (long?)eoDict[nameof(ReportEnterpriseAssetCommercialIOModel.AssetID)] : default(long?);
				}

				// When the popup reference is missing, the values read above are discarded.
				if (report_History_PopUp != null)
				{
					// The history types are fixed here. The asset ID and name come from the
					// selection, or are null without one.
					await report_History_PopUp.ShowPopup(assetID, new List<TypeOfUserChangeHistory>()
									{
										TypeOfUserChangeHistory.UserAdminAsset_CarManagement,
										TypeOfUserChangeHistory.UserAdminAsset_ComputersOnline,
										TypeOfUserChangeHistory.UserAdminAsset_ERPModule,
									}, name);
				}
			}
		}
	}
}
