/*
 * Builds an installed-software report grid for one tree node and renders it through
 * DRARIRADxReportGridExpando. On initialization it creates a GridSetting whose request URI ends in
 * treeNodeID and whose OnCreateColumnSetting callback is CreateColumnSetting. That callback takes
 * the grid data and returns the column definitions. BuildRenderTree draws nothing until
 * gridSetting has been assigned. Which columns are defined depends on the cascaded RightsList: one
 * right adds company-code and cost-center columns, and another adds user-defined info fields.
 */
using AntDesign;
using AssetManagerUI.Logging;
using AssetManagerUI.Shared.Components.Reports.Resources;
using Blazored.LocalStorage;
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.Controls.Classes;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace AssetManagerUI.Shared.Components.Reports.ReportsSoftware
{
    /// <summary>
    /// Has no markup of its own; all output comes from the BuildRenderTree override below.
    /// </summary>
    public class Report_InstalledSoftware : ComponentBase
    {
        /// <summary>
        /// Read only inside OnInitializedAsync, which runs once per component instance, so a later
        /// change to this parameter does not rebuild gridSetting or its request URI.
        /// </summary>
        [Parameter]
        public long treeNodeID { get; set; }
        [Inject]
        private LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject]
        private DictionaryHelper DBDictionary { get; set; }
        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject]
        NavigationManager Navigation { get; set; }
        [Inject]
        IJSRuntime JsRuntime { get; set; }
        [Inject]
        ApiHttpClientFactory apiHttpClient { get; set; }
        /// <summary>
        /// Cascaded from an ancestor and possibly null, so every lookup checks for null before
        /// calling Contains.
        /// </summary>
        [CascadingParameter]
        public List<int> RightsList { get; set; }
        [Inject]
        ILocalStorageService LocalStorage { get; set; }
        [Inject]
        HttpClient httpClient { get; set; }
        [Inject]
        private ProtectedSessionStorage ProtectedSessionStore { get; set; }
        [Inject]
        private ProtectedLocalStorage ProtectedLocalStore { get; set; }
        /// <summary>
        /// Stays null until OnInitializedAsync assigns it; it also stays null if that assignment
        /// throws, and then the grid is never rendered.
        /// </summary>
        GridSetting gridSetting;
        protected override async Task OnInitializedAsync()
        {
            try
            {
                // An exception inside the delegate is rethrown by the await and caught below, so
                // initialization never faults the component.
                await Task.Run(() =>
                {
                    // For example, treeNodeID 42 yields RequestUri "ReportInstalledSoftware/42".
                    // CreateColumnSetting is passed as a delegate, so it reads RightsList when it
                    // is invoked, not when the setting is built here.
                    gridSetting = new GridSetting
                    {
                        Name = "InstalledSoftwareReport",
                        Caption =LocalizationReportRESX.MenuInstalledSoftware,
                        GridUISettingID = 130,
                        RequestUri = $"ReportInstalledSoftware/{treeNodeID}",                     
                        OnCreateColumnSetting = CreateColumnSetting,
                    };
                });
            }
            catch (System.Exception e)
            {
                // The error is only logged, so the page shows nothing in place of the grid.
                LogToFileManager.LOGFILE._LogToFile(e);
            }

        }

        /// <summary>
        /// Seeds a GridColumnSettingList with the grid rows and the optional type-code map, then
        /// adds a fixed series of columns. The right-gated groups are included only when their
        /// right is present, and the accumulated list is returned.
        /// </summary>
        private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object>> lstgridData, Dictionary<string, TypeCode> dicColumnTypeCode = null, object? lstUserDefInfosSettingIOModel = null)
        {
            GridColumnSettingList lstColumnSetting = new GridColumnSettingList(lstgridData, dicColumnTypeCode);
            
            lstColumnSetting.Add("AssetStatus", LocalizationReportRESX.AssetStatus, true, align: "150px");
            lstColumnSetting.Add("DomainName", LocalizationReportRESX.DomainName, true, align: "150px");
            lstColumnSetting.Add("AssetName", LocalizationReportRESX.AssetName, true, align: "150px");
            lstColumnSetting.Add("IsVirtual", LocalizationReportRESX.IsVirtual, true, align: "150px");         
            lstColumnSetting.Add("Employee", LocalizationReportRESX.Employee, true, align: "150px");
            lstColumnSetting.Add("Percent", LocalizationReportRESX.Percent, false, align: "150px");
            lstColumnSetting.Add("IPAddressForSearch", LocalizationReportRESX.IPAddress, false, align: "150px");
            lstColumnSetting.Add("SerialNo", LocalizationReportRESX.SerialNo, false, align: "150px");
            lstColumnSetting.Add("SerialNoChassis", LocalizationReportRESX.SerialNoChassis, false, align: "150px");


         lstColumnSetting.Add("ProdName", LocalizationReportRESX.ProdName, true, align: "150px");
            lstColumnSetting.Add("ProdVersion", LocalizationReportRESX.ProdProductVersion, true, align: "150px");
            lstColumnSetting.Add("ProdVendor", LocalizationReportRESX.ProdProductVendor, true, align: "150px");

            // "d" is the .NET standard short-date format, so only the date part of InstallDate is
            // shown.
            lstColumnSetting.Add("InstallDate", LocalizationReportRESX.InstallDate, true, align: "150px", formatString: "d");
            lstColumnSetting.Add("ProductKey", LocalizationReportRESX.ProductKey, true, align: "150px");
            lstColumnSetting.Add("Location", LocalizationReportRESX.Location, false, align: "150px");
            lstColumnSetting.Add("Building", LocalizationReportRESX.Building, false, align: "150px");
            lstColumnSetting.Add("Floor", LocalizationReportRESX.Floor, false, align: "150px");
            lstColumnSetting.Add("Room", LocalizationReportRESX.Room, false, align: "150px");
            lstColumnSetting.Add("RoomType", LocalizationReportRESX.RoomType, false, align: "150px");
            lstColumnSetting.Add("Department", LocalizationReportRESX.Department, false, align: "150px");
            // The five company-code and cost-center columns are added only when RightsList exists
            // and contains 317. Otherwise they are absent from the grid entirely rather than
            // hidden.
            if (RightsList != null && RightsList.Contains(317))
            {
                lstColumnSetting.Add("CompanyCodeCode", LocalizationReportRESX.CompanyCodeCode, false, align: "150px");
                lstColumnSetting.Add("CompanyCodeName", LocalizationReportRESX.CompanyCodeName, false, align: "150px");
                lstColumnSetting.Add("CompanyCodeDescription", LocalizationReportRESX.CompanyCodeDescription, false, align: "150px");
                lstColumnSetting.Add("CostCenterName", LocalizationReportRESX.CostCenterName, false, align: "150px");
                lstColumnSetting.Add("CostCenterDescription", LocalizationReportRESX.CostCenterDescription, false, align: "150px");
            }
            
            // Uses the same short-date format as InstallDate.
            lstColumnSetting.Add("ScannedAt", LocalizationReportRESX.ScannedAt, false, align: "150px", formatString: "d");
            lstColumnSetting.Add("ScannedBy", LocalizationReportRESX.ScannedBy, false, align: "150px");
            lstColumnSetting.Add("OSArchitecture", LocalizationReportRESX.OSArchitecture, false, align: "150px");
            lstColumnSetting.Add("Descr", LocalizationReportRESX.Description, false, align: "150px");
            lstColumnSetting.Add("InstDir", LocalizationReportRESX.InstDir, false, align: "150px");
            lstColumnSetting.Add("UninstallString", LocalizationReportRESX.UninstallString, false, align: "150px");
            lstColumnSetting.Add("FileSize", LocalizationReportRESX.FileSize, false, align: "150px");
            lstColumnSetting.Add("SQLInstanceName", LocalizationReportRESX.SQLInstanceName, false, align: "150px");
            lstColumnSetting.Add("SQLCollation", LocalizationReportRESX.SQLCollation, false, align: "150px");

            // User-defined fields need right 207 and a third argument that really is a
            // List<UserDefInfosSettingIOModel>. Null or any other runtime type adds nothing,
            // because the pattern match fails.
            if (RightsList != null && RightsList.Contains(207))
                if (lstUserDefInfosSettingIOModel != null && lstUserDefInfosSettingIOModel is List<UserDefInfosSettingIOModel> userDefList)
                    lstColumnSetting.AddUserDefInfoFields(userDefList, true);


            // The list returned is the one the Add calls above filled.
            return lstColumnSetting.LstGridColumnSetting;
        }

        /// <summary>
        /// Only two sequence numbers are used, and they are constants, so Blazor's diff can match
        /// this component across renders.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (gridSetting != null)
            {
                // The grid receives all of its configuration through the single GridSet parameter.
                builder.OpenComponent<DRARIRADxReportGridExpando>(0);
                builder.AddComponentParameter(1, "GridSet", gridSetting);
                builder.CloseComponent();
            }
        }

    }
}
