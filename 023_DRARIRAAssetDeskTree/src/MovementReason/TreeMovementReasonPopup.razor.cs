/*
 * Blazor popup that asks the user for a reason before a tree node is moved and hands that reason
 * back to the caller asynchronously. ShowPopup reads two settings and, when both are on, calls
 * ExistDevicesUnderMD to check through the API whether devices sit under the node. If the check
 * passes, the DxPopup opens and ShowPopup stays suspended on a TaskCompletionSource.
 * HandleValidSubmit or PopupClosed later completes that source; any path that shows no popup
 * completes it with null straight away. The render tree is written by hand, and a reference
 * capture fills MovementReasonPopup, so ShowPopup only works after the component has rendered
 * once.
 */
using System.ComponentModel.DataAnnotations;
using System.Net.Http;
using System.Net.Http.Json;
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.MasterData;
using DRARIRA.AssetDesk.Tree.Resources;
using DRARIRA.AssetDesk.Tree.MovementReason;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace DRARIRA.AssetDesk.Tree.MovementReason
{
    public class TreeMovementReasonPopup : ComponentBase
    {
        /// <summary>
        /// Bound to the combo box and validated by the EditForm. It is never reset, so a reopened
        /// popup still shows the last entered text.
        /// </summary>
        protected DescriptionIOModel DescriptionInfo = new DescriptionIOModel();
        DxPopup MovementReasonPopup { get; set; }

        [CascadingParameter]
        DRARIRAPopupMessageBox PopupMessageBox { get; set; }

        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject]
        private NavigationManager Navigation { get; set; }
        [Inject]
        private IJSRuntime JsRuntime { get; set; }
        [Inject]
        private HttpClient httpClient { get; set; }
        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; }

        /// <summary>
        /// Replaced on every ShowPopup call, and completed by whichever path finishes first; the
        /// button handlers use TrySetResult so a second completion is ignored.
        /// </summary>
        private TaskCompletionSource<TreeMovementReasonResponseSet> _taskCompletionSource = new TaskCompletionSource<TreeMovementReasonResponseSet>();

        public async Task<bool> ExistDevicesUnderMD(ConnectedNodeType? connectedNodeType /*Fill type*/, long? connectedNodeID /*In case of group id */)
        {
            // Node types outside this list return true, so the reason is asked for without
            // checking for devices; a building, floor, room or employee that moves asks only with devices placed in it.
            if (connectedNodeType is not (ConnectedNodeType.MasterData or ConnectedNodeType.WorkingFile or ConnectedNodeType.ADManager or ConnectedNodeType.ADManagerGroup or ConnectedNodeType.DynamicGroup
                or ConnectedNodeType.Building or ConnectedNodeType.Floor or ConnectedNodeType.Rooms or ConnectedNodeType.Employee))
            {
                return true;
            }

            // A missing or non-positive ID returns false, so ShowPopup resolves to null and no
            // reason is asked.
            if (connectedNodeID == null || connectedNodeID <= 0) return false;

            var httpClient = await apiHttpClient.GetAuthenticatedClient();
            
            // Example: connectedNodeID 42 produces "deviceMDLogGroup/GetByMasterDataid/{enum
            // int}/42", with the node type sent as its integer value.
            string requestUri = $"deviceMDLogGroup/GetByMasterDataid/{(int)connectedNodeType}/{connectedNodeID}";

            // The pending request task is passed unawaited to the factory's GetFromJsonAsync,
            // which yields the parsed JsonResponse wrapper.
            var response = httpClient.GetAsync(requestUri);
            var result = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<DeviceMDLogGroup>>>(response);
            
            if (result?.IsSuccess == true)
            {                
                // True only when at least one log group comes back; a null Data list compares as
                // false.
                return result.Data?.Count > 0;
            }

            // An expired login drops the stored token and forces a full reload to the login
            // redirect; the method still returns false.
            if (result?.ErrorCode == ErrorCodes.Unauthorized)
            {
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo("/redirectToLogin", true);
            }
            else
            {
                // Any other failure shows an error box and returns false, so the move goes on
                // without a reason.
                await PopupMessageBox.ShowError(response, result?.Message);
            }

            return false;
        }



        /// <summary>
        /// Resolves to null when no reason is required, to a result carrying MovementReason after a
        /// valid submit, or to CanMoveTarget false when the popup closes without a submit.
        /// </summary>
        public async Task<TreeMovementReasonResponseSet?> ShowPopup(
            ConnectedNodeType? connectedNodeType = null, /*Fill type*/ 
            long? connectedNodeID = null /*In case of group id */
            )
        {            
            _taskCompletionSource = new TaskCompletionSource<TreeMovementReasonResponseSet?>();
            // The && short-circuits, so the reason setting is read only when history logging is
            // on; both default to false.
            var reasonNeeded = await ADManagerSetClassic.GetValueBool("IsLogGroupHistory", false)
                               && await ADManagerSetClassic.GetValueBool("IsLogGroupHistoryReason", false);


            if (reasonNeeded)
            {
                if (await ExistDevicesUnderMD(connectedNodeType, connectedNodeID) is true)
                {
                    // ShowAsync only opens the popup; the awaited task below completes later from
                    // the submit or the close handler.
                    await MovementReasonPopup.ShowAsync();
                }
                else
                {
                    _taskCompletionSource.SetResult(null);
                }
            }
            else
            {
                _taskCompletionSource.SetResult(null);
            }
            
            return await _taskCompletionSource.Task;
        }

        async Task HandleValidSubmit()
        {
            var ResultObject = new TreeMovementReasonResponseSet()
            {
                MovementReason = DescriptionInfo.Description
            };

            // Completes the task before closing, so the Closed event that follows finds it already
            // set and cannot overwrite the reason with a cancel.
            _taskCompletionSource.TrySetResult(ResultObject);

            await MovementReasonPopup.CloseAsync();

        }

        async Task ButtonCancelClick()
        {
            // Closing raises Closed, and PopupClosed turns the cancel into a CanMoveTarget false
            // result.
            await MovementReasonPopup.CloseAsync();
        }


        /// <summary>
        /// Any close that is not preceded by a valid submit ends up here and reports that the move
        /// must not proceed.
        /// </summary>
        void PopupClosed(PopupClosedEventArgs arg)
        {
            _taskCompletionSource.TrySetResult(new TreeMovementReasonResponseSet()
            {
                CanMoveTarget = false
            });
        }

        /// <summary>
        /// The sequence numbers are fixed per source position for Blazor's diffing, so they must
        /// stay unique and unchanged when the tree is edited.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<DxPopup>(0);
            builder.AddComponentParameter(1, "HeaderText", ADTreeRESX.ReasonDialog);
            builder.AddComponentParameter(2, "ShowFooter", true);
            builder.AddComponentParameter(3, "Scrollable", false);
            // Escape, outside clicks and the close button are all disabled, so the OK and Cancel
            // buttons are the only ways to close the popup.
            builder.AddComponentParameter(4, "CloseOnEscape", false);
            builder.AddComponentParameter(5, "CloseOnOutsideClick", false);
            builder.AddComponentParameter(6, "ShowCloseButton", false);
            builder.AddComponentParameter(7, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, PopupClosed));
            builder.AddComponentParameter(8, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(popupInfo => body =>
            {
                body.OpenElement(9, "div");
                body.AddAttribute(10, "class", "p-6");
                body.OpenComponent<EditForm>(11);
                body.AddComponentParameter(12, "Model", DescriptionInfo);
                // Fires only after DataAnnotationsValidator accepts the model, so an empty reason
                // never reaches HandleValidSubmit.
                body.AddComponentParameter(13, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, HandleValidSubmit));
                // This id must match the footer OK button's form attribute, because that button
                // sits outside the form it submits.
                body.AddComponentParameter(14, "id", "ReasonEditForm");
                body.AddComponentParameter(15, "ChildContent", (RenderFragment<EditContext>)(context => form =>
                {
                    form.OpenComponent<DataAnnotationsValidator>(16);
                    form.CloseComponent();
                    form.AddMarkupContent(17, "\r\n                ");
                    form.OpenElement(18, "div");
                    form.AddAttribute(19, "class", "mb-12 grid grid-cols-DisposeModal gap-y-4");
                    form.OpenElement(20, "label");
                    form.AddAttribute(21, "class", "text-2xl whitespace-nowrap mr-8 mt-3 basis-1/4 row-span-2");
                    form.AddAttribute(22, "for", "desc");
                    form.AddContent(23, ADTreeRESX.Reason);
                    form.AddContent(24, ":");
                    form.CloseElement();
                    form.AddMarkupContent(25, "\r\n                    ");
                    form.OpenComponent<DRARIRAComboBoxTreeMovementReason>(26);
                    form.AddComponentParameter(27, "Id", "desc");
                    form.AddComponentParameter(28, "AllowUserInput", true);
                    form.AddComponentParameter(29, "NullText", ADTreeRESX.MovementReason);
                    form.AddComponentParameter(30, "Text", DescriptionInfo.Description);
                    // Writes typed or selected text straight into the model; TextExpression ties
                    // the field to the same property for validation.
                    form.AddComponentParameter(31, "TextChanged", EventCallback.Factory.Create<string>(this, (string value) => DescriptionInfo.Description = value));
                    form.AddComponentParameter(32, "TextExpression", (System.Linq.Expressions.Expression<Func<string>>)(() => DescriptionInfo.Description));
                    form.CloseComponent();
                    form.AddMarkupContent(33, "\r\n                    ");
                    // Shows the Required message for Description under the combo box.
                    form.OpenComponent<ValidationMessage<string>>(34);
                    form.AddComponentParameter(35, "For", (System.Linq.Expressions.Expression<Func<string>>)(() => DescriptionInfo.Description));
                    form.AddComponentParameter(36, "style", "color:red; font-size:1.5rem;");
                    form.AddComponentParameter(37, "class", "text-red-500 text-2xl w-5/6 m-auto border border-red-500 rounded-2xl p-2 basis-1");
                    form.CloseComponent();
                    form.CloseElement();
                }));
                body.CloseComponent();
                body.CloseElement();
            }));
            builder.AddComponentParameter(38, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(popupInfo => footer =>
            {
                footer.OpenComponent<DRARIRAButton>(39);
                footer.AddComponentParameter(40, "RenderStyle", ButtonRenderStyle.None);
                // SubmitFormOnClick together with this form id submits ReasonEditForm from outside
                // it, which triggers validation.
                footer.AddComponentParameter(41, "form", "ReasonEditForm");
                footer.AddComponentParameter(42, "Text", "OK");
                footer.AddComponentParameter(43, "CssClass", "fcsbtn-green text-xl");
                footer.AddComponentParameter(44, "SubmitFormOnClick", true);
                footer.CloseComponent();
                footer.AddMarkupContent(45, "\r\n        ");
                footer.OpenComponent<DRARIRAButton>(46);
                footer.AddComponentParameter(47, "RenderStyle", ButtonRenderStyle.Secondary);
                footer.AddComponentParameter(48, "Text", ADTreeRESX.Cancel);
                footer.AddComponentParameter(49, "CssClass", "fcsbtn-secondary text-xl");
                footer.AddComponentParameter(50, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, ButtonCancelClick));
                footer.CloseComponent();
            }));
            // Stores the rendered DxPopup so ShowPopup and both button handlers can open and close
            // it.
            builder.AddComponentReferenceCapture(51, value => MovementReasonPopup = (DxPopup)value);
            builder.CloseComponent();
            builder.AddMarkupContent(52, "\r\n\r\n\r\n\r\n\r\n");
            builder.AddMarkupContent(53, "<style>\r\n    /* Header */\r\n    .dxbl-modal > .dxbl-modal-root > .dxbl-popup > .dxbl-modal-content .dxbl-popup-header > .dxbl-modal-header .dxbl-modal-header-default,\r\n    .dxbl-modal > .dxbl-modal-root > .dxbl-popup > .dxbl-modal-content > .dxbl-modal-header .dxbl-modal-header-default {\r\n        font-size: medium;\r\n    }\r\n\r\n    /* Footer */\r\n    .dxbl-modal > .dxbl-modal-root > .dxbl-popup > .dxbl-modal-content > .dxbl-modal-footer {\r\n        display: flex;\r\n        gap: 5px;\r\n        align-items: center;\r\n        -webkit-justify-content: flex-end;\r\n        justify-content: flex-start;\r\n        padding-top: 5px;\r\n        padding-bottom: 5px;\r\n    }\r\n\r\n    /* Body */\r\n    .dxbl-modal > .dxbl-modal-root > .dxbl-popup > .dxbl-modal-content > .dxbl-modal-body {\r\n        padding: 2rem;\r\n    }\r\n</style>");
        }

        public class DescriptionIOModel
        {
            /// <summary>
            /// Required rejects null, empty and whitespace-only text, and its message is loaded
            /// from the ADTreeRESX resources.
            /// </summary>
            [Required(ErrorMessageResourceType = typeof(ADTreeRESX), ErrorMessageResourceName = nameof(ADTreeRESX.DescriptionRequired))]
            public string Description { get; set; }
        }
    }

    public class TreeMovementReasonResponseSet
    {
        public string MovementReason { get; set; }
        /// <summary>
        /// Defaults to true, so a submitted reason allows the move; only PopupClosed sets it to
        /// false.
        /// </summary>
        public bool CanMoveTarget { get; set; } = true;
    }
}
