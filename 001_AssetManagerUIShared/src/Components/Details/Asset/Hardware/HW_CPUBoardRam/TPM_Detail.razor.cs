/*
 * Shows a node's TPM properties as a two-column grid of labelled, read-only controls: check boxes
 * for the three flags, text boxes for the version and manufacturer strings, and a numeric control
 * for the manufacturer ID. BuildRenderTree lays out each row by calling AddLabel and then
 * AddReadOnlyInput, and each helper takes a base sequence number and uses it plus up to five more.
 * Each input is bound to a property of the TpmInfo model it received, so a value raised by a
 * control is written back into that same model.
 */
using System;
using System.Linq.Expressions;
using System.Net.Http;
using AssetManagerUI.Shared.Components.Details.Resources;
using Blazored.LocalStorage;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;

namespace AssetManagerUI.Shared.Components.Details.Asset.Hardware.HW_CPUBoardRam
{
    public class TPM_Detail : ComponentBase
    {
        [Parameter]
        public HWTPMIOModel TpmInfo { get; set; }

        [Inject] private LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject] private DictionaryHelper DBDictionary { get; set; }
        [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject] private NavigationManager Navigation { get; set; }
        [Inject] private IJSRuntime JsRuntime { get; set; }
        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }
        [Inject] private ILocalStorageService LocalStorage { get; set; }
        [Inject] private HttpClient httpClient { get; set; }
        [Inject] private ProtectedSessionStorage ProtectedSessionStore { get; set; }
        [Inject] private ProtectedLocalStorage ProtectedLocalStore { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // A missing model is replaced by an empty one so the property reads below cannot fail,
            // and the replacement stays until the parent sets TpmInfo again.
            if (TpmInfo == null)
                TpmInfo = new HWTPMIOModel();

            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "grid max-h-assetInfoTreeMaxHeight content-start pl-5 pt-1");
            // The heading is fixed markup, so it is not localized the way the row labels are.
            __builder.AddMarkupContent(2, "<div class=\"bg-[#83888c] font-bold p-3 rounded-lg text-xl\"> Trusted Platform Module (TPM)</div>\r\n    ");
            __builder.OpenElement(3, "div");
            __builder.AddAttribute(4, "class", "grid grid-cols-[22rem_1fr] gap-4 p-16 w-full ronded-xl text-xl content-start mt-2 rounded-lg border");
            __builder.AddAttribute(5, "style", "overflow:auto");

            // Each row uses thirteen sequence numbers: the label takes its base through base+5,
            // the input takes the next six, and the separator markup takes one more. For this
            // first row that is 6–11 for the label, 12–17 for the check box and 18 for the
            // whitespace, so the next row starts at 19. A row inserted here means shifting every
            // later base by 13 so the numbers keep rising without repeats.
            AddLabel(__builder, 6, "tpm_IsActivated", LocalizationDetailRESX.Activated);
            // The fourth argument names the control's value parameter, and the helper appends
            // Changed and Expression to it, so Checked becomes CheckedChanged and
            // CheckedExpression; all three names must match parameters the control declares.
            AddReadOnlyInput<DRARIRACheckBox<bool>, bool>(__builder, 12, "tpm_IsActivated", "Checked", TpmInfo.IsActivated, value => TpmInfo.IsActivated = value, () => TpmInfo.IsActivated);
            __builder.AddMarkupContent(18, "\r\n\r\n        ");

            AddLabel(__builder, 19, "tpm_IsEnabled", LocalizationDetailRESX.TPMIsEnabled);
            AddReadOnlyInput<DRARIRACheckBox<bool>, bool>(__builder, 25, "tpm_IsEnabled", "Checked", TpmInfo.IsEnabled, value => TpmInfo.IsEnabled = value, () => TpmInfo.IsEnabled);
            __builder.AddMarkupContent(31, "\r\n\r\n        ");

            AddLabel(__builder, 32, "tpm_IsOwned", LocalizationDetailRESX.TPMIsOwned);
            AddReadOnlyInput<DRARIRACheckBox<bool>, bool>(__builder, 38, "tpm_IsOwned", "Checked", TpmInfo.IsOwned, value => TpmInfo.IsOwned = value, () => TpmInfo.IsOwned);
            __builder.AddMarkupContent(44, "\r\n\r\n        ");

            AddLabel(__builder, 45, "tpm_SpecVersion", LocalizationDetailRESX.TPMSpecVersion);
            AddReadOnlyInput<DRARIRATextBox, string>(__builder, 51, "tpm_SpecVersion", "Text", TpmInfo.SpecVersion, value => TpmInfo.SpecVersion = value, () => TpmInfo.SpecVersion);
            __builder.AddMarkupContent(57, "\r\n\r\n        ");

            AddLabel(__builder, 58, "tpm_PhysicalPresenceVersionInfo", LocalizationDetailRESX.TPMPhysicalPresenceVersionInfo);
            AddReadOnlyInput<DRARIRATextBox, string>(__builder, 64, "tpm_PhysicalPresenceVersionInfo", "Text", TpmInfo.PhysicalPresenceVersionInfo, value => TpmInfo.PhysicalPresenceVersionInfo = value, () => TpmInfo.PhysicalPresenceVersionInfo);
            __builder.AddMarkupContent(70, "\r\n\r\n        ");

            AddLabel(__builder, 71, "tpm_ManufacturerVersionFull20", LocalizationDetailRESX.TPMManufacturerVersionFull20);
            AddReadOnlyInput<DRARIRATextBox, string>(__builder, 77, "tpm_ManufacturerVersionFull20", "Text", TpmInfo.ManufacturerVersionFull20, value => TpmInfo.ManufacturerVersionFull20 = value, () => TpmInfo.ManufacturerVersionFull20);
            __builder.AddMarkupContent(83, "\r\n\r\n        ");

            AddLabel(__builder, 84, "tpm_ManufacturerVersion", LocalizationDetailRESX.TPMManufacturerVersion);
            AddReadOnlyInput<DRARIRATextBox, string>(__builder, 90, "tpm_ManufacturerVersion", "Text", TpmInfo.ManufacturerVersion, value => TpmInfo.ManufacturerVersion = value, () => TpmInfo.ManufacturerVersion);
            __builder.AddMarkupContent(96, "\r\n\r\n        ");

            AddLabel(__builder, 97, "tpm_ManufacturerIdTxt", LocalizationDetailRESX.TPMManufacturerIdTxt);
            AddReadOnlyInput<DRARIRATextBox, string>(__builder, 103, "tpm_ManufacturerIdTxt", "Text", TpmInfo.ManufacturerIdTxt, value => TpmInfo.ManufacturerIdTxt = value, () => TpmInfo.ManufacturerIdTxt);
            __builder.AddMarkupContent(109, "\r\n\r\n        ");

            AddLabel(__builder, 110, "tpm_ManufacturerId", LocalizationDetailRESX.Manufacturer);
            // ManufacturerId is a nullable long, so the numeric control is typed long? to carry a
            // missing ID through the binding.
            AddReadOnlyInput<DRARIRANumeric<long?>, long?>(__builder, 116, "tpm_ManufacturerId", "Value", TpmInfo.ManufacturerId, value => TpmInfo.ManufacturerId = value, () => TpmInfo.ManufacturerId);

            // The two closes end the inner grid and then the outer container, the reverse of the
            // order in which they were opened.
            __builder.CloseElement();
            __builder.CloseElement();
        }

        /// <summary>
        /// Emits a label whose for attribute is the Id given to the paired input, then the text as
        /// plain content with the colon added separately, then trailing whitespace markup. It
        /// consumes sequence through sequence+5.
        /// </summary>
        private static void AddLabel(RenderTreeBuilder builder, int sequence, string forId, string text)
        {
            builder.OpenElement(sequence, "label");
            builder.AddAttribute(sequence + 1, "class", "font-medium my-auto");
            builder.AddAttribute(sequence + 2, "for", forId);
            builder.AddContent(sequence + 3, text);
            builder.AddContent(sequence + 4, ":");
            builder.CloseElement();
            builder.AddMarkupContent(sequence + 5, "\r\n        ");
        }

        /// <summary>
        /// Gives any DRARIRA input the two-way binding parameters ValueName, ValueNameChanged and
        /// ValueNameExpression, with ReadOnly always true. The setter and expression still target
        /// TpmInfo, so a change raised by the control writes back into the shared model. Uses
        /// sequence to sequence+5.
        /// </summary>
        private void AddReadOnlyInput<TComponent, TValue>(RenderTreeBuilder builder, int sequence, string id, string valueName,
            TValue value, Action<TValue> setValue, Expression<Func<TValue>> valueExpression) where TComponent : IComponent
        {
            builder.OpenComponent<TComponent>(sequence);
            builder.AddComponentParameter(sequence + 1, "Id", id);
            builder.AddComponentParameter(sequence + 2, "ReadOnly", true);
            builder.AddComponentParameter(sequence + 3, valueName, value);
            // Using this component as the callback receiver means a value raised by the control
            // also re-renders TPM_Detail after the setter runs.
            builder.AddComponentParameter(sequence + 4, valueName + "Changed", EventCallback.Factory.Create<TValue>(this, setValue));
            builder.AddComponentParameter(sequence + 5, valueName + "Expression", valueExpression);
            builder.CloseComponent();
        }
    }
}
