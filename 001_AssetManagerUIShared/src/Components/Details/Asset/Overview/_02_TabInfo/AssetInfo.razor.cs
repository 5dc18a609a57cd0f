/*
 * Takes the asset details and change-history writer from its parent component and remembers, in
 * private state, the node type last passed to OnNodeSelected.
 */
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Class;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Lifecycle;
using DRARIRA.AssetDesk.Lifecycle.KPI;
using DRARIRA.AssetDesk.Protocol;
using DRARIRA.AssetDesk.UserDefFields;
using DRARIRA.Controls.Classes;
using DRARIRA.CommonFunct;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using System.Net;
using DevExpress.XtraPrinting.Native;
using AssetManagerUI.Shared.Components.Details.Asset.Software;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.AspNetCore.Components.Authorization;
using Blazored.LocalStorage;
using AssetManagerUI.Shared.Components.Details.Asset.Overview._02_TabInfo.Detail;
using static System.Net.WebRequestMethods;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Win32;
using Microsoft.JSInterop;
using AssetManagerUI.Shared.Components.Details;

namespace AssetManagerUI.Shared.Components.Details.Asset.Overview._02_TabInfo
{
    public partial class AssetInfo
    {
        /// <summary>
        /// Blazor assigns this from the parent's markup and can reassign it whenever the parent
        /// re-renders.
        /// </summary>
        [Parameter] public NodeDetailData NodeDetailInfo { get; set; }
        [Parameter] public UserChangeHistoryWriter UserChangeHistory_Writer { get; set; }

        /// <summary>
        /// Null until OnNodeSelected is first called; each later call overwrites it.
        /// </summary>
        private string TargetNodeType { get; set; }

        /// <summary>
        /// Runs after each parameter assignment and only defers to the base lifecycle step.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
        }

        public void OnNodeSelected(string targetNodeType)
        {
            // Stored as given with no check, so null or empty values are kept too.
            TargetNodeType = targetNodeType;

        }
    }
}
