/*
 * Shows the software catalog entries linked to one object as a DevExpress tree list and configures
 * that list once per parameter set. OnParametersSetAsync builds a TreeListSetting whose request
 * URI comes from NodeType and DetailDataInfo.PKID. It wires three callbacks into that setting:
 * column creation, localization of loaded rows, and per-cell text coloring by category. The
 * component's type name in DetailDataInfo.LstNotReload acts as a guard: while present, later
 * parameter updates skip the rebuild, and OnInitializedAsync clears it so a new instance builds
 * again. Errors are logged to file, except in cell styling, where they are swallowed.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using System.Drawing;

namespace DRARIRA.AssetDesk.LicenseManagement.Detail
{
    public partial class SoftwareCatalogToObjectTreeListWithType
    {
        /// <summary>
        /// Injected helper whose ReadLocalizationInListExpando is awaited twice in
        /// AddLocalizationInJsonList, once for each table setting.
        /// </summary>
        [Inject]
        private Controls.LocalizationDataHelper DBLocalizationData { get; set; }
        /// <summary>
        /// Pairs a catalog response model with a row color; a new instance starts with an empty
        /// model and Color.Red.
        /// </summary>
        public class SWCatalogToObjectData
        {
            public SWCatalogToObject_SWResponseModel swCatalog { get; set; } = new SWCatalogToObject_SWResponseModel();
            public Color RowColor { get; set; } = Color.Red;
        }

        /// <summary>
        /// Stays null until OnParametersSetAsync gets past both of its guards. It keeps its last
        /// value when building throws.
        /// </summary>
        private TreeListSetting treelistSetting;

        [Parameter]
        public FormDetailBaseData DetailDataInfo { get; set; }

        [CascadingParameter] private DRARIRAPopupMessageBox PopupMessageBox { get; set; }

        /// <summary>
        /// Cast to int, this becomes the first path segment of the request URI, ahead of the PKID.
        /// </summary>
        [Parameter]
        public ConnectedNodeType NodeType { get; set; }

        protected override async Task OnInitializedAsync()
        {
            // Removing the type name on initialization lets a fresh instance rebuild its setting
            // even when an earlier instance left the name in the shared list.
            if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                DetailDataInfo.LstNotReload.Remove(this.GetType().Name);
            }
            await base.OnInitializedAsync();
        }

        protected override async Task OnParametersSetAsync()
        {
            // Without DetailDataInfo there is no PKID for the URI and no list to guard with, so
            // nothing is built.
            if (DetailDataInfo == null)
            {
                return;
            }
            // Once the name is in the list, later parameter sets return here and keep the existing
            // setting, so the tree list is not reloaded on every parent re-render.
            if (DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                return;
            }
            // The name is added before building, so a failed build is not retried until
            // OnInitializedAsync removes the name again.
            DetailDataInfo.LstNotReload.Add(this.GetType().Name);
            try
            {
                // The setting object is built on a thread-pool task and awaited, so it is assigned
                // before this method completes.
                await Task.Run(() =>
                {
                    if (DetailDataInfo == null)
                    {
                        return;
                    }
                    // KeyFieldName and ParentKeyFieldName form the hierarchy: a row whose
                    // ParentSWCatalogToObjectID equals another row's SWCatalogToObjectID is nested
                    // under it. For example, a NodeType with int value 3 and PKID 42 gives
                    // "SWCatalogToObject/GetSWListById/3/42".
                    treelistSetting = new TreeListSetting
                    {
                        Name = "SWCatalogReport",
                        KeyFieldName = "SWCatalogToObjectID",
                        ParentKeyFieldName = "ParentSWCatalogToObjectID",
                        Caption = Resources.ADLicenseManagementRESX.CaptionSWCatalogToObject,
                        GridUISettingID = 48,
                        RequestUri = $"SWCatalogToObject/GetSWListById/{(int)this.NodeType}/{DetailDataInfo.PKID}",
                        OnCustomizeElement = CustomizeElement,
                        OnCreateColumnSetting = CreateColumnSetting,
                        DxTreeListDivStyleContainer = "overflow: overlay !important;",
                        OpenTreeBtn = false,
                        AllowPrintAndExport = false,
                        ShowCounterInHeader = true,
                        OnAddLocalizationInJsonList = AddLocalizationInJsonList,
                    };
                });
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the component still renders with
                // whatever treelistSetting held before.
                Logging.LogToFileAssetDeskLicenseManagement.LOGFILE._LogToFile(ex);
            }
        }

        /// <summary>
        /// Runs over the loaded rows as dictionaries. It makes two localization passes, first for
        /// LicenseGroup and then for SWLicenseMetric. Each pass names the table, the key property
        /// that identifies a row, and the row properties to process. Both passes share one try, so
        /// if the first throws, the second is skipped and only the log entry remains.
        /// </summary>
        private async Task AddLocalizationInJsonList(List<Dictionary<string, object>> lstDataJson)
        {
            try
            {
                var localizationSetting = new Controls.LocalizationDataSetting
                {
                    TableName = "LicenseGroup",
                    PropNamePKID = "LicenseGroupID",
                    LstProperties = new List<string> {
                        "SWLicenseGroup_LicenseGroupName",
                        "TypeName"
                    }
                };
                // The first pass covers the group name and type name columns, keyed by
                // LicenseGroupID.
                await DBLocalizationData.ReadLocalizationInListExpando(lstDataJson, localizationSetting);
                localizationSetting = new Controls.LocalizationDataSetting
                {
                    TableName = "SWLicenseMetric",
                    PropNamePKID = "SWLicenseMetricID",
                    LstProperties = new List<string> {
                        "SWLicenseMetric_SWLicenseMetricName",
                        "SWLicenseMetricName"
                    }
                };
                // The second pass covers the metric name columns, keyed by SWLicenseMetricID.
                await DBLocalizationData.ReadLocalizationInListExpando(lstDataJson, localizationSetting);
            }
            catch (Exception ex)
            {
                Logging.LogToFileAssetDeskLicenseManagement.LOGFILE._LogToFile(ex);
            }
        }

        /// <summary>
        /// Each Add call takes a band caption, a data field name, a column caption, initial
        /// visibility, a width, and optionally a tooltip. The columns are grouped under five band
        /// captions: product, license, rule, license counts and dates. The third parameter is
        /// accepted to match the callback signature and is not read here.
        /// </summary>
        private List<TreeListColumnSetting> CreateColumnSetting(List<Dictionary<string, object>> lstgridData,
            Dictionary<string, TypeCode> dicColumnTypeCode = null, object lstUserDefInfosSettingIOModel = null)
        {
            // The list is built from the loaded rows and the optional field type map, which may be
            // null when the caller omits it.
            var tlColumnSettingList = new Controls.Controls.DRARIRATreeList.TreeListColumnSettingList(lstgridData, dicColumnTypeCode);
            tlColumnSettingList.Add(Resources.ADLicenseManagementRESX.gridBandProduct, "SWCatalog_ProdName",
               Resources.ADLicenseManagementRESX.Name, isVisible: true, width: "150px"
               );
            tlColumnSettingList.Add(Resources.ADLicenseManagementRESX.gridBandProduct, "SWCatalog_ProdVersion",
               Resources.ADLicenseManagementRESX.Version, isVisible: true, width: "150px"
               );
            tlColumnSettingList.Add(Resources.ADLicenseManagementRESX.gridBandProduct, "SWCatalog_ProdLanguage",
               Resources.ADLicenseManagementRESX.Language, isVisible: true, width: "150px"
               );
            tlColumnSettingList.Add(Resources.ADLicenseManagementRESX.gridBandProduct, "SWCatalog_ProdVendor",
                Resources.ADLicenseManagementRESX.Vendor, isVisible: true, width: "150px"
                );
            tlColumnSettingList.Add(Resources.ADLicenseManagementRESX.gridBandProduct, "SWCatalog_IsLicenseRequired",
                Resources.ADLicenseManagementRESX.IsLicenseRequired, isVisible: false, width: "150px"
                );
            tlColumnSettingList.Add(Resources.ADLicenseManagementRESX.gridBandProduct, "SWCategory_CategoryName",
               Resources.ADLicenseManagementRESX.Category, isVisible: true, width: "250"
               );
            tlColumnSettingList.Add(Resources.ADLicenseManagementRESX.gridBandProduct, "SWCatalog_SupportTo",
               Resources.ADLicenseManagementRESX.SupportTo, isVisible: false, width: "250"
               );
            tlColumnSettingList.Add(Resources.ADLicenseManagementRESX.gridBandProduct, "SWLicenseMetric_SWLicenseMetricName",
               Resources.ADLicenseManagementRESX.Metric, isVisible: true, width: "150px"
               );
            tlColumnSettingList.Add(Resources.ADLicenseManagementRESX.gridBandProduct, "ProductKey",
               Resources.ADLicenseManagementRESX.Key, isVisible: true, width: "150px"
               );
            // The optional toolTip argument attaches a hover text to the column header.
            tlColumnSettingList.Add(Resources.ADLicenseManagementRESX.gridBandProduct, "IsCoveredByDataCenter",
               Resources.ADLicenseManagementRESX.IsCoveredByDataCenter, isVisible: false, width: "150px", toolTip: Resources.ADLicenseManagementRESX.IsCoveredByDataCenterToolTip
               );
            tlColumnSettingList.Add(Resources.ADLicenseManagementRESX.gridBandProduct, "IsSecondaryUse",
               Resources.ADLicenseManagementRESX.IsSecondaryUse, isVisible: false, width: "150px"
               );
            tlColumnSettingList.Add(Resources.ADLicenseManagementRESX.gridBandProduct, "IsCoveredByBundle",
               Resources.ADLicenseManagementRESX.IsCoveredByBundle, isVisible: false, width: "150px"
               );
            tlColumnSettingList.Add(Resources.ADLicenseManagementRESX.gridBandProduct, "Mapping",
               Resources.ADLicenseManagementRESX.IsAutoallocate, isVisible: true, width: "150px", toolTip: Resources.ADLicenseManagementRESX.IsAutoallocateToolTip
               );
            // From here on, columns fall under the license band and show fields of the license
            // allocated to the entry.
            tlColumnSettingList.Add(Resources.ADLicenseManagementRESX.gridBandLicense, "LicenseNo",
               Resources.ADLicenseManagementRESX.Key, isVisible: true, width: "150px"
               );
            tlColumnSettingList.Add(Resources.ADLicenseManagementRESX.gridBandLicense, "SWLicenses_InventoryNo",
               Resources.ADLicenseManagementRESX.Inventory, isVisible: true, width: "150px"
               );
            tlColumnSettingList.Add(Resources.ADLicenseManagementRESX.gridBandLicense, "SWLicensesSWCatalog_ProdName",
               Resources.ADLicenseManagementRESX.Name, isVisible: true, width: "150px"
               );
            tlColumnSettingList.Add(Resources.ADLicenseManagementRESX.gridBandLicense, "SWLicenseGroup_LicenseGroupName",
               Resources.ADLicenseManagementRESX.Group, isVisible: true, width: "150px"
               );
            tlColumnSettingList.Add(Resources.ADLicenseManagementRESX.gridBandLicense, "SWLicenses_AllocationPeriod",
               Resources.ADLicenseManagementRESX.Period, isVisible: true, width: "150px"
               );
            tlColumnSettingList.Add(Resources.ADLicenseManagementRESX.gridBandLicense, "ProductNo",
               Resources.ADLicenseManagementRESX.ProductNumber, isVisible: true, width: "150px"
               );
            // The rule band holds ten flag columns. Only IsAutoallocate, IsUpgrade and
            // IsBundleDowngradeLicense start visible; the other seven start hidden.
            tlColumnSettingList.Add(Resources.ADLicenseManagementRESX.Rule, "SWLicensesRule_IsAutoallocate",
               Resources.ADLicenseManagementRESX.LicenseRule_IsAutoallocate, isVisible: true, width: "150px", toolTip: Resources.ADLicenseManagementRESX.LicenseRule_IsAutoallocateToolTip
               );
            tlColumnSettingList.Add(Resources.ADLicenseManagementRESX.Rule, "SWLicensesRule_IsUpgrade",
               Resources.ADLicenseManagementRESX.LicenseRule_IsUpgrade, isVisible: true, width: "150px", toolTip: Resources.ADLicenseManagementRESX.LicenseRule_IsUpgradeToolTip
               );
            tlColumnSettingList.Add(Resources.ADLicenseManagementRESX.Rule, "SWLicensesRule_IsBackupLicense",
               Resources.ADLicenseManagementRESX.LicenseRule_IsBackupLicense, isVisible: false, width: "150px", toolTip: Resources.ADLicenseManagementRESX.LicenseRule_IsBackupLicenseToolTip
               );
            tlColumnSettingList.Add(Resources.ADLicenseManagementRESX.Rule, "SWLicensesRule_IsTestLicense",
               Resources.ADLicenseManagementRESX.LicenseRule_IsTestLicense, isVisible: false, width: "150px", toolTip: Resources.ADLicenseManagementRESX.LicenseRule_IsTestLicenseToolTip
               );
            tlColumnSettingList.Add(Resources.ADLicenseManagementRESX.Rule, "SWLicensesRule_IsSecondaryUseRight",
               Resources.ADLicenseManagementRESX.LicenseRule_IsSecondaryUseRight, isVisible: false, width: "150px", toolTip: Resources.ADLicenseManagementRESX.LicenseRule_IsSecondaryUseRightToolTip
               );
            tlColumnSettingList.Add(Resources.ADLicenseManagementRESX.Rule, "SWLicensesRule_IsServerDataCenterLicense",
               Resources.ADLicenseManagementRESX.LicenseRule_IsServerDataCenter, isVisible: false, width: "150px", toolTip: Resources.ADLicenseManagementRESX.LicenseRule_IsServerDataCenterToolTip
               );
            tlColumnSettingList.Add(Resources.ADLicenseManagementRESX.Rule, "SWLicensesRule_IsServerStandardLicense",
               Resources.ADLicenseManagementRESX.LicenseRule_IsServerStandard, isVisible: false, width: "150px", toolTip: Resources.ADLicenseManagementRESX.LicenseRule_IsServerStandardToolTip
               );
            tlColumnSettingList.Add(Resources.ADLicenseManagementRESX.Rule, "SWLicensesRule_IsUnlimitedLicense",
               Resources.ADLicenseManagementRESX.LicenseRule_IsUnlimitedLicense, isVisible: false, width: "150px", toolTip: Resources.ADLicenseManagementRESX.LicenseRule_IsUnlimitedLicenseToolTip
               );
            tlColumnSettingList.Add(Resources.ADLicenseManagementRESX.Rule, "SWLicensesRule_IsBundleDowngradeLicense",
               Resources.ADLicenseManagementRESX.LicenseRule_IsBundleDowngrade, isVisible: true, width: "150px", toolTip: Resources.ADLicenseManagementRESX.LicenseRule_IsBundleDowngradeToolTip
               );
            tlColumnSettingList.Add(Resources.ADLicenseManagementRESX.Rule, "SWLicensesRule_IsOEMLicense",
               Resources.ADLicenseManagementRESX.LicenseRule_IsOEMLicense, isVisible: false, width: "150px", toolTip: Resources.ADLicenseManagementRESX.LicenseRule_IsOEMLicenseToolTip
               );
            // The counts band puts the required number of licenses next to the number actually
            // allocated.
            tlColumnSettingList.Add(Resources.ADLicenseManagementRESX.CountLicenses, "LicRequirement",
               Resources.ADLicenseManagementRESX.Requirement, isVisible: true, width: "150px"
               );
            tlColumnSettingList.Add(Resources.ADLicenseManagementRESX.CountLicenses, "LicQuantity",
               Resources.ADLicenseManagementRESX.Allocated, isVisible: true, width: "150px"
               );
            // The date band shows when the software was installed and when the license was
            // allocated.
            tlColumnSettingList.Add(Resources.ADLicenseManagementRESX.Date, "InstalledAt",
               Resources.ADLicenseManagementRESX.InstalledAt, isVisible: true, width: "150px"
               );
            tlColumnSettingList.Add(Resources.ADLicenseManagementRESX.Date, "LicAllocatedAt",
               Resources.ADLicenseManagementRESX.AllocatedAt, isVisible: true, width: "150px"
               );
            // Returns the settings accumulated by the Add calls above.
            return tlColumnSettingList.LstTreeListColumnSetting;
        }

        /// <summary>
        /// Colors the text of each data cell by the color of the software category on its row.
        /// </summary>
        public void CustomizeElement(TreeListCustomizeElementEventArgs e)
        {
            // Any exception below goes to the empty catch, so an unconvertible color value leaves
            // the cell unstyled instead of propagating out of the callback.
            try
            {
                // Header, footer and other non-data elements keep their default style.
                if (e.ElementType != TreeListElementType.DataCell)
                {
                    return;
                }

                // The visible index maps the rendered row back to its bound data item.
                var item = e.TreeList.GetDataItem(e.VisibleIndex);

                if (item == null)
                {
                    return;
                }

                // Rows bound to any other type get no style.
                if (item is SWCatalogToObject_SWResponseModel swCatalog)
                {
                    if (swCatalog.SWCategory_Color != null)
                    {
                        // The stored value is read as a packed 32-bit ARGB integer with alpha in
                        // the high byte. For example, -16776961 is 0xFF0000FF, which gives A=255,
                        // R=0, G=0, B=255.
                        Color color = Color.FromArgb(Convert.ToInt32(swCatalog.SWCategory_Color.ToString()));
                        // For a color built from an integer, Name is the hex form of its ARGB
                        // value, so "0" appears only for value 0, which is skipped.
                        if (color.Name != "0")
                        {
                            // Continuing the example, the style becomes "color:
                            // rgba(0,0,255,255);", with the channels in R, G, B, A order.
                            e.Style = "color: rgba(" + color.R.ToString() + "," + color.G.ToString() + "," + color.B.ToString() + "," + color.A.ToString() + ");";
                        }
                    }
                }
            }
            catch 
            {
            }
        }
    }
}
