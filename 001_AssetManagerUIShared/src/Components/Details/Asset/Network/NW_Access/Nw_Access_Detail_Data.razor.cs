/*
 * Sets up two read-only grids for a node's IP address data: one for IPv4 addresses with subnet
 * masks, and one for IPv6 addresses with prefix lengths. Each grid setting is created once, when
 * parameters are first set. It points to its own column-building method, which turns the row
 * dictionaries into column definitions.
 */
using Microsoft.AspNetCore.Components;
using DRARIRA.AssetDesk.API.BLL.IOModels;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using System.Net.Http;
using Blazored.LocalStorage;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.Controls.Classes;
using DevExpress.Utils;
using DevExpress.Blazor;
using AssetManagerUI.Shared.Components.Details.Resources;

namespace AssetManagerUI.Shared.Components.Details.Asset.Network.NW_Access
{
    public partial class Nw_Access_Detail_Data
    {
        [Parameter] public NWAccess_IPAddressDataIOModel NodeDetail { get; set; }

        private GridSetting gridSettingIPAddress;
        private GridSetting gridSettingIPAddressV6;

        protected override Task OnParametersSetAsync()
        {
            // The ??= builds each setting only on the first parameter pass, so later parent
            // re-renders reuse the same GridSetting instance instead of replacing the grid
            // configuration.
            gridSettingIPAddress ??= new GridSetting
            {
                Name = "ListIPAddress",
                OnCreateColumnSetting = CreateColumnSettingIPAddress,
                DisplayOnlyList = true,
                ColumnResizeMode = GridColumnResizeMode.NextColumn,
            };


            gridSettingIPAddressV6 ??= new GridSetting
            {
                Name = "ListIPAddressV6",
                OnCreateColumnSetting = CreateColumnSettingIPAddressV6,
                DisplayOnlyList = true,
                ColumnResizeMode = GridColumnResizeMode.NextColumn
            };


            return base.OnParametersSetAsync();
        }


        /// <summary>
        /// Passes the row data and the optional type map on to GridColumnSettingList; the third
        /// argument is accepted but not read here.
        /// </summary>
        private List<GridColumnSetting> CreateColumnSettingIPAddress(List<Dictionary<string, object>> lstgridData, Dictionary<string, TypeCode>? dicColumnTypeCode = null, object? lstUserDefInfosSettingIOModel = null)
        {
            GridColumnSettingList gridColumnSetting = new GridColumnSettingList(lstgridData, dicColumnTypeCode);

            // Field keys must match keys in the row dictionaries; two 50% widths together fill the
            // grid.
            gridColumnSetting.Add("IPAddress", LocalizationDetailRESX.IPAddress, true, width: "50%");
            gridColumnSetting.Add("SubnetMask", LocalizationDetailRESX.SubnetMask, true, width: "50%");

            return gridColumnSetting.LstGridColumnSetting;
        }


        private List<GridColumnSetting> CreateColumnSettingIPAddressV6(List<Dictionary<string, object>> lstgridData, Dictionary<string, TypeCode>? dicColumnTypeCode = null, object? lstUserDefInfosSettingIOModel = null)
        {
            GridColumnSettingList gridColumnSetting = new GridColumnSettingList(lstgridData, dicColumnTypeCode);

            // Reuses the "IPAddress" row key from the IPv4 grid and only swaps the caption, so
            // IPv6 rows must store the address under that same key.
            gridColumnSetting.Add("IPAddress", LocalizationDetailRESX.IPAddressV6, true, width: "50%");
            gridColumnSetting.Add("PrefixLength", LocalizationDetailRESX.PrefixLength, true, width: "50%");

            return gridColumnSetting.LstGridColumnSetting;
        }
    }
}
