/*
 * Shows a tree list of the software catalog entries and license allocations linked to one object.
 * OnParametersSetAsync builds a TreeListSetting once per DetailDataInfo, using this component's
 * type name in the shared DetailDataInfo.LstNotReload list as a marker to skip repeat builds.
 * OnInitializedAsync clears that marker so a new instance can build again. The setting carries the
 * data request URI, which is made from NodeType and PKID, and two callbacks: CreateColumnSetting
 * defines the columns and CustomizeElement colours rows. BuildRenderTree renders
 * DRARIRADxReportTreeListExpando with the setting only after the setting exists.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.IOModels;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRATreeList;
using DRARIRA.AssetDesk.Controls.Resources;
using DRARIRA.AssetDesk.LicenseManagement.Resources;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.LicenseManagement.Detail
{
    public class SoftwareCatalogToObjectTreeList : ComponentBase
    {
        /// <summary>
        /// Stays null until OnParametersSetAsync assigns it, and BuildRenderTree renders nothing
        /// while it is null.
        /// </summary>
        private TreeListSetting? treelistSetting;

        [Parameter]
        public FormDetailBaseData DetailDataInfo { get; set; }


        /// <summary>
        /// Removing the marker here means a marker left by an earlier instance that shared the same
        /// DetailDataInfo does not block the first OnParametersSetAsync of this new instance.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(GetType().Name))
            {
                DetailDataInfo.LstNotReload.Remove(GetType().Name);
            }
            await base.OnInitializedAsync();
        }

        /// <summary>
        /// Blazor can call this many times. Only the first call after the marker is cleared builds
        /// the setting, and later calls return early while the marker is still in the list.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            if (DetailDataInfo == null)
                return;

            if (DetailDataInfo.LstNotReload.Contains(GetType().Name))
            {
                //Někdy se načítá Form dvakrát a na druhý pokus je vše null
                //Tímto se zabrání z dvojímu volání formy - v practice k chybě "Postgres Connection Error"
                return;
            }
            else
            {
                // The marker is added before the build runs. If the build throws, the marker stays
                // and later parameter updates do not retry until OnInitializedAsync runs again.
                DetailDataInfo.LstNotReload.Add(GetType().Name);
            }

            try
            {
                // The null check is repeated inside the delegate because the build runs on a
                // thread pool thread.
                await Task.Run(() =>
                {
                    if (DetailDataInfo == null)
                        return;

                    // KeyFieldName and ParentKeyFieldName name the row fields that link each row
                    // to its parent. RequestUri takes the integer value of NodeType and then PKID:
                    // for example, NodeType value 3 and PKID 42 give
                    // "SWCatalogToObject/GetSWListExpandoById/3/42".
                    treelistSetting = new TreeListSetting
                    {
                        Name = "SWCatalogReport",
                        KeyFieldName = "SWCatalogToObjectID",
                        ParentKeyFieldName = "ParentSWCatalogToObjectID",
                        Caption = ADLicenseManagementRESX.CaptionSWCatalogToObject,
                        GridUISettingID = 48,
                        RequestUri = $"SWCatalogToObject/GetSWListExpandoById/{(int)NodeType}/{DetailDataInfo.PKID}",
                        OnCustomizeElement = CustomizeElement,
                        OnCreateColumnSetting = CreateColumnSetting,
                        DxTreeListDivStyleContainer = "overflow: overlay !important;",
                        DxTreeListDivClass = "h-historyHeight",
                        OpenTreeBtn = false,
                        AllowPrintAndExport = false,
                        ShowCounterInHeader = true,
                    };
                });
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed. On a first build, treelistSetting stays
                // null and the component renders nothing.
                Logging.LogToFileAssetDeskLicenseManagement.LOGFILE._LogToFile(ex);
            }
        }


        [CascadingParameter]
        private DRARIRAPopupMessageBox PopupMessageBox { get; set; }
        /// <summary>
        /// Its integer value becomes the first variable segment of the tree list's request URI.
        /// </summary>
        [Parameter]
        public ConnectedNodeType NodeType { get; set; }

        /// <summary>
        /// Wraps the loaded rows and column type codes in a TreeListColumnSettingList, then adds
        /// each field under a band caption given as the first argument. The same caption resources
        /// Key and Name appear in both the product band and the license band, so the band tells
        /// them apart.
        /// </summary>
        private List<TreeListColumnSetting> CreateColumnSetting(List<Dictionary<string, object>> lstgridData, Dictionary<string, TypeCode> dicColumnTypeCode = null, object lstUserDefInfosSettingIOModel = null)
        {
            TreeListColumnSettingList result = new(lstgridData, dicColumnTypeCode);

            //Product info
            result.Add(ADLicenseManagementRESX.gridBandProduct, "SWCatalog_ProdName", ADLicenseManagementRESX.Name, true);
            result.Add(ADLicenseManagementRESX.gridBandProduct, "SWCatalog_ProdVersion", ADLicenseManagementRESX.Version, true);
            result.Add(ADLicenseManagementRESX.gridBandProduct, "SWCatalog_ProdLanguage", ADLicenseManagementRESX.Language, true);
            result.Add(ADLicenseManagementRESX.gridBandProduct, "SWCatalog_ProdVendor", ADLicenseManagementRESX.Vendor, true);
            result.Add(ADLicenseManagementRESX.gridBandProduct, "SWCatalog_IsLicenseRequired", ADLicenseManagementRESX.IsLicenseRequired, false);
            result.Add(ADLicenseManagementRESX.gridBandProduct, "SWCategory_CategoryName", ADLicenseManagementRESX.Category, true, null, "250");
            result.Add(ADLicenseManagementRESX.gridBandProduct, "SWCatalog_SupportTo", ADLicenseManagementRESX.SupportTo, false, null, "250");
            result.Add(ADLicenseManagementRESX.gridBandProduct, "SWLicenseMetric_SWLicenseMetricName", ADLicenseManagementRESX.Metric, true);
            result.Add(ADLicenseManagementRESX.gridBandProduct, "ProductKey", ADLicenseManagementRESX.Key, true);
            result.Add(ADLicenseManagementRESX.gridBandProduct, "IsCoveredByDataCenter", ADLicenseManagementRESX.IsCoveredByDataCenter, false, toolTip: ADLicenseManagementRESX.IsCoveredByDataCenterToolTip);
            result.Add(ADLicenseManagementRESX.gridBandProduct, "IsSecondaryUse", ADLicenseManagementRESX.IsSecondaryUse, false);
            result.Add(ADLicenseManagementRESX.gridBandProduct, "IsCoveredByBundle", ADLicenseManagementRESX.IsCoveredByBundle, false);
            result.Add(ADLicenseManagementRESX.gridBandProduct, "Mapping", ADLicenseManagementRESX.IsAutoallocate, true, toolTip: ADLicenseManagementRESX.IsAutoallocateToolTip);

            //License Info
            result.Add(ADLicenseManagementRESX.gridBandLicense, "LicenseNo", ADLicenseManagementRESX.Key, true);
            result.Add(ADLicenseManagementRESX.gridBandLicense, "SWLicenses_InventoryNo", ADLicenseManagementRESX.Inventory, true);
            result.Add(ADLicenseManagementRESX.gridBandLicense, "SWLicensesSWCatalog_ProdName", ADLicenseManagementRESX.Name, true);
            result.Add(ADLicenseManagementRESX.gridBandLicense, "SWLicenseGroup_LicenseGroupName", ADLicenseManagementRESX.Group, true);
            result.Add(ADLicenseManagementRESX.gridBandLicense, "SWLicenses_AllocationPeriod", ADLicenseManagementRESX.Period, true);
            result.Add(ADLicenseManagementRESX.gridBandLicense, "ProductNo", ADLicenseManagementRESX.ProductNumber, true);
            result.Add(ADLicenseManagementRESX.Rule, "SWLicensesRule_IsAutoallocate", ADLicenseManagementRESX.LicenseRule_IsAutoallocate, true, 
                toolTip: ADLicenseManagementRESX.LicenseRule_IsAutoallocateToolTip);
            result.Add(ADLicenseManagementRESX.Rule, "SWLicensesRule_IsUpgrade", ADLicenseManagementRESX.LicenseRule_IsUpgrade, true, 
                toolTip: ADLicenseManagementRESX.LicenseRule_IsUpgradeToolTip);
            result.Add(ADLicenseManagementRESX.Rule, "SWLicensesRule_IsBackupLicense", ADLicenseManagementRESX.LicenseRule_IsBackupLicense, false, 
                toolTip: ADLicenseManagementRESX.LicenseRule_IsBackupLicenseToolTip);
            result.Add(ADLicenseManagementRESX.Rule, "SWLicensesRule_IsTestLicense", ADLicenseManagementRESX.LicenseRule_IsTestLicense, false, 
                toolTip: ADLicenseManagementRESX.LicenseRule_IsTestLicenseToolTip);
            result.Add(ADLicenseManagementRESX.Rule, "SWLicensesRule_IsSecondaryUseRight", ADLicenseManagementRESX.LicenseRule_IsSecondaryUseRight, false, 
                toolTip: ADLicenseManagementRESX.LicenseRule_IsSecondaryUseRightToolTip);
            result.Add(ADLicenseManagementRESX.Rule, "SWLicensesRule_IsServerDataCenterLicense", ADLicenseManagementRESX.LicenseRule_IsServerDataCenter, false,
                toolTip: ADLicenseManagementRESX.LicenseRule_IsServerDataCenterToolTip);
            result.Add(ADLicenseManagementRESX.Rule, "SWLicensesRule_IsServerStandardLicense", ADLicenseManagementRESX.LicenseRule_IsServerStandard, false, 
                toolTip: ADLicenseManagementRESX.LicenseRule_IsServerStandardToolTip);
            result.Add(ADLicenseManagementRESX.Rule, "SWLicensesRule_IsUnlimitedLicense", ADLicenseManagementRESX.LicenseRule_IsUnlimitedLicense, false, 
                toolTip: ADLicenseManagementRESX.LicenseRule_IsUnlimitedLicenseToolTip);
            result.Add(ADLicenseManagementRESX.Rule, "SWLicensesRule_IsBundleDowngradeLicense", ADLicenseManagementRESX.LicenseRule_IsBundleDowngrade, true, 
                toolTip: ADLicenseManagementRESX.LicenseRule_IsBundleDowngradeToolTip);
            result.Add(ADLicenseManagementRESX.Rule, "SWLicensesRule_IsOEMLicense", ADLicenseManagementRESX.LicenseRule_IsOEMLicense, false, 
                toolTip: ADLicenseManagementRESX.LicenseRule_IsOEMLicenseToolTip);
            // These two fields go under their own CountLicenses band instead of the license band.
            result.Add(ADLicenseManagementRESX.CountLicenses, "LicRequirement", ADLicenseManagementRESX.Requirement, true);
            result.Add(ADLicenseManagementRESX.CountLicenses, "LicQuantity", ADLicenseManagementRESX.Allocated, true);
            // The date fields are grouped under the Date band.
            result.Add(ADLicenseManagementRESX.Date, "InstalledAt", ADLicenseManagementRESX.InstalledAt, true);
            result.Add(ADLicenseManagementRESX.Date, "LicAllocatedAt", ADLicenseManagementRESX.AllocatedAt, true);

            // Returns the list the wrapper built up from the Add calls above.
            return result.LstTreeListColumnSetting;
        }

        /// <summary>
        /// Renders nothing until OnParametersSetAsync has produced treelistSetting. The sequence
        /// numbers 0 and 1 are fixed because there is only one branch.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (treelistSetting != null)
            {
                builder.OpenComponent<DRARIRADxReportTreeListExpando>(0);
                // The parameter name is a string and must match the TreeListSet property of
                // DRARIRADxReportTreeListExpando.
                builder.AddComponentParameter(1, "TreeListSet", treelistSetting);
                builder.CloseComponent();
            }
        }

        [Inject]
        LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject]
        private NavigationManager Navigation { get; set; }
        [Inject]
        private IJSRuntime JsRuntime { get; set; }
        [Inject]
        private HttpClient httpClient { get; set; }
        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; }

        /// <summary>
        /// Starts with an empty response model, and RowColor defaults to red.
        /// </summary>
        public class SWCatalogToObjectData
        {
            public SWCatalogToObject_SWResponseModel swCatalog { get; set; } = new SWCatalogToObject_SWResponseModel();
            public Color RowColor { get; set; } = Color.Red;
        }

        /// <summary>
        /// Applied per element, but only data rows are styled. The row's SWCategory_Color value is
        /// read as an integer ARGB through its string form. For example, -16776961 (0xFF0000FF)
        /// gives A=255, R=0, G=0, B=255 and the style "color: rgba(0,0,255,255);", with alpha
        /// written as the 0–255 byte.
        /// </summary>
        public void CustomizeElement(TreeListCustomizeElementEventArgs e)
        {
            // Any exception, such as a colour string that does not parse as Int32, is swallowed so
            // the row keeps its default style.
            try
            {
                if (e.ElementType != TreeListElementType.DataRow)
                    return;

                // Only items that implement IDictionary<string, object> are looked at. Other
                // items, and null items, leave the row unstyled.
                var editor = e.TreeList.GetDataItem(e.VisibleIndex);
                if (editor == null)
                    return;

                if (editor is IDictionary<string, object> templateinfo)
                {
                    #region Formát Data

                    //Pokud nemá vlostnost, tak se to ignoruje atd
                    if (!templateinfo.ContainsKey("SWCategory_Color"))
                        return;

                    object? color = templateinfo["SWCategory_Color"];

                    if (color != null)
                    {
                        // For a colour built from an ARGB value, Color.Name is that value in
                        // hexadecimal. A stored 0 therefore has the name "0" and is treated as not
                        // set.
                        Color c = Color.FromArgb(Convert.ToInt32(color.ToString()));
                        //Pokud není nastavena
                        if (c.Name != "0")
                        {
                            e.Style =
                                "color: rgba(" +
                                c.R.ToString() + "," +
                                c.G.ToString() + "," +
                                c.B.ToString() + "," +
                                c.A.ToString() + ");";
                        }
                    }

                    #endregion
                }

            }
            catch
            {
            }


        }
    }
}
