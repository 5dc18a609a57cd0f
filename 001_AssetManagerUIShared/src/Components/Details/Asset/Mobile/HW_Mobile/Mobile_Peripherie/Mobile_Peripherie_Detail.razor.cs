/*
 * Renders a read-only camera detail panel for a mobile hardware asset by building the render tree
 * in code rather than in markup. The component takes a HWMobileCameraIOModel through NodeData and
 * uses an empty model when none is supplied. It emits a header, then a two-column grid of label
 * and control pairs for picture size, megapixels, preview size, picture format and maximum zoom.
 * Each control gets an Id that matches its label's "for" attribute, the current value, a change
 * callback that writes back into NodeData, and an expression that points at the same property.
 */
using System;
using System.Linq.Expressions;
using System.Net.Http;
using AssetManagerUI.Shared.Components.Details.Resources;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;

namespace AssetManagerUI.Shared.Components.Details.Asset.Mobile.HW_Mobile.Mobile_Peripherie
{
    public class Mobile_Peripherie_Detail : ComponentBase
    {
        /// <summary>
        /// May arrive as null. BuildRenderTree then replaces it with a new, empty model, so the
        /// parameter holds an instance from the first render onward.
        /// </summary>
        [Parameter] public HWMobileCameraIOModel? NodeData { get; set; }

        #region [ Injections ]

        [Inject] private LocalizationDataHelper DBLocalizationData { get; set; }

        [Inject] private DictionaryHelper DBDictionary { get; set; }

        [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }

        [Inject] private NavigationManager Navigation { get; set; }

        [Inject] private IJSRuntime JsRuntime { get; set; }

        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }

        [Inject] Blazored.LocalStorage.ILocalStorageService LocalStorage { get; set; }

        [Inject] HttpClient httpClient { get; set; }

        [Inject] private ProtectedSessionStorage ProtectedSessionStore { get; set; }

        [Inject] private ProtectedLocalStorage ProtectedLocalStore { get; set; }

        #endregion

        /// <summary>
        /// Sequence numbers are fixed literals that Blazor's diffing uses to match frames between
        /// renders. They must stay constant for each source position and rise in order, but gaps
        /// such as 5, 14 and 21 are allowed. When adding a field, insert new unused numbers instead
        /// of renumbering.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Without this fallback, every NodeData property read below would throw on a null
            // parameter. With it, the panel renders with blank fields instead.
            if (NodeData == null)
            {
                NodeData = new HWMobileCameraIOModel();
            }

