/*
 * Renders a read-only detail panel for one hardware peripheral record by building the Blazor
 * render tree by hand instead of from markup. BuildRenderTree swaps in an empty model when none is
 * supplied. It emits the header and a two-column grid only when the record's HWPeripherieID is
 * nonzero. Each of the seven label/textbox rows comes from AddReadOnlyField, which keeps its own
 * sequence numbers inside a region.
 */
using AssetManagerUI.Shared.Components.Details.Resources;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System;
using System.Linq.Expressions;
using System.Net.Http;

namespace AssetManagerUI.Shared.Components.Details.Asset.Hardware.HW_Peripherie
{
    public partial class Hw_Peripherie_Detail : ComponentBase
    {
        
        #region Injection

        /// <summary>
        /// Supplied by the parent component and may be null; rendering replaces null with a new
        /// empty model, so the model is reassigned during BuildRenderTree.
        /// </summary>
        [Parameter]
        public HWPeripherieIOModel? HWPeripherieData { get; set; }
        [Inject]
        LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject]
        DictionaryHelper DBDictionary { get; set; }
        [Inject]
        ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject]
        private NavigationManager Navigation { get; set; }
        [Inject]
        private IJSRuntime JsRuntime { get; set; }
        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; }
        [Inject]
        private Blazored.LocalStorage.ILocalStorageService LocalStorage { get; set; }
        [Inject]
        private HttpClient httpClient { get; set; }
        [Inject]
        private Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedSessionStorage ProtectedSessionStore { get; set; }
        [Inject]
        private Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedLocalStorage ProtectedLocalStore { get; set; }

        #endregion

        #region Rendering

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Replacing null here means the property accesses in the field lambdas below never
            // dereference null.
            if (HWPeripherieData == null)
            {
                HWPeripherieData = new HWPeripherieIOModel();
            }

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "grid max-h-assetInfoTreeMaxHeight content-start pl-5 pt-1");
            // An ID of 0 counts as "no record": only the empty outer div is emitted, with no
            // header or fields.
            if (HWPeripherieData != null && HWPeripherieData.HWPeripherieID != 0)
            {
                // Sequence numbers are fixed literals so Blazor's diff can match elements between
                // renders; they must not be computed from loops or data.
                builder.AddMarkupContent(2, "<div class=\"bg-[#83888c] font-bold p-3 rounded-lg text-xl\"> Peripherie</div>\r\n        ");
                builder.OpenElement(3, "div");
                builder.AddAttribute(4, "class", "grid grid-cols-[22rem_1fr] gap-4 p-16 w-full ronded-xl text-xl content-start mt-2 rounded-lg border");
                builder.AddAttribute(5, "style", "overflow:auto");

                // Each row takes one outer sequence number (6 to 12); the setter lambda writes
                // edits back into the model and the getter expression names the bound property.
                AddReadOnlyField(builder, 6, "peripherie_PeripherieName", LocalizationDetailRESX.Name, ":",
                    HWPeripherieData.Descr, value => HWPeripherieData.Descr = value, () => HWPeripherieData.Descr);
                AddReadOnlyField(builder, 7, "peripherie_Manufacturer", LocalizationDetailRESX.Manufacturer, ":",
                    HWPeripherieData.Manufacturer, value => HWPeripherieData.Manufacturer = value, () => HWPeripherieData.Manufacturer);
                AddReadOnlyField(builder, 8, "peripherie_DeviceInterface", LocalizationDetailRESX.DeviceInterface, ":",
                    HWPeripherieData.DeviceInterface, value => HWPeripherieData.DeviceInterface = value, () => HWPeripherieData.DeviceInterface);
                AddReadOnlyField(builder, 9, "peripherie_HardwareType", LocalizationDetailRESX.HardwareType, ":",
                    HWPeripherieData.HardwareType, value => HWPeripherieData.HardwareType = value, () => HWPeripherieData.HardwareType);
                AddReadOnlyField(builder, 10, "peripherie_PointingType", LocalizationDetailRESX.PointingType, ":",
                    HWPeripherieData.PointingType, value => HWPeripherieData.PointingType = value, () => HWPeripherieData.PointingType);
                // This row's suffix is " (K/B):" instead of ":", so its label reads, for example,
                // "Number (K/B):".
                AddReadOnlyField(builder, 11, "peripherie_NumberBK", LocalizationDetailRESX.Number, " (K/B):",
                    HWPeripherieData.NumberBK, value => HWPeripherieData.NumberBK = value, () => HWPeripherieData.NumberBK);
                AddReadOnlyField(builder, 12, "peripherie_Status", LocalizationDetailRESX.Status, ":",
                    HWPeripherieData.Status, value => HWPeripherieData.Status = value, () => HWPeripherieData.Status);

                builder.CloseElement();
            }
            // Closes the outer div on both paths, so the element tree stays balanced whether or
            // not the ID check passed.
            builder.CloseElement();
        }

        /// <summary>
        /// Emits one label plus a read-only DRARIRATextBox whose label "for" and textbox Id share
        /// the same id, so the label targets that box.
        /// </summary>
        private void AddReadOnlyField(RenderTreeBuilder builder, int sequence, string id, string label, string labelSuffix,
            string value, Action<string> setValue, Expression<Func<string>> valueExpression)
        {
            // The region gives the inner sequence numbers 0 to 10 their own scope, so every call
            // can reuse them without clashing with the caller's numbers.
            builder.OpenRegion(sequence);

            builder.OpenElement(0, "label");
            builder.AddAttribute(1, "class", "font-medium my-auto");
            builder.AddAttribute(2, "for", id);
            builder.AddContent(3, label);
            builder.AddContent(4, labelSuffix);
            builder.CloseElement();

            builder.OpenComponent<DRARIRATextBox>(5);
            builder.AddComponentParameter(6, "Id", id);
            builder.AddComponentParameter(7, "ReadOnly", true);
            builder.AddComponentParameter(8, "Text", value);
            // Creating the callback with this as receiver makes the component re-render after
            // setValue runs.
            builder.AddComponentParameter(9, "TextChanged", EventCallback.Factory.Create<string>(this, setValue));
            // Passing the property expression matches what @bind-Text would supply, letting the
            // textbox identify the bound field.
            builder.AddComponentParameter(10, "TextExpression", valueExpression);
            builder.CloseComponent();

            builder.CloseRegion();
        }

        #endregion

    }
}
