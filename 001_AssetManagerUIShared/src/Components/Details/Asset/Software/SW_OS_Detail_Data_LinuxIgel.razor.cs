/*
 * Renders a read-only detail panel for an operating-system record, building the render tree in
 * code instead of markup. Each field becomes a label plus a read-only text box bound to one
 * property of SWProductOSInfo; the install date uses a read-only date picker instead.
 * AddReadOnlyTextBox wraps each label-and-control pair in its own render-tree region, so the fixed
 * sequence numbers used inside it can repeat from field to field. Each control gets the current
 * value, a callback that writes changes back into the same model object, and an expression naming
 * the bound property.
 */
using System;
using System.Linq.Expressions;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.Controls.Controls.Common;
using AssetManagerUI.Shared.Components.Details.Resources;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System.Net.Http;
using Blazored.LocalStorage;

namespace AssetManagerUI.Shared.Components.Details.Asset.Software
{
    public class SW_OS_Detail_Data_LinuxIgel : ComponentBase
    {
        /// <summary>
        /// Supplied by the parent; a null value is replaced with an empty model on the next render.
        /// </summary>
        [Parameter]
        public SWProductOSIOModel SWProductOSInfo { get; set; }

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

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // With an empty model in place, every property read below runs without null checks,
            // and any change callback writes into this stored object rather than a discarded one.
            if (SWProductOSInfo == null)
                SWProductOSInfo = new SWProductOSIOModel();

            // Outer sequence numbers climb by one per step: even numbers open a field's region and
            // odd numbers mark the blank-line markup after it. For example, the name field is
            // region 0 with separator 1, and version is region 2 with separator 3. Fixed numbers
            // like these let Blazor match elements across renders.
            AddReadOnlyTextBox(builder, 0, "os_name", LocalizationDetailRESX.Name,
                SWProductOSInfo.SWProductCatalog_ProductName,
                value => SWProductOSInfo.SWProductCatalog_ProductName = value,
                () => SWProductOSInfo.SWProductCatalog_ProductName);
            builder.AddMarkupContent(1, "\r\n\r\n");

            AddReadOnlyTextBox(builder, 2, "os_version", LocalizationDetailRESX.Version,
                SWProductOSInfo.SWProductCatalog_ProductVersion,
                value => SWProductOSInfo.SWProductCatalog_ProductVersion = value,
                () => SWProductOSInfo.SWProductCatalog_ProductVersion);
            builder.AddMarkupContent(3, "\r\n\r\n");

            AddReadOnlyTextBox(builder, 4, "os_BuildNumber", LocalizationDetailRESX.BuildNumber,
                SWProductOSInfo.BuildNo,
                value => SWProductOSInfo.BuildNo = value,
                () => SWProductOSInfo.BuildNo);
            builder.AddMarkupContent(5, "\r\n\r\n");

            AddReadOnlyTextBox(builder, 6, "os_ServicePack", LocalizationDetailRESX.ServicePack,
                SWProductOSInfo.SWProductCatalog_DescrAsServicePack,
                value => SWProductOSInfo.SWProductCatalog_DescrAsServicePack = value,
                () => SWProductOSInfo.SWProductCatalog_DescrAsServicePack);
            builder.AddMarkupContent(7, "\r\n\r\n");

            AddReadOnlyTextBox(builder, 8, "os_OSArchitecture", LocalizationDetailRESX.OSArchitecture,
                SWProductOSInfo.OSArchitecture,
                value => SWProductOSInfo.OSArchitecture = value,
                () => SWProductOSInfo.OSArchitecture);
            builder.AddMarkupContent(9, "\r\n\r\n");

            AddReadOnlyTextBox(builder, 10, "os_Distributor", LocalizationDetailRESX.Provider,
                SWProductOSInfo.SWProductCatalog_ProductVendor,
                value => SWProductOSInfo.SWProductCatalog_ProductVendor = value,
                () => SWProductOSInfo.SWProductCatalog_ProductVendor);
            builder.AddMarkupContent(11, "\r\n\r\n");

            AddReadOnlyTextBox(builder, 12, "os_BaseDir", LocalizationDetailRESX.BaseDir,
                SWProductOSInfo.InstDir,
                value => SWProductOSInfo.InstDir = value,
                () => SWProductOSInfo.InstDir);
            builder.AddMarkupContent(13, "\r\n\r\n");

