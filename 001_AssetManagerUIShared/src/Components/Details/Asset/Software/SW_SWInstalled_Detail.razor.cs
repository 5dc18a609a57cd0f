/*
 * Shows the software installed on one asset as a report grid. On the first parameter set for an
 * instance, OnParametersSetAsync builds a GridSetting that holds the grid's name, caption and
 * display options, a request URI containing the asset's PKID, and two callbacks.
 * CreateColumnSetting declares the columns and their captions. CustomizeElement colors each data
 * row from its SWCategory_Color value. Until gridSetting exists nothing is rendered; afterwards
 * BuildRenderTree passes it to a DRARIRADxReportGridExpando child. A name list on DetailDataInfo,
 * cleared at creation, keeps the settings from being rebuilt on later parameter updates of the
 * same instance.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Class;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.Controls.Classes;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using System.Net.Http.Json;

namespace AssetManagerUI.Shared.Components.Details.Asset.Software
{
    /// <summary>
    /// SwInstalled Detail
    /// </summary>
    public class SW_SWInstalled_Detail : ComponentBase
    {
        /// <summary>
        /// Grid Setting
        /// </summary>
        private GridSetting? gridSetting;

        /// <summary>
        /// Detail Data Info
        /// </summary>
        [Parameter]
        public FormDetailBaseData? DetailDataInfo { get; set; }

        /// <summary>
        /// DB Localization Data
        /// </summary>
        [Inject]
        private LocalizationDataHelper DBLocalizationData { get; set; } = default!;

        /// <summary>
        /// DB Dictionary
        /// </summary>
        [Inject]
        private DictionaryHelper DBDictionary { get; set; } = default!;

        /// <summary>
        /// AD Manager Set Classic
        /// </summary>
        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; } = default!;

        /// <summary>
        /// Navigation
        /// </summary>
        [Inject]
        private NavigationManager Navigation { get; set; } = default!;

        /// <summary>
        /// Js Runtime
        /// </summary>
        [Inject]
        private IJSRuntime JsRuntime { get; set; } = default!;

        /// <summary>
        /// Api Http Client
        /// </summary>
        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; } = default!;

        /// <summary>
        /// Local Storage
        /// </summary>
        [Inject]
        private Blazored.LocalStorage.ILocalStorageService LocalStorage { get; set; } = default!;

        /// <summary>
        /// Http Client
        /// </summary>
        [Inject]
        private HttpClient httpClient { get; set; } = default!;

        /// <summary>
        /// Protected Session Store
        /// </summary>
        [Inject]
        private ProtectedSessionStorage ProtectedSessionStore { get; set; } = default!;

        /// <summary>
        /// Protected Local Store
        /// </summary>
        [Inject]
        private ProtectedLocalStorage ProtectedLocalStore { get; set; } = default!;

        /// <summary>
        /// SWInstalled Data
        /// </summary>
        public class SWInstalledData
        {
            /// <summary>
            /// Sw Product
            /// </summary>
            public SWProductSWIOModel swProduct { get; set; } = new SWProductSWIOModel();

            /// <summary>
            /// Row Color
            /// </summary>
            public System.Drawing.Color RowColor { get; set; } = System.Drawing.Color.Black;
        }
        /// <summary>
        /// On Initialized Async
        /// </summary>
        /// <returns></returns>
        protected override async Task OnInitializedAsync()
        {
            // Removing this type's name when the component is created guarantees that a new
            // instance builds its grid settings at least once.
            if (this.DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                DetailDataInfo.LstNotReload.Remove(this.GetType().Name);
            }
            await base.OnInitializedAsync();
        }

        /// <summary>
        /// On Parameters Set Async
        /// </summary>
        /// <returns></returns>
        protected override async Task OnParametersSetAsync()
        {
            if (this.DetailDataInfo == null)
                return;

            // The first parameter set adds the name, and later calls return here, so gridSetting
            // keeps the object built the first time.
            if (DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
                return;
            else
                DetailDataInfo.LstNotReload.Add(this.GetType().Name);

            try
            {
                // The settings are built inside Task.Run. DetailDataInfo is checked again inside
                // the delegate; if it is null at that point, gridSetting stays null and nothing
                // renders.
                await Task.Run(() =>
                {
                    if (this.DetailDataInfo == null)
                        return;

                    // The request URI embeds the asset's PKID; for example, PKID 42 gives
                    // swproduct/GetSWByAssetId/42. The callbacks are passed as method groups, so
                    // the grid calls back into this instance.
                    gridSetting = new GridSetting()
                    {
                        Name = "SWInstalledReport",
                        Caption = AssetManagerUI.Shared.Components.Details.Resources.LocalizationDetailRESX.CaptionSWInstalled,
                        GridUISettingID = 130,
                        RequestUri = $"swproduct/GetSWByAssetId/{this.DetailDataInfo.PKID}",
                        OnCustomizeElement = CustomizeElement,
                        OnCreateColumnSetting = CreateColumnSetting,
                        DxGridDivStyleContainer = "overflow: overlay !important;",
                        OpenTreeBtn = false,
                        AllowPrintAndExport = false,
                        ShowCounterInHeader = true,
                    };
                });
            }
            catch (Exception e)
            {
                // Any exception is logged to file and swallowed. gridSetting then stays null, and
                // BuildRenderTree renders nothing.
                AssetManagerUI.Logging.LogToFileManager.LOGFILE._LogToFile(e);
            }
        }

        /// <summary>
        /// Create Column Setting
        /// </summary>
        /// <param name="lstgridData"></param>
        /// <param name="dicColumnTypeCode"></param>
        /// <param name="lstUserDefInfosSettingIOModel"></param>
        /// <returns></returns>
        private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object?>> lstgridData, Dictionary<string, TypeCode>? dicColumnTypeCode = null, object? lstUserDefInfosSettingIOModel = null)
        {
            // The list is built from the grid rows and the optional column type map. Each Add
            // pairs a row field name with a localized caption from the details resource file.
            GridColumnSettingList gridColumnSettingList = new GridColumnSettingList(lstgridData, dicColumnTypeCode);

            gridColumnSettingList.Add("SWProductCatalog_ProductName", AssetManagerUI.Shared.Components.Details.Resources.LocalizationDetailRESX.Name);
            gridColumnSettingList.Add("SWProductCatalog_ProductVersion", AssetManagerUI.Shared.Components.Details.Resources.LocalizationDetailRESX.Version);
            gridColumnSettingList.Add("SWProductCatalog_ProductLanguage", AssetManagerUI.Shared.Components.Details.Resources.LocalizationDetailRESX.Language);
            gridColumnSettingList.Add("SWProductCatalog_ProductVendor", AssetManagerUI.Shared.Components.Details.Resources.LocalizationDetailRESX.Manufacturer);
            gridColumnSettingList.Add("InstDir", AssetManagerUI.Shared.Components.Details.Resources.LocalizationDetailRESX.Directory, true, null, "250");
            gridColumnSettingList.Add("SWProductCatalog_Descr", AssetManagerUI.Shared.Components.Details.Resources.LocalizationDetailRESX.Description);

            // Later entries pass extra arguments: a true or false third argument, the format
            // string "d" for the two date fields and "250" for the long text fields.
            gridColumnSettingList.Add("InstDate", AssetManagerUI.Shared.Components.Details.Resources.LocalizationDetailRESX.InstalledAt, true, "d");
            gridColumnSettingList.Add("ProductKey", AssetManagerUI.Shared.Components.Details.Resources.LocalizationDetailRESX.ProductKey, true, null, "250");
            gridColumnSettingList.Add("ProductID", AssetManagerUI.Shared.Components.Details.Resources.LocalizationDetailRESX.ProductNumber, true, null, "250");
            gridColumnSettingList.Add("UninstallString", AssetManagerUI.Shared.Components.Details.Resources.LocalizationDetailRESX.UninstallString, true, null, "250");
            gridColumnSettingList.Add("LastUpdate", AssetManagerUI.Shared.Components.Details.Resources.LocalizationDetailRESX.LastUpdate, false, "d");

            // The last four entries pass only the false flag as an extra argument.
            gridColumnSettingList.Add("SWCategory_CategoryName", AssetManagerUI.Shared.Components.Details.Resources.LocalizationDetailRESX.Category, false);
            gridColumnSettingList.Add("FileSize", AssetManagerUI.Shared.Components.Details.Resources.LocalizationDetailRESX.FileSizeKB, false);
            gridColumnSettingList.Add("SQLCollation", AssetManagerUI.Shared.Components.Details.Resources.LocalizationDetailRESX.SQLCollation, false);
            gridColumnSettingList.Add("SQLInstanceName", AssetManagerUI.Shared.Components.Details.Resources.LocalizationDetailRESX.SQLInstanceName, false);

            // Returns the settings accumulated by the Add calls above.
            // lstUserDefInfosSettingIOModel is not used here.
            return gridColumnSettingList.LstGridColumnSetting;
        }

        /// <summary>
        /// Customize Element
        /// </summary>
        /// <param name="e"></param>
        public void CustomizeElement(DevExpress.Blazor.GridCustomizeElementEventArgs e)
        {
            // Any exception, such as a color value that Convert.ToInt32 cannot parse, is
            // swallowed, and the row keeps its default style.
            try
            {
                // Only data rows are styled; headers, footers and other grid elements are left
                // unchanged.
                if (e.ElementType != DevExpress.Blazor.GridElementType.DataRow)
                    return;

                // Only rows exposed as a string-keyed dictionary that contain a SWCategory_Color
                // entry get a color; anything else returns unchanged.
                object item = e.Grid.GetDataItem(e.VisibleIndex);

                if (item == null)
                    return;

                if (item is IDictionary<string, object?> objdict)
                {
                    if (!objdict.ContainsKey("SWCategory_Color"))
                        return;

                    var objcolor = objdict["SWCategory_Color"];
                    if (objcolor != null)
                    {
                        // The stored value is read as a 32-bit ARGB integer with alpha in the high
                        // byte. For example, -65536 (0xFFFF0000) gives A=255, R=255, G=0, B=0.
                        System.Drawing.Color color = System.Drawing.Color.FromArgb(Convert.ToInt32(objcolor.ToString()));

                        // For an unnamed color, Name is the ARGB value in hex, so a stored 0 gives
                        // "0" and the row keeps its default text color.
                        if (color.Name != "0")
                        {
                            // The components are written in R, G, B, A order. The -65536 example
                            // becomes "color: rgba(255,0,0,255);".
                            e.Style = "color: rgba(" + color.R.ToString() + "," + color.G.ToString() + "," + color.B.ToString() + "," + color.A.ToString() + ");";
                        }
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Build Render Tree
        /// </summary>
        /// <param name="builder"></param>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Nothing is rendered until OnParametersSetAsync has built the settings without error.
            if (this.gridSetting != null)
            {
                builder.OpenComponent<DRARIRADxReportGridExpando>(0);
                builder.AddComponentParameter(1, nameof(DRARIRADxReportGridExpando.GridSet), this.gridSetting);
                builder.CloseComponent();
            }
        }
    }
}
