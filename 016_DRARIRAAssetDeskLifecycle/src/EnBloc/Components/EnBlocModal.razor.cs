/*
 * Shows a DevExpress popup for editing several assets at once and lets the caller await its
 * outcome. The caller invokes ShowPopup with the selected asset keys and group ID. The method
 * builds the node data, picks a header, opens the popup, then waits on a TaskCompletionSource.
 * Save, Cancel and the popup's Closed event end that wait. The caller gets true after a successful
 * save and null after any other close.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Class;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Lifecycle.EnBloc.Components.EnBloc_Asset_Overview;
using DRARIRA.AssetDesk.Lifecycle.Resources;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace DRARIRA.AssetDesk.Lifecycle.EnBloc.Components
{
    public class EnBlocModal : ComponentBase
    {
        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; }

        [Inject]
        private NavigationManager Navigation { get; set; }

        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        [Inject]
        private HttpClient httpClient { get; set; }

        [Inject]
        ApiHttpClientFactory apiHttpClient { get; set; }

        private NodeDetailData NodeDetailInfo { get; set; }
        private DxPopup EnBlocEditPopup { get; set; }
        /// <summary>
        /// A new source is made on every ShowPopup call. Whichever of Store or PopupClosed calls
        /// TrySetResult first decides the value, and later calls have no effect.
        /// </summary>
        private TaskCompletionSource<bool?> _taskCompletionSource = new();
        private string header = "En bloc";

        public async Task<bool?> ShowPopup(List<DetailPKData> assetInfo, int? assetGroupID)
        {
            // A fresh source is needed because one completed by an earlier showing would hand back
            // its old result at once.
            _taskCompletionSource = new TaskCompletionSource<bool?>();
            NodeDetailInfo = new NodeDetailData
            {
                AssetType_AssetGroupID = assetGroupID,
                PKIDDetails = assetInfo
            };

            switch (NodeDetailInfo.AssetType_AssetGroupID)
            {
                case 10: //Wohnungseinrichtung
                    header = NodeDetailInfo.PKIDDetails.Count > 1 ? ADLifecycleRESX.EnBlocChattels : ADLifecycleRESX.EnBlocChattel;
                    break;
                case 20: //Abstract Berechtigung
                    header = NodeDetailInfo.PKIDDetails.Count > 1 ? ADLifecycleRESX.EnBlocAbstracts : ADLifecycleRESX.EnBlocAbstract;
                    break;
                default:
                    header = NodeDetailInfo.PKIDDetails.Count > 1 ? ADLifecycleRESX.EnBlocDevices : ADLifecycleRESX.EnBlocDevice;
                    break;
            }

            // The chosen resource text holds an XXX placeholder for the count. With three assets,
            // the plural text is picked and XXX becomes 3.
            header = header.Replace("XXX", NodeDetailInfo.PKIDDetails.Count.ToString());
            // Re-rendering first lets the popup receive the new header and node data before it
            // opens.
            StateHasChanged();
            // EnBlocEditPopup is only set by the reference capture during rendering, so this call
            // needs the component to have rendered once.
            await EnBlocEditPopup.ShowAsync();
            return await _taskCompletionSource.Task;
        }

        private EnBloc_AssetOverview assetOverview { get; set; }

        /// <summary>
        /// Closes the popup unless the overview's store fails; on failure the popup stays open and
        /// the caller keeps waiting. If no overview has been captured, result stays NoChanges and
        /// the popup closes without setting true, so PopupClosed yields null.
        /// </summary>
        private async Task Store()
        {
            var result = TypeOfStoreResult.NoChanges;
            if (assetOverview != null)
                if ((result = await assetOverview.Store()) != TypeOfStoreResult.Failed)
                    _taskCompletionSource.TrySetResult(true);

            if (result != TypeOfStoreResult.Failed)
                await EnBlocEditPopup.CloseAsync();
        }

        /// <summary>
        /// Runs on every close, including after a save. TrySetResult does nothing then, because
        /// true is already set.
        /// </summary>
        private void PopupClosed(PopupClosedEventArgs arg)
        {
            _taskCompletionSource.TrySetResult(null);
        }
        /// <summary>
        /// Lets the overview handle cancellation before closing; the Closed event then hands null
        /// to the caller.
        /// </summary>
        private async Task ButtonCloseClick()
        {
            if (assetOverview != null)
                assetOverview.Cancel_Click();
            await EnBlocEditPopup.CloseAsync();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The popup starts hidden because opening goes through ShowAsync. Escape and outside
            // clicks are turned off, so only the footer buttons and the close button end the edit.
            builder.OpenComponent<DxPopup>(0);
            builder.AddComponentParameter(1, "Visible", false);
            builder.AddComponentParameter(2, "HeaderText", header);
            builder.AddComponentParameter(3, "ShowFooter", true);
            builder.AddComponentParameter(4, "CloseOnEscape", false);
            builder.AddComponentParameter(5, "CloseOnOutsideClick", false);
            builder.AddComponentParameter(6, "ShowCloseButton", true);
            builder.AddComponentParameter(7, "CssClass", "EnBlocModal");
            builder.AddComponentParameter(8, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, PopupClosed));
            builder.AddComponentParameter(9, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(popupInfo => bodyBuilder =>
            {
                bodyBuilder.OpenComponent<EnBloc_AssetOverview>(10);
                bodyBuilder.AddComponentParameter(11, "NodeDetailInfo", NodeDetailInfo);
                bodyBuilder.AddComponentReferenceCapture(12, value => assetOverview = (EnBloc_AssetOverview)value);
                bodyBuilder.CloseComponent();
            }));
            builder.AddComponentParameter(13, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(popupInfo => footerBuilder =>
            {
                footerBuilder.OpenComponent<DRARIRAButton>(14);
                footerBuilder.AddComponentParameter(15, "RenderStyle", ButtonRenderStyle.None);
                footerBuilder.AddComponentParameter(16, "Text", ADLifecycleRESX.Save);
                footerBuilder.AddComponentParameter(17, "CssClass", "fcsbtn-green text-xl");
                footerBuilder.AddComponentParameter(18, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, Store));
                footerBuilder.CloseComponent();
                footerBuilder.OpenComponent<DRARIRAButton>(20);
                footerBuilder.AddComponentParameter(21, "RenderStyle", ButtonRenderStyle.Secondary);
                footerBuilder.AddComponentParameter(22, "Text", ADLifecycleRESX.Cancel);
                footerBuilder.AddComponentParameter(23, "CssClass", "fcsbtn-secondary text-xl");
                footerBuilder.AddComponentParameter(24, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, ButtonCloseClick));
                footerBuilder.CloseComponent();
            }));
            builder.AddComponentReferenceCapture(25, value => EnBlocEditPopup = (DxPopup)value);
            builder.CloseComponent();
            builder.AddMarkupContent(27, "<style>\r\n    .EnBlocModal {\r\n        width: 85vw !important;\r\n        min-width: 85vw !important;\r\n        max-width: 85vw !important;\r\n        height: 85vh !important;\r\n        min-height: 85vh !important;\r\n        max-height: 85vh !important;\r\n        overflow: hidden;\r\n    }\r\n\r\n    .dxbl-modal-root {\r\n        overflow: hidden;\r\n    }\r\n</style>");
        }
    }
}
