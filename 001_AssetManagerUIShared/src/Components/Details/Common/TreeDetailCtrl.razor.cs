/*
 * Wraps a DRARIRATree of TreeDetailData for a detail view: the parent passes the node list and a
 * selection callback, then calls ClearNodes or SelectNode on this component to drive the tree.
 * Both methods go through the _tree reference, which stays null until a tree control is assigned
 * to it. Calls made before that either do nothing or report no selection through OnSelect.
 */
using AssetManagerUI.Logging;
using Blazored.LocalStorage;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using DRARIRA.AssetDesk.API.BLL.Public;
using DRARIRA.Controls.Controls.DRARIRAAntTree;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls;

namespace AssetManagerUI.Shared.Components.Details.Common
{
    #region Controll Declaration

    public partial class TreeDetailCtrl
    {
        // LocalizationDataHelper
        [Inject] private LocalizationDataHelper DBLocalizationData { get; set; }
        // DictionaryHelper
        [Inject] private DictionaryHelper DBDictionary { get; set; }
        // ADManagerSetHelper
        [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }
        // NavigationManager
        [Inject] private NavigationManager Navigation { get; set; }
        // IJSRuntime
        [Inject] private IJSRuntime JsRuntime { get; set; }
        // ApiHttpClientFactory
        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }
        // LocalStorage
        [Inject] private ILocalStorageService LocalStorage { get; set; }
        // HttpClient
        [Inject] private HttpClient httpClient { get; set; }
        // SessionStore
        [Inject] private ProtectedSessionStorage ProtectedSessionStore { get; set; }
        [Inject] private ProtectedLocalStorage ProtectedLocalStore { get; set; }

    }

    #endregion Controll Declaration

    #region Parameter Declaration

    public partial class TreeDetailCtrl
    {
        [Parameter]
        public List<TreeDetailData> treeViewData { get; set; }
        [Parameter]
        public EventCallback<DRARIRATreeEventArgs<TreeDetailData>> OnSelect { get; set; }   
    }


    #endregion Paramenter  Declaration

    #region  Declaration

    public partial class TreeDetailCtrl
    {
        /// <summary>
        /// Reference to the rendered tree, null-checked in both ClearNodes and SelectNode.
        /// </summary>
        DRARIRATree<TreeDetailData> _tree;
    }

    #endregion

    #region  Events

    public partial class TreeDetailCtrl
    {
        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
        }

        public void ClearNodes()
        {
            try
            {
                // The data list is cleared before the tree's own nodes, and an exception from
                // either step is caught and dropped.
                treeViewData?.Clear();
                _tree?.ClearNodes();
            }
            catch{}
        }

        /// <summary>
        /// A null key returns without raising OnSelect. A key absent from the tree, or a call while
        /// _tree is null, invokes OnSelect with null instead of selecting a node.
        /// </summary>
        public void SelectNode(string selectedKey)
        {
            try
            {
                if (selectedKey is null) return;
                DRARIRATreeNode<TreeDetailData> foundNode = _tree?.GetNode(selectedKey);
                if(foundNode is not null)
                {
                    foundNode.SetSelected(true);
                }
                else OnSelect.InvokeAsync(null);
            }
            catch{}
        }
    }

    #endregion



}
