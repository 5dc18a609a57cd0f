/*
 * A Blazor list page for service types that hands a generic report grid one GridSetting describing
 * everything it needs. The setting covers the data endpoint, a callback that builds the columns, a
 * callback that localizes rows, and the detail form to open, DetailServiceType. On initialization
 * the page first reads a boolean manager setting that decides whether a non-deductible cost column
 * exists, and only then builds the grid setting. Nothing renders until that setting exists. Rows
 * flagged as system entries are guarded by the IsDeleteAllowed callback.
 */
using DRARIRA.AssetDesk.Commercial.Detail;
using DRARIRA.Controls.Classes;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using DRARIRA.AssetDesk.Commercial.Logging;
using DRARIRA.AssetDesk.Commercial.Resources;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using Microsoft.JSInterop;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace DRARIRA.AssetDesk.Commercial.List
{
    public class ListServiceType : ComponentBase
    {
		#region Services
		[Inject]
		LocalizationDataHelper DBLocalizationData { get; set; }

		[Inject]
		SaleTaxHelper SaleTaxClassic { get; set; }

		[Inject]
		ADManagerSetHelper ADManagerSetClassic { get; set; }

		[Inject]
		NavigationManager Navigation { get; set; }

		[Inject]
		IJSRuntime JsRuntime { get; set; }

		[Inject]
		HttpClient httpClient { get; set; }

		[Inject]
		ApiHttpClientFactory apiHttpClient { get; set; }
		#endregion

		#region Properties
		GridSetting gridSetting { get; set; }

		private bool InvoicingEnableVATExemptCosts { get; set; }
        #endregion


        /// <summary>
        /// The manager setting is read before the grid setting is built, so CreateColumnSetting
        /// sees the final flag value, which defaults to false. If either step throws, the exception
        /// is logged and gridSetting stays null, so the page renders empty.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            try
            {
                InvoicingEnableVATExemptCosts = await ADManagerSetClassic.GetValueBool("InvoicingEnableVATExemptCosts", false);

                await Task.Run(() =>
                {
                    // The collection initializer for NewButtonRight adds 64 to the list the
                    // GridSetting already holds rather than assigning a new list.
                    gridSetting = new GridSetting
                    {
                        Name = "ListServiceType",
                        Caption = ADCommercialRESX.Title_ListServiceType,
                        GridUISettingID = 701,
                        RequestUri = "ServiceType/GetFullInfoList",
                        OnCreateColumnSetting = CreateColumnSetting,
                        FormDetailSet = CreateFormTemplateSetting(),
                        OpenTreeBtn = false,
                        NewButtonRight = { 64 },
                        DeleteButtonRight = 65,
                        OnAddLocalizationInJsonList = AddLocalizationInJsonList,
                    };
                });
            }
            catch (Exception ex)
            {
                LogToFileAssetDeskCommercial.LOGFILE._LogToFile(ex);
            }

        }


        /// <summary>
        /// Read the data for languages that are stored in the database
        /// </summary>
        /// <param name="lstDataJson"></param>
        /// <returns></returns>
        private async Task AddLocalizationInJsonList(List<Dictionary<string, object>> lstDataJson)
        {
            // The row list is localized in two passes, each described by a LocalizationDataSetting
            // that gives a table name and a key column. An exception in the first pass skips the
            // second, and it is only logged.
            try
            {
                LocalizationDataSetting localizationDataSetting;

                // Service type rows are matched by ServiceTypeID. The ServiceTypeName column is
                // paired with a property of the same name.
                localizationDataSetting = new LocalizationDataSetting
                {
                    TableName = "ServiceType",
                    PropNamePKID = "ServiceTypeID",
                    LstPropertiesDifferentNames = new List<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string, string>("ServiceTypeName", "ServiceTypeName") ,
                    }
                };

                await DBLocalizationData.ReadLocalizationInListExpando(lstDataJson, localizationDataSetting);




                // The second pass runs over the same rows against the DeviceType table keyed by
                // DeviceTypeID, pairing the AssetTypeName column with TypeName.
                localizationDataSetting = new LocalizationDataSetting
                {
                    TableName = "DeviceType",
                    PropNamePKID = "DeviceTypeID",
                    LstPropertiesDifferentNames = new List<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string, string>("AssetTypeName", "TypeName") ,
                    }
                };
                await DBLocalizationData.ReadLocalizationInListExpando(lstDataJson, localizationDataSetting);




            }
            catch (Exception ex)
            {
                LogToFileAssetDeskCommercial.LOGFILE._LogToFile(ex);
            }
        }

        /// <summary>
        /// Columns are added in display order. The standard "c4" format shows currency with four
        /// decimals. CostsNotDeductible sits between Costs and CostsWithTax only when the setting
        /// read during initialization is true.
        /// </summary>
        private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object>> lstgridData, Dictionary<string, TypeCode> dicColumnTypeCode = null, object lstUserDefInfosSettingIOModel = null)
        {
            GridColumnSettingList gridColumnSettingList = new(lstgridData, dicColumnTypeCode);

            gridColumnSettingList.Add("ServiceTypeName", ADCommercialRESX.ServiceType, true, null, "150px");
            gridColumnSettingList.Add("Description", ADCommercialRESX.Description, true, null, "150px");
            gridColumnSettingList.Add("Costs", ADCommercialRESX.Costs, true, "c4", "150px");
            if (InvoicingEnableVATExemptCosts)
            {
                gridColumnSettingList.Add("CostsNotDeductible", ADCommercialRESX.CostsNotDeductible, true, "c4", "150px");
            }

            gridColumnSettingList.Add("CostsWithTax", ADCommercialRESX.CostsWithTax, true, "c4", "150px");
            gridColumnSettingList.Add("TaxRate", ADCommercialRESX.TaxRate, false, null, "150px");
            gridColumnSettingList.Add("LastUpdate", ADCommercialRESX.LastUpdate, false, null, "150px");
            

            // User-defined field columns are appended only when the third argument really is a
            // List<UserDefInfosSettingIOModel>. Any other object is ignored.
            if (lstUserDefInfosSettingIOModel != null && lstUserDefInfosSettingIOModel is List<UserDefInfosSettingIOModel> listUserDefInfosSettingIOModel)
            {
                gridColumnSettingList.AddUserDefInfoFields(listUserDefInfosSettingIOModel, true);
            }

            return gridColumnSettingList.LstGridColumnSetting;
        }



        /// <summary>
        /// Built once inside the grid setting. FormDetailType tells the grid which component to
        /// create for a new or edited row, and PKName names the key column.
        /// </summary>
        private FormDetailSetting CreateFormTemplateSetting()
        {
            return new FormDetailSetting
            {
                RequestDeleteUri = "ServiceType",
                PKName = "ServiceTypeID",
                FormDetailType = typeof(DetailServiceType),
                FormDetailCaptionNew = ADCommercialRESX.New_ServiceType,
                FormDetailCaptionEdit = ADCommercialRESX.Edit_ServiceType,
                IsDeletedAllowed = IsDeleteAllowed,
                IsEditAllowed = IsDeleteAllowed
            };


        }


        /// <summary>
        /// Returns false only for dictionary rows whose SystemEntry value is present, non-null and
        /// converts to true. For example, a SystemEntry of true blocks the row, while a missing
        /// key, a false value or a row that is not a dictionary allows it.
        /// </summary>
        private bool IsDeleteAllowed(object dataitem)
        {
            if (dataitem is System.Collections.Generic.IDictionary<string, object> rowData)
            {

                if (rowData != null && rowData.ContainsKey("SystemEntry") && rowData["SystemEntry"] != null && Convert.ToBoolean(rowData["SystemEntry"]))
                {
                    return false;
                }

            }

            return true;

        }

        /// <summary>
        /// Renders nothing until initialization has produced gridSetting, so the grid never
        /// receives a null setting.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (gridSetting != null)
            {
                builder.OpenComponent<DRARIRADxReportGridExpando>(0);
                builder.AddAttribute(1, "GridSet", gridSetting);
                builder.CloseComponent();
            }
        }
	}
}
