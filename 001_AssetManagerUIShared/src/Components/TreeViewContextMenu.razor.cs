/*
 * Renders a DevExpress context menu for tree nodes and sends each menu item to a popup or process
 * component that the same render tree hosts. OnContextMenu stores the right-clicked node as the
 * shared target. When that target changes, it clears the handover/return flags, starts a
 * background fetch of the node's handover protocols, and then shows the menu at the mouse event.
 * Every click handler reads the stored target and calls a child component whose reference is
 * captured during rendering, so the handlers do nothing before the first render. Most items are
 * enabled when the cascaded RightsList holds certain ids; handover and return also depend on the
 * fetched protocols.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Tree;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Lifecycle.Disposal;
using DRARIRA.AssetDesk.Lifecycle.ObjectNewAddClone;
using DRARIRA.AssetDesk.Printing.Label;
using DRARIRA.AssetDesk.Protocol.HandoverReturn;
using DRARIRA.Controls.Controls;
using DRARIRA.Controls.Controls.Common;
using DRARIRA.Controls.Controls.DRARIRAAntTree;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using Blazored.LocalStorage;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using Microsoft.AspNetCore.Http;
using System.Net.Http;
using System.Net.Http.Json;
using AssetManagerUI.Resources;

namespace AssetManagerUI.Shared.Components
{
    /// <summary>
    /// The component has no markup: BuildRenderTree writes the whole menu and its hosted popups by
    /// hand, so any new item needs both a handler here and a render-tree entry.
    /// </summary>
    public class TreeViewContextMenu : ComponentBase
    {

        [Inject] private LocalizationDataHelper DBLocalizationData { get; set; } = default!;
        [Inject] private DictionaryHelper DBDictionary { get; set; } = default!;
        [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; } = default!;
        [Inject] NavigationManager Navigation { get; set; } = default!;
        [Inject] IJSRuntime JsRuntime { get; set; } = default!;
        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; } = default!;
        [Inject] ILocalStorageService LocalStorage { get; set; } = default!;
        [Inject] HttpClient httpClient { get; set; }
        [Inject] private ProtectedSessionStorage ProtectedSessionStore { get; set; } = default!;
        [Inject] private ProtectedLocalStorage ProtectedLocalStore { get; set; } = default!;

        #region final

        /// <summary>
        /// Generación acuerdos y otros
        /// </summary>

        private bool MenuEnabledProtocolHandoverMain = false;
        /// <summary>
        /// Enables the Handover sub-item. It is set only when a fetched protocol has a parent id
        /// and RightsList contains 281.
        /// </summary>
        private bool MenuEnabledProtocolHandover = false;
        /// <summary>
        /// Enables the Return sub-item. It is set only when a fetched protocol has no parent id (0
        /// or null) and RightsList contains 281.
        /// </summary>
        private bool MenuEnabledProtocolReturn = false;

        [Parameter] public EventCallback<TreeNodeData> NodeLoadAsync { get; set; }

        /// <summary>
        /// Captured by the reference capture in BuildRenderTree; it stays null until the first
        /// render completes.
        /// </summary>
        private DxContextMenu? ContextMenu { get; set; }

        [CascadingParameter] DRARIRAPopupMessageBox PopupMessageBox { get; set; } = null!;

        [CascadingParameter] EventCallback<DRARIRALoadingPanelArguments> ShowLoadingPanel { get; set; } = default!;

        /// <summary>
        /// When null, every rights-gated item renders disabled, because each check tests for null
        /// first.
        /// </summary>
        [CascadingParameter] public List<int>? RightsList { get; set; }

        /// <summary>
        /// The node that all click handlers act on. It is replaced on each right-click that targets
        /// a different item, and it becomes null when the event carries no node.
        /// </summary>
        private TreeNodeData? ContextMenuTargetNode;

        // CONTEXT MENU
        public async void OnContextMenu(DRARIRATreeEventArgs<TreeNodeData> args)
        {
            // Right-clicking the same item again keeps the flags from the earlier fetch and sends
            // no new request.
            if (ContextMenuTargetNode is null || ContextMenuTargetNode != args.Node?.DataItem)
            {
                MenuEnabledProtocolHandoverMain = false;
                MenuEnabledProtocolHandover = false;
                MenuEnabledProtocolReturn = false;
                ContextMenuTargetNode = args.Node?.DataItem;
                // The fetch is not awaited, so the menu opens at once with the handover items
                // disabled. They become enabled only when the fetch finishes and calls
                // StateHasChanged.
                _ = SetMenuEnabledProtocol_Async();
            }
            if (ContextMenu is not null)
            {
                // Opens the menu at the original mouse event; its PositionTarget is set in
                // BuildRenderTree.
                await ContextMenu.ShowAsync(args.OriginalEvent);
            }
        }

        private async Task SetMenuEnabledProtocol_Async()
        {
            // A null target, for example from a click with no node, skips the request, so all
            // three flags stay false.
            if (ContextMenuTargetNode != null)
            {
                // The factory's one shared client: it stays open for the calls after this one.
                var apiHttpClient = await this.apiHttpClient.GetAuthenticatedClient();


                // Asks the API for every handover protocol that refers to the target node's
                // TreeNodeID.
                var _currentProtocolResponse = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<GetHandoverProtocolIOModel>>>($"ObjectHandoverProtocol/GetProtocolByRefID/{ContextMenuTargetNode?.TreeNodeID}");

                if (_currentProtocolResponse?.IsSuccess == true)
                {
                    if (_currentProtocolResponse!.Data != null && _currentProtocolResponse!.Data!.Count > 0)
                    {
                        MenuEnabledProtocolHandoverMain = true;
                        // Example: one protocol with ParentObjectHandoverProtocolID null makes
                        // this true and the next check false. With right 281 present, Return is
                        // enabled and Handover stays disabled, while the group header is enabled
                        // either way.
                        if (_currentProtocolResponse.Data.Where(x => x.ParentObjectHandoverProtocolID == 0 || x.ParentObjectHandoverProtocolID == null).Any())
                        {
                            MenuEnabledProtocolReturn = RightsList?.Contains(281) ?? false;
                        }


                        if (_currentProtocolResponse.Data.Where(x => x.ParentObjectHandoverProtocolID != 0 && x.ParentObjectHandoverProtocolID != null).Any())
                        {
                            MenuEnabledProtocolHandover = RightsList?.Contains(281) ?? false;
                        }



                        // Re-renders only when the list is non-empty. An empty successful result
                        // leaves the flags cleared and needs no refresh.
                        StateHasChanged();


                    }
                }
                //unauthorized
                else if (_currentProtocolResponse?.ErrorCode == 401)
                {
                    // On a 401 error code in the response body, the stored token is removed first,
                    // and then a forced full page load to the login redirect follows.
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", true);
                }
                else
                {
                    // This branch also receives a response that deserialized to null, because its
                    // ErrorCode is then null and not 401.
                    await PopupMessageBox.ShowError(_currentProtocolResponse, _currentProtocolResponse?.Message);
                }
            }
        }


        /// <summary>
        /// The three popup references are filled by the reference captures in BuildRenderTree; the
        /// handlers below test them for null before use.
        /// </summary>
        private DisposeModal? disposeModal;
        private NewObjectPopupUp? newObjectPopupUp;
        private NewChattelPopupUp? newChattelModal;

        private async Task DisposeItem()
        {
            // The popup receives the whole node, whereas the add handlers below pass only its id.
            if (disposeModal != null && ContextMenuTargetNode != null)
            {
                await disposeModal.ShowPopup(ContextMenuTargetNode);
            }
        }
        private async Task AddNewObject()
        {
            // The null check on TreeNodeID is what makes the int cast on the next line valid.
            if (newObjectPopupUp != null && ContextMenuTargetNode?.TreeNodeID != null)
            {
                await newObjectPopupUp.ShowPopup((int)ContextMenuTargetNode.TreeNodeID);
            }
        }
        private async Task AddNewChattel()
        {
            if (newChattelModal != null && ContextMenuTargetNode?.TreeNodeID != null)
            {
                await newChattelModal.ShowPopup((int)ContextMenuTargetNode.TreeNodeID);
            }
        }

        private HandoverReturnProcess? handoverReturnProcess { get; set; }
        /// <summary>
        /// Handover and Return call the same process method and differ only in the flag: false
        /// here, true in Return.
        /// </summary>
        private async Task Handover(ContextMenuItemClickEventArgs e)
        {
            if (handoverReturnProcess != null)
            {
                // The id may be null here; unlike the add handlers, no check is made before the
                // call.
                await handoverReturnProcess.HandoverReturn(ContextMenuTargetNode?.TreeNodeID, false);
            }
        }

        private async Task Return(ContextMenuItemClickEventArgs e)
        {
            if (handoverReturnProcess != null)
            {
                await handoverReturnProcess.HandoverReturn(ContextMenuTargetNode?.TreeNodeID, true);
            }
        }




        //print label
        PRINT_Label? PrintLabel;
        //Add label print
        protected async Task DoPrintLabel()
        {
            if (PrintLabel != null)
            {
                // Passes the current target even when it is null; the print component decides what
                // to do with it.
                await PrintLabel.DoPrint(ContextMenuTargetNode);
            }
        }

        #endregion final

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Every top-level group uses the same icon classes.
            const string iconCss = "menu-icon-sort-by menu-icon";

            // Sequence numbers are fixed literals so that Blazor can match frames between renders.
            // Each nested RenderFragment gets its own builder, which is why numbering starts again
            // at 0 inside each Items fragment.
            builder.OpenComponent<DxContextMenu>(0);
            // Anchors the menu to this CSS selector in the page's overview section.
            builder.AddComponentParameter(1, "PositionTarget", "#section-Overview .target-container");
            builder.AddAttribute(2, "Items", (RenderFragment)(menu =>
            {
                // node group
                menu.OpenComponent<DxContextMenuItem>(0);
                // The first group's caption is the target node's name, so it changes with every
                // new target.
                menu.AddComponentParameter(1, "Text", ContextMenuTargetNode?.DisplayName);
                menu.AddComponentParameter(2, "IconCssClass", iconCss);
                menu.AddAttribute(3, "Items", (RenderFragment)(item =>
                {
                    item.OpenComponent<DxContextMenuItem>(0);
                    // Dispose requires right 290.
                    item.AddComponentParameter(1, "Enabled", RightsList != null && RightsList.Contains(290));
                    item.AddComponentParameter(2, "Text", LocalizationRESX.Dispose);
                    // Created with this component as receiver, so Blazor re-renders the context
                    // menu after the handler's task completes.
                    item.AddComponentParameter(3, "Click", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, DisposeItem));
                    item.CloseComponent();
                }));
                menu.CloseComponent();

                // object group
                menu.OpenComponent<DxContextMenuItem>(4);
                menu.AddComponentParameter(5, "Text", LocalizationRESX.ContextMenu_Object);
                menu.AddComponentParameter(6, "BeginGroup", true);
                menu.AddComponentParameter(7, "IconCssClass", iconCss);
                menu.AddAttribute(8, "Items", (RenderFragment)(item =>
                {
                    item.OpenComponent<DxContextMenuItem>(0);
                    // Adding an object requires both rights 5 and 11. Adding a chattel, below,
                    // needs 5 and 10.
                    item.AddComponentParameter(1, "Enabled", RightsList != null && RightsList.Contains(5) && RightsList.Contains(11));
                    item.AddComponentParameter(2, "Text", LocalizationRESX.ContextMenu_AddNew);
                    item.AddComponentParameter(3, "Click", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, AddNewObject));
                    item.CloseComponent();
                }));
                menu.CloseComponent();

                // chattel group
                menu.OpenComponent<DxContextMenuItem>(9);
                menu.AddComponentParameter(10, "Text", LocalizationRESX.ContectMenu_Chattel);
                menu.AddComponentParameter(11, "IconCssClass", iconCss);
                menu.AddAttribute(12, "Items", (RenderFragment)(item =>
                {
                    item.OpenComponent<DxContextMenuItem>(0);
                    item.AddComponentParameter(1, "Enabled", RightsList != null && RightsList.Contains(5) && RightsList.Contains(10));
                    item.AddComponentParameter(2, "Text", LocalizationRESX.ContextMenu_AddNew);
                    item.AddComponentParameter(3, "Click", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, AddNewChattel));
                    item.CloseComponent();
                }));
                menu.CloseComponent();

                // handover / return group
                menu.OpenComponent<DxContextMenuItem>(13);
                // The whole handover/return group is disabled until the protocol fetch returns at
                // least one protocol.
                menu.AddComponentParameter(14, "Enabled", MenuEnabledProtocolHandoverMain);
                menu.AddComponentParameter(15, "Text", LocalizationRESX.ContextMenu_HandoverReturn);
                menu.AddComponentParameter(16, "BeginGroup", true);
                menu.AddComponentParameter(17, "IconCssClass", iconCss);
                menu.AddAttribute(18, "Items", (RenderFragment)(item =>
                {
                    item.OpenComponent<DxContextMenuItem>(0);
                    item.AddComponentParameter(1, "Enabled", MenuEnabledProtocolHandover);
                    item.AddComponentParameter(2, "Text", LocalizationRESX.ContextMenu_Handover);
                    item.AddComponentParameter(3, "Click", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, Handover));
                    item.CloseComponent();

                    item.OpenComponent<DxContextMenuItem>(4);
                    item.AddComponentParameter(5, "Enabled", MenuEnabledProtocolReturn);
                    item.AddComponentParameter(6, "Text", LocalizationRESX.ContextMenu_Return);
                    item.AddComponentParameter(7, "Click", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, Return));
                    item.CloseComponent();
                }));
                menu.CloseComponent();

                // print group
                menu.OpenComponent<DxContextMenuItem>(19);
                menu.AddComponentParameter(20, "Text", LocalizationRESX.ContextMenu_Print);
                menu.AddComponentParameter(21, "BeginGroup", true);
                menu.AddComponentParameter(22, "IconCssClass", iconCss);
                menu.AddAttribute(23, "Items", (RenderFragment)(item =>
                {
                    item.OpenComponent<DxContextMenuItem>(0);
                    // Label printing requires right 143.
                    item.AddComponentParameter(1, "Enabled", RightsList != null && RightsList.Contains(143));
                    item.AddComponentParameter(2, "Text", LocalizationRESX.ContextMenu_PrintLabels);
                    item.AddComponentParameter(3, "Click", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, DoPrintLabel));
                    item.CloseComponent();
                }));
                menu.CloseComponent();
            }));
            // The capture comes after all parameters and attributes, because Blazor requires
            // attributes to be added before any reference capture on a component frame.
            builder.AddComponentReferenceCapture(3, value => ContextMenu = (DxContextMenu)value);
            builder.CloseComponent();

            // The hosted popups have no visible trigger of their own; they exist only so that the
            // handlers above can call their methods through the captured references.
            builder.OpenComponent<DisposeModal>(4);
            builder.AddComponentReferenceCapture(5, value => disposeModal = (DisposeModal)value);
            builder.CloseComponent();

            builder.OpenComponent<NewObjectPopupUp>(6);
            builder.AddComponentReferenceCapture(7, value => newObjectPopupUp = (NewObjectPopupUp)value);
            builder.CloseComponent();

            builder.OpenComponent<NewChattelPopupUp>(8);
            builder.AddComponentReferenceCapture(9, value => newChattelModal = (NewChattelPopupUp)value);
            builder.CloseComponent();

            builder.OpenComponent<HandoverReturnProcess>(10);
            builder.AddComponentReferenceCapture(11, value => handoverReturnProcess = (HandoverReturnProcess)value);
            builder.CloseComponent();

            builder.OpenComponent<PRINT_Label>(12);
            builder.AddComponentReferenceCapture(13, value => PrintLabel = (PRINT_Label)value);
            builder.CloseComponent();

            // Raises the font size and padding of every DevExpress dropdown body; the !important
            // flags override the library's own styles.
            builder.AddMarkupContent(14, "<style>\r\n    .dxbl-dropdown-body {\r\n        font-size: 1.2rem !important;\r\n        padding: .3rem !important;\r\n    }\r\n</style>");
        }
    }
}