            // Outer container. It is closed by the last CloseElement in this method, so every Open
            // call in between must have a matching Close.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "grid h-indexDetailInner  content-start p-8");
            if (NodeData != null)
            {
                builder.OpenElement(2, "div");
                builder.AddAttribute(3, "class", "bg-[#83888c] font-bold p-3 rounded-lg text-xl");
                // The header text comes from the localized resource class, so its language follows
                // the current UI culture.
                builder.AddContent(4, LocalizationDetailRESX.Camera);
                builder.CloseElement();

                builder.OpenElement(6, "div");
                // The first column is fixed at 22rem for labels and the second takes the remaining
                // width. Each label followed by its control fills exactly one row, so the pairs
                // must stay in label-then-control order.
                builder.AddAttribute(7, "class", "grid grid-cols-[22rem_1fr] gap-4 p-16 w-full ronded-xl text-xl content-start mb-8 mt-2 rounded-lg border");
                builder.AddAttribute(8, "style", "overflow:auto");

                // Picture size
                builder.OpenElement(9, "label");
                builder.AddAttribute(10, "class", "font-medium my-auto");
                // This "for" value must equal the control's Id below; if you rename one, rename
                // the other too.
                builder.AddAttribute(11, "for", "camera_PictureSize");
                builder.AddContent(12, LocalizationDetailRESX.HWMobileCameraPictureSize);
                builder.AddContent(13, ":");
                builder.CloseElement();
                builder.OpenComponent<DRARIRATextBox>(15);
                builder.AddComponentParameter(16, "Id", "camera_PictureSize");
                // The field is displayed but not editable. The TextChanged callback below still
                // writes into NodeData if the control ever raises it.
                builder.AddComponentParameter(17, "ReadOnly", true);
                builder.AddComponentParameter(18, "Text", NodeData.PictureSize);
                // The Text, TextChanged and TextExpression trio is what @bind-Text would generate.
                // The callback assigns the new string straight to the model property.
                builder.AddComponentParameter(19, "TextChanged", EventCallback.Factory.Create<string>(this, value => NodeData.PictureSize = value));
                // The expression identifies the bound model property to the control, for example
                // so it can be linked to validation state. It must point at the same property as
                // Text.
                builder.AddComponentParameter(20, "TextExpression", (Expression<Func<string>>)(() => NodeData.PictureSize));
                builder.CloseComponent();

                // Megapixels
                builder.OpenElement(22, "label");
                builder.AddAttribute(23, "class", "font-medium my-auto");
                builder.AddAttribute(24, "for", "camera_MegaPixel");
                builder.AddContent(25, LocalizationDetailRESX.HWMobileCameraMegaPixel);
                builder.AddContent(26, ":");
                builder.CloseElement();
                // The generic argument must match the type used by Value, ValueChanged and
                // ValueExpression, which are all double?. Changing one without the others will not
                // compile.
                builder.OpenComponent<DRARIRANumeric<double?>>(28);
                builder.AddComponentParameter(29, "Id", "camera_MegaPixel");
                builder.AddComponentParameter(30, "ReadOnly", true);
                builder.AddComponentParameter(31, "Value", NodeData.MegaPixel);
                builder.AddComponentParameter(32, "ValueChanged", EventCallback.Factory.Create<double?>(this, value => NodeData.MegaPixel = value));
                builder.AddComponentParameter(33, "ValueExpression", (Expression<Func<double?>>)(() => NodeData.MegaPixel));
                builder.CloseComponent();

                // Preview size
                builder.OpenElement(35, "label");
                builder.AddAttribute(36, "class", "font-medium my-auto");
                builder.AddAttribute(37, "for", "camera_PreviewSize");
                builder.AddContent(38, LocalizationDetailRESX.HWMobileCameraPreviewSize);
                builder.AddContent(39, ":");
                builder.CloseElement();
                builder.OpenComponent<DRARIRATextBox>(41);
                builder.AddComponentParameter(42, "Id", "camera_PreviewSize");
                builder.AddComponentParameter(43, "ReadOnly", true);
                builder.AddComponentParameter(44, "Text", NodeData.PreviewSize);
                builder.AddComponentParameter(45, "TextChanged", EventCallback.Factory.Create<string>(this, value => NodeData.PreviewSize = value));
                builder.AddComponentParameter(46, "TextExpression", (Expression<Func<string>>)(() => NodeData.PreviewSize));
                builder.CloseComponent();

                // Picture format
                builder.OpenElement(48, "label");
                builder.AddAttribute(49, "class", "font-medium my-auto");
                builder.AddAttribute(50, "for", "camera_PictureFormat");
                builder.AddContent(51, LocalizationDetailRESX.HWMobileCameraPictureFormat);
                builder.AddContent(52, ":");
                builder.CloseElement();
                builder.OpenComponent<DRARIRATextBox>(54);
                builder.AddComponentParameter(55, "Id", "camera_PictureFormat");
                builder.AddComponentParameter(56, "ReadOnly", true);
                builder.AddComponentParameter(57, "Text", NodeData.PictureFormat);
                builder.AddComponentParameter(58, "TextChanged", EventCallback.Factory.Create<string>(this, value => NodeData.PictureFormat = value));
                builder.AddComponentParameter(59, "TextExpression", (Expression<Func<string>>)(() => NodeData.PictureFormat));
                builder.CloseComponent();

                // Maximum zoom
                builder.OpenElement(61, "label");
                builder.AddAttribute(62, "class", "font-medium my-auto");
                builder.AddAttribute(63, "for", "camera_MaxZoom");
                builder.AddContent(64, LocalizationDetailRESX.HWMobileCameraMaxZoom);
                builder.AddContent(65, ":");
                builder.CloseElement();
                // Uses the same nullable numeric binding as the megapixel field, this time applied
                // to MaxZoom.
                builder.OpenComponent<DRARIRANumeric<double?>>(67);
                builder.AddComponentParameter(68, "Id", "camera_MaxZoom");
                builder.AddComponentParameter(69, "ReadOnly", true);
                builder.AddComponentParameter(70, "Value", NodeData.MaxZoom);
                builder.AddComponentParameter(71, "ValueChanged", EventCallback.Factory.Create<double?>(this, value => NodeData.MaxZoom = value));
                builder.AddComponentParameter(72, "ValueExpression", (Expression<Func<double?>>)(() => NodeData.MaxZoom));
                builder.CloseComponent();

                // Closes the two-column grid opened before the picture size label.
                builder.CloseElement();
            }
            // Closes the outer container. It runs whether or not the inner branch rendered.
            builder.CloseElement();
        }
    }
}
