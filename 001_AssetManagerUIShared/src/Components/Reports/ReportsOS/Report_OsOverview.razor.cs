/*
 * Sets up the grid for an operating system overview report tied to one tree node. On
 * initialization it builds a GridSetting whose request URI carries treeNodeID and whose column
 * callback is CreateColumnSetting. That callback receives the loaded rows, their type codes and an
 * untyped user-defined settings object, and returns a fixed set of report columns. Extra
 * user-defined columns are added when the cascaded rights list holds 207 and the settings object
 * is a list of UserDefInfosSettingIOModel. Any exception during setup is logged to file instead of
 * being thrown.
 */
using AssetManagerUI.Logging;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.Controls.Classes;
using Microsoft.AspNetCore.Components;

namespace AssetManagerUI.Shared.Components.Reports.ReportsOS
{
    public partial class Report_OsOverview : ComponentBase
    {
        /// <summary>
        /// Stays null until OnInitializedAsync assigns it, and remains null if building it throws.
        /// </summary>
        private GridSetting gridSetting;

        /// <summary>
        /// Read only once, when the grid setting is built, to form the request URI.
        /// </summary>
        [Parameter]
        public long treeNodeID { get; set; }

        /// <summary>
        /// Cascaded from an ancestor and may be null when none supplies it; CreateColumnSetting
        /// checks it before use.
        /// </summary>
        [CascadingParameter]
        public List<int> RightsList { get; set; }

        /// <summary>
        /// Blazor runs this once per component instance, so a later change to treeNodeID does not
        /// rebuild gridSetting or its request URI.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            try
            {
                // The wrapped work is only object construction, run on a thread-pool thread and
                // awaited.
                await Task.Run(() =>
                {
                    // For example, treeNodeID 42 gives the RequestUri "ReportOSOverview/42".
                    gridSetting = new GridSetting
                    {
                        Name = "OperatingSystemOverviewReport",
                        Caption = Resources.LocalizationReportRESX.MenuOperatingSystemOverview,
                        GridUISettingID = 120,
                        RequestUri = $"ReportOSOverview/{treeNodeID}",
                        OnCreateColumnSetting = CreateColumnSetting,
                    };
                });
            }
            catch (Exception e)
            {
                // The exception is swallowed after logging, so the component renders with
                // gridSetting left null.
                LogToFileManager.LOGFILE._LogToFile(e);
            }
        }

        /// <summary>
        /// The two optional parameters default to null, so callers may pass only the row data.
        /// </summary>
        private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object>> lstgridData, Dictionary<string, TypeCode> dicColumnTypeCode = null, object lstUserDefInfosSettingIOModel = null)
        {
            // Each entry supplies a field key, a localized caption, a flag, an optional fourth
            // value and a width. The fourth value is null for every column except ScannedAt, which
            // gets "d". Every column is 150px wide.
            var GridColumnSettingListLoc = new DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid.GridColumnSettingList(lstgridData, dicColumnTypeCode)
            {
                { "AssetName", Resources.LocalizationReportRESX.AssetName, true, null, "150px" },
                { "Domain", Resources.LocalizationReportRESX.DomainName, true, null, "150px" },
                { "AssetStatus", Resources.LocalizationReportRESX.AssetStatus, true, null, "150px" },
                { "ProdName", Resources.LocalizationReportRESX.OS, true, null, "150px" },
                { "ProdVendor", Resources.LocalizationReportRESX.ProdVendor, false, null, "150px" },
                { "ServicePack", Resources.LocalizationReportRESX.ServicePack, true, null, "150px" },
                { "ProdVersion", Resources.LocalizationReportRESX.ProdVersion, true, null, "150px" },
                { "ScannedAt", Resources.LocalizationReportRESX.ScannedAt, false, "d", "150px" },
                { "ScannedBy", Resources.LocalizationReportRESX.ScannedBy, false, null, "150px" },
                { "BuildNo", Resources.LocalizationReportRESX.BuildNo, true, null, "150px" },
                { "OSReleaseID", Resources.LocalizationReportRESX.OSReleaseID, true, null, "150px" },
                { "ProdLanguage", Resources.LocalizationReportRESX.ProdLanguage, true, null, "150px" },
                { "OSArchitecture", Resources.LocalizationReportRESX.OSArchitecture, true, null, "150px" },
                { "CountryName", Resources.LocalizationReportRESX.CountryName, true, null, "150px" },
                { "TimeZone", Resources.LocalizationReportRESX.TimeZone, true, null, "150px" },
                { "CodeSet", Resources.LocalizationReportRESX.CodeSet, true, null, "150px" },
                { "ProductKey", Resources.LocalizationReportRESX.ProductKey, true, null, "150px" },
                { "SWProductSerialNo", Resources.LocalizationReportRESX.SWProductSerialNo, true, null, "150px" },
                { "PhysMem", Resources.LocalizationReportRESX.PhysMem, true, null, "150px" },
                { "Employee", Resources.LocalizationReportRESX.Employee, true, null, "150px" },
                { "Percent", Resources.LocalizationReportRESX.Percent, true, null, "150px" },
                { "IPAddressForSearch", Resources.LocalizationReportRESX.IPAddress, true, null, "150px" },
                { "Model", Resources.LocalizationReportRESX.Model, true, null, "150px" },
                { "Linux_Firmware" , Resources.LocalizationReportRESX.Linux_Firmware, false, null, "150px"},
                { "Linux_FirmwareVersion" , Resources.LocalizationReportRESX.Linux_FirmwareVersion, false, null, "150px"},
                { "Linux_FirmwareDescription" , Resources.LocalizationReportRESX.Linux_FirmwareDescription, false, null, "150px"},
                { "Linux_Kernel" , Resources.LocalizationReportRESX.Linux_Kernel, false, null, "150px"},
                { "Linux_KernelVersion" , Resources.LocalizationReportRESX.Linux_KernelVersion, false, null, "150px"},
                { "ProductID" , Resources.LocalizationReportRESX.ProductID, false, null, "150px"},
                { "OSDataExecutionProtection" , Resources.LocalizationReportRESX.OSDataExecutionProtection, false, null, "150px"},
                { "SerialNo" , Resources.LocalizationReportRESX.SerialNo, false, null, "150px"},
                { "SerialNoChassis" , Resources.LocalizationReportRESX.SerialNoChassis, false, null, "150px"},
                { "Location" , Resources.LocalizationReportRESX.Location, false, null, "150px"},
                { "Building" , Resources.LocalizationReportRESX.Building, false, null, "150px"},
                { "Floor" , Resources.LocalizationReportRESX.Floor, false, null, "150px"},
                { "Room" , Resources.LocalizationReportRESX.Room, false, null, "150px"},
                { "RoomType" , Resources.LocalizationReportRESX.RoomType, false, null, "150px"},
                { "Department" , Resources.LocalizationReportRESX.Department, false, null, "150px"}
            };

            // RightsList is null-checked first so a missing cascade skips the extra columns
            // instead of throwing. A settings object of any other type also skips them without
            // error.
            if (RightsList != null
                && RightsList.Contains(207)
                && lstUserDefInfosSettingIOModel != null && lstUserDefInfosSettingIOModel is List<UserDefInfosSettingIOModel> lstUserDefInfosSettingModel)
            {
                // Runs after the fixed columns are built, so the user-defined fields are added to
                // the same collection.
                GridColumnSettingListLoc.AddUserDefInfoFields(lstUserDefInfosSettingModel, true);
            }
            // Returns the collection's LstGridColumnSetting list rather than the collection object
            // itself.
            return GridColumnSettingListLoc.LstGridColumnSetting;
        }
    }
}