            // The install date is written inline because it needs a DateTime? date picker rather
            // than a text box. Inside region 14, the picker's numbers 10 to 15 form their own
            // sequence space, so they do not clash with the outer 10 to 15.
            builder.OpenRegion(14);
            AddLabel(builder, "os_InstallDate", LocalizationDetailRESX.InstallDate);
            builder.OpenComponent<DRARIRADatePicker<DateTime?>>(10);
            builder.AddComponentParameter(11, "Id", "os_InstallDate");
            builder.AddComponentParameter(12, "ReadOnly", true);
            builder.AddComponentParameter(13, "Date", SWProductOSInfo.InstDate);
            // Nullable so an empty install date stays null instead of a default date.
            builder.AddComponentParameter(14, "DateChanged", EventCallback.Factory.Create<DateTime?>(this, (DateTime? value) => SWProductOSInfo.InstDate = value));
            // AddComponentParameter takes an object, so the lambda needs this explicit cast to
            // become an expression tree; without a target type it would not compile.
            builder.AddComponentParameter(15, "DateExpression", (Expression<Func<DateTime?>>)(() => SWProductOSInfo.InstDate));
            builder.CloseComponent();
            builder.CloseRegion();
            builder.AddMarkupContent(15, "\r\n\r\n");

            AddReadOnlyTextBox(builder, 16, "os_ProductID", LocalizationDetailRESX.ProductID,
                SWProductOSInfo.ProductID,
                value => SWProductOSInfo.ProductID = value,
                () => SWProductOSInfo.ProductID);
            builder.AddMarkupContent(17, "\r\n\r\n");

            AddReadOnlyTextBox(builder, 18, "os_Firmware", LocalizationDetailRESX.Firmware,
                SWProductOSInfo.Linux_Firmware,
                value => SWProductOSInfo.Linux_Firmware = value,
                () => SWProductOSInfo.Linux_Firmware);
            builder.AddMarkupContent(19, "\r\n\r\n");

            AddReadOnlyTextBox(builder, 20, "os_FirmwareVersion", LocalizationDetailRESX.FirmwareVersion,
                SWProductOSInfo.Linux_FirmwareVersion,
                value => SWProductOSInfo.Linux_FirmwareVersion = value,
                () => SWProductOSInfo.Linux_FirmwareVersion);
            builder.AddMarkupContent(21, "\r\n\r\n");

            AddReadOnlyTextBox(builder, 22, "os_FirmwareDescription", LocalizationDetailRESX.FirmwareDescription,
                SWProductOSInfo.Linux_FirmwareDescription,
                value => SWProductOSInfo.Linux_FirmwareDescription = value,
                () => SWProductOSInfo.Linux_FirmwareDescription);
            builder.AddMarkupContent(23, "\r\n\r\n");

            AddReadOnlyTextBox(builder, 24, "os_Kernel", LocalizationDetailRESX.Kernel,
                SWProductOSInfo.Linux_Kernel,
                value => SWProductOSInfo.Linux_Kernel = value,
                () => SWProductOSInfo.Linux_Kernel);
            builder.AddMarkupContent(25, "\r\n\r\n");

            // The last field has no trailing separator markup.
            AddReadOnlyTextBox(builder, 26, "os_KernelVersion", LocalizationDetailRESX.KernelVersion,
                SWProductOSInfo.Linux_KernelVersion,
                value => SWProductOSInfo.Linux_KernelVersion = value,
                () => SWProductOSInfo.Linux_KernelVersion);
        }

        /// <summary>
        /// Emits "&lt;label for=id&gt;" with the text and a colon added as separate content. The
        /// "for" value matches the Id given to the control, which links the label to it. Sequence
        /// numbers 0 to 5 are valid only because each caller opens a region first.
        /// </summary>
        private static void AddLabel(RenderTreeBuilder builder, string id, string label)
        {
            builder.OpenElement(0, "label");
            builder.AddAttribute(1, "class", "font-medium my-auto");
            builder.AddAttribute(2, "for", id);
            builder.AddContent(3, label);
            builder.AddContent(4, ":");
            builder.CloseElement();
            builder.AddMarkupContent(5, "\r\n");
        }

        /// <summary>
        /// Shared builder for every text field: one region holds the label and the text box. The
        /// caller's sequence number becomes the region number, and the inner numbers stay fixed at
        /// 10 to 15.
        /// </summary>
        private void AddReadOnlyTextBox(RenderTreeBuilder builder, int sequence, string id, string label,
            string text, Action<string> textChanged, Expression<Func<string>> textExpression)
        {
            builder.OpenRegion(sequence);
            AddLabel(builder, id, label);
            builder.OpenComponent<DRARIRATextBox>(10);
            builder.AddComponentParameter(11, "Id", id);
            builder.AddComponentParameter(12, "ReadOnly", true);
            builder.AddComponentParameter(13, "Text", text);
            // Using this component as the receiver means ComponentBase re-renders it after the
            // callback runs, so the box shows the value just written into the model.
            builder.AddComponentParameter(14, "TextChanged", EventCallback.Factory.Create<string>(this, textChanged));
            // The caller passes a lambda that is converted to an expression tree; it names the
            // model property bound to this box.
            builder.AddComponentParameter(15, "TextExpression", textExpression);
            builder.CloseComponent();
            builder.CloseRegion();
        }
    }
}
