/*
 * Renders a read-only detail panel for one monitor record passed in as NodeData. It has a Monitor
 * section with ten labelled text boxes and a Display Adapter section with three. BuildRenderTree
 * holds all the logic and runs on every render. It swaps a null NodeData for a new model, and it
 * emits both sections only when HWMonitorID is nonzero; otherwise only an empty outer div appears.
 * Each text box reads a string property of NodeData and gets a TextChanged callback that writes
 * back into that same property, so the model object is the state this component shares with
 * whoever supplied it.
 */
using System;
using System.Net.Http;
using AssetManagerUI.Shared.Components.Details.Resources;
using Blazored.LocalStorage;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace AssetManagerUI.Shared.Components.Details.Asset.Hardware.HW_Monitor
{
    /// <summary>
    /// ComponentBase calls BuildRenderTree after parameters are set and after any event callback
    /// whose receiver is this instance. The component keeps no fields of its own beyond NodeData
    /// and the injected services, so every render is rebuilt entirely from NodeData.
    /// </summary>
    public class Hw_Monitor_Detail : ComponentBase
    {
        /// <summary>
        /// The first argument of every builder call is a sequence number that the renderer's diff
        /// uses to match frames between renders. Each number stays fixed to its position and
        /// increases through the method. A new field needs fresh, distinct numbers; reusing a
        /// number inside the same parent would make the diff pair up the wrong frames.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // Replacing a null parameter with a new model lets every later NodeData dereference
            // run without a null check. The replacement stays in the property until the parent
            // supplies NodeData again.
            if (NodeData == null)
            {
                NodeData = new HWMonitorIOModel();
            }
            // The outer div is opened in both branches and closed only at the very end, so the
            // panel's wrapper and its height limit exist even when no monitor data is shown.
            __builder.OpenElement(0, "div");
            // content-start packs rows at the top of the grid instead of stretching them, and the
            // max-height class caps how tall the panel can grow.
            __builder.AddAttribute(1, "class", "grid max-h-assetInfoTreeMaxHeight content-start pl-5 pt-1");

            // HWMonitorID acts as the marker for a loaded record. For example, with HWMonitorID 0,
            // including a model freshly created above if its ID starts at 0, the output is just
            // the empty outer div. With HWMonitorID 12, both sections with all thirteen fields
            // render.
            if (NodeData != null && NodeData.HWMonitorID != 0)
            {
                // Section heading; its caption is read from the resource class on each render.
                __builder.OpenElement(2, "div");
                __builder.AddAttribute(3, "class", "bg-[#83888c] font-bold p-3 rounded-lg text-xl");
                __builder.AddContent(4, LocalizationDetailRESX.Monitor);
                __builder.CloseElement();
                __builder.AddMarkupContent(5, "\r\n        ");
                // grid-cols-[22rem_1fr] gives two columns, a fixed 22rem one for captions and one
                // taking the remaining width. Children are added strictly as caption, then text
                // box, so each pair lands on one row. Adding or removing a single element without
                // its partner would shift every following row out of alignment.
                __builder.OpenElement(6, "div");
                __builder.AddAttribute(7, "class", "grid grid-cols-[22rem_1fr] gap-4 px-12 py-10 w-full ronded-xl text-xl content-start mt-2 rounded-lg border");
                // Inline overflow:auto adds scrollbars to this grid when its content exceeds the
                // space the outer div allows.
                __builder.AddAttribute(8, "style", "overflow:auto");
                __builder.OpenElement(9, "label");
                __builder.AddAttribute(10, "class", "font-medium my-auto");
                // The for value matches the Id passed to the text box right after it, which ties
                // the caption to that field.
                __builder.AddAttribute(11, "for", "monitor_Description");
                __builder.AddContent(12, LocalizationDetailRESX.DescriptionWindows);
                // The colon is appended as its own frame, so the resource strings hold captions
                // without punctuation.
                __builder.AddContent(13, ":");
                __builder.CloseElement();
                // These whitespace-only text frames become text nodes between the elements.
                // Whitespace-only text does not count as a grid item, so it does not disturb the
                // caption and box pairing.
                __builder.AddMarkupContent(14, "\r\n            ");
                // Parameters are passed by name as strings. Each name must match a parameter
                // property on the text box component, or the framework throws when it tries to
                // assign the value.
                __builder.OpenComponent<DRARIRA.Controls.Controls.Common.DRARIRATextBox>(15);
                __builder.AddComponentParameter(16, "Id", "monitor_Description");
                // ReadOnly is fixed to true for every field, so the panel is only for display.
                __builder.AddComponentParameter(17, "ReadOnly", true);
                // Text is the value the box shows; a null property is passed through unchanged.
                __builder.AddComponentParameter(18, "Text", NodeData.Description);
                // Text, TextChanged and TextExpression together make a two-way binding. If the box
                // ever raises TextChanged, the lambda stores the new string into
                // NodeData.Description. Because the callback's receiver is this component, the
                // component re-renders afterwards with the stored value.
                __builder.AddComponentParameter(19, "TextChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => NodeData.Description = __value, NodeData.Description)));
                // TextExpression identifies the bound property as an expression tree, which form
                // and validation components use to locate the field. TypeCheck forces the lambda
                // to compile as Expression<Func<string>>, so the bound property must be a string.
                __builder.AddComponentParameter(20, "TextExpression", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<Func<string>>>(() => NodeData.Description));
                __builder.CloseComponent();
                __builder.AddMarkupContent(21, "\r\n\r\n            ");
                __builder.OpenElement(22, "label");
                __builder.AddAttribute(23, "class", "font-medium my-auto");
                __builder.AddAttribute(24, "for", "monitor_ManuDescr");
                __builder.AddContent(25, LocalizationDetailRESX.DescriptionManufacturer);
                __builder.AddContent(26, ":");
                __builder.CloseElement();
                __builder.AddMarkupContent(27, "\r\n            ");
                __builder.OpenComponent<DRARIRA.Controls.Controls.Common.DRARIRATextBox>(28);
                __builder.AddComponentParameter(29, "Id", "monitor_ManuDescr");
                __builder.AddComponentParameter(30, "ReadOnly", true);
                // Same binding pattern as the description field, aimed at ManuDescr; only the
                // property, Id and sequence numbers differ between these blocks.
                __builder.AddComponentParameter(31, "Text", NodeData.ManuDescr);
                __builder.AddComponentParameter(32, "TextChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => NodeData.ManuDescr = __value, NodeData.ManuDescr)));
                __builder.AddComponentParameter(33, "TextExpression", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<Func<string>>>(() => NodeData.ManuDescr));
                __builder.CloseComponent();
                __builder.AddMarkupContent(34, "\r\n\r\n            ");
                __builder.OpenElement(35, "label");
                __builder.AddAttribute(36, "class", "font-medium my-auto");
                __builder.AddAttribute(37, "for", "monitor_HWMonManufact");
                __builder.AddContent(38, LocalizationDetailRESX.Manufacturer);
                __builder.AddContent(39, ":");
                __builder.CloseElement();
                __builder.AddMarkupContent(40, "\r\n            ");
                __builder.OpenComponent<DRARIRA.Controls.Controls.Common.DRARIRATextBox>(41);
                __builder.AddComponentParameter(42, "Id", "monitor_HWMonManufact");
                __builder.AddComponentParameter(43, "ReadOnly", true);
                __builder.AddComponentParameter(44, "Text", NodeData.HWMonManufacturer);
                __builder.AddComponentParameter(45, "TextChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => NodeData.HWMonManufacturer = __value, NodeData.HWMonManufacturer)));
                __builder.AddComponentParameter(46, "TextExpression", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<Func<string>>>(() => NodeData.HWMonManufacturer));
                __builder.CloseComponent();
                __builder.AddMarkupContent(47, "\r\n\r\n            ");
                __builder.OpenElement(48, "label");
                __builder.AddAttribute(49, "class", "font-medium my-auto");
                __builder.AddAttribute(50, "for", "monitor_PlugAndPlayID");
                __builder.AddContent(51, LocalizationDetailRESX.PlugAndPlayID);
                __builder.AddContent(52, ":");
                __builder.CloseElement();
                __builder.AddMarkupContent(53, "\r\n            ");
                __builder.OpenComponent<DRARIRA.Controls.Controls.Common.DRARIRATextBox>(54);
                __builder.AddComponentParameter(55, "Id", "monitor_PlugAndPlayID");
                __builder.AddComponentParameter(56, "ReadOnly", true);
                __builder.AddComponentParameter(57, "Text", NodeData.PlugAndPlayID);
                __builder.AddComponentParameter(58, "TextChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => NodeData.PlugAndPlayID = __value, NodeData.PlugAndPlayID)));
                __builder.AddComponentParameter(59, "TextExpression", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<Func<string>>>(() => NodeData.PlugAndPlayID));
                __builder.CloseComponent();
                __builder.AddMarkupContent(60, "\r\n\r\n            ");
                __builder.OpenElement(61, "label");
                __builder.AddAttribute(62, "class", "font-medium my-auto");
                __builder.AddAttribute(63, "for", "monitor_SerialNo");
                __builder.AddContent(64, LocalizationDetailRESX.SerialNumber);
                __builder.AddContent(65, ":");
                __builder.CloseElement();
                __builder.AddMarkupContent(66, "\r\n            ");
                __builder.OpenComponent<DRARIRA.Controls.Controls.Common.DRARIRATextBox>(67);
                __builder.AddComponentParameter(68, "Id", "monitor_SerialNo");
                __builder.AddComponentParameter(69, "ReadOnly", true);
                __builder.AddComponentParameter(70, "Text", NodeData.SerialNo);
                __builder.AddComponentParameter(71, "TextChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => NodeData.SerialNo = __value, NodeData.SerialNo)));
                __builder.AddComponentParameter(72, "TextExpression", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<Func<string>>>(() => NodeData.SerialNo));
                __builder.CloseComponent();
                __builder.AddMarkupContent(73, "\r\n\r\n            ");
                __builder.OpenElement(74, "label");
                __builder.AddAttribute(75, "class", "font-medium my-auto");
                __builder.AddAttribute(76, "for", "monitor_ManuDate");
                __builder.AddContent(77, LocalizationDetailRESX.ManufactureDate);
                __builder.AddContent(78, ":");
                __builder.CloseElement();
                __builder.AddMarkupContent(79, "\r\n            ");
                __builder.OpenComponent<DRARIRA.Controls.Controls.Common.DRARIRATextBox>(80);
                __builder.AddComponentParameter(81, "Id", "monitor_ManuDate");
                __builder.AddComponentParameter(82, "ReadOnly", true);
                // ManuDate is bound as a string, so the date appears exactly as stored in the
                // model; no date parsing or formatting happens here.
                __builder.AddComponentParameter(83, "Text", NodeData.ManuDate);
                __builder.AddComponentParameter(84, "TextChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => NodeData.ManuDate = __value, NodeData.ManuDate)));
                __builder.AddComponentParameter(85, "TextExpression", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<Func<string>>>(() => NodeData.ManuDate));
                __builder.CloseComponent();
                __builder.AddMarkupContent(86, "\r\n\r\n            ");
                __builder.OpenElement(87, "label");
                __builder.AddAttribute(88, "class", "font-medium my-auto");
                __builder.AddAttribute(89, "for", "monitor_ScreenSize");
                __builder.AddContent(90, LocalizationDetailRESX.ScreenSize);
                __builder.AddContent(91, ":");
                __builder.CloseElement();
                __builder.AddMarkupContent(92, "\r\n            ");
                __builder.OpenComponent<DRARIRA.Controls.Controls.Common.DRARIRATextBox>(93);
                __builder.AddComponentParameter(94, "Id", "monitor_ScreenSize");
                __builder.AddComponentParameter(95, "ReadOnly", true);
                // ScreenSize is likewise a string shown as-is; no unit or number formatting is
                // added here.
                __builder.AddComponentParameter(96, "Text", NodeData.ScreenSize);
                __builder.AddComponentParameter(97, "TextChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => NodeData.ScreenSize = __value, NodeData.ScreenSize)));
                __builder.AddComponentParameter(98, "TextExpression", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<Func<string>>>(() => NodeData.ScreenSize));
                __builder.CloseComponent();
                __builder.AddMarkupContent(99, "\r\n\r\n            ");
                __builder.OpenElement(100, "label");
                __builder.AddAttribute(101, "class", "font-medium my-auto");
                __builder.AddAttribute(102, "for", "monitor_DisplayType");
                __builder.AddContent(103, LocalizationDetailRESX.DisplayType);
                __builder.AddContent(104, ":");
                __builder.CloseElement();
                __builder.AddMarkupContent(105, "\r\n            ");
                __builder.OpenComponent<DRARIRA.Controls.Controls.Common.DRARIRATextBox>(106);
                __builder.AddComponentParameter(107, "Id", "monitor_DisplayType");
                __builder.AddComponentParameter(108, "ReadOnly", true);
                __builder.AddComponentParameter(109, "Text", NodeData.DisplayType);
                __builder.AddComponentParameter(110, "TextChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => NodeData.DisplayType = __value, NodeData.DisplayType)));
                __builder.AddComponentParameter(111, "TextExpression", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<Func<string>>>(() => NodeData.DisplayType));
                __builder.CloseComponent();
                __builder.AddMarkupContent(112, "\r\n\r\n            ");
                __builder.OpenElement(113, "label");
                __builder.AddAttribute(114, "class", "font-medium my-auto");
                __builder.AddAttribute(115, "for", "monitor_InputSignal");
                __builder.AddContent(116, LocalizationDetailRESX.InputSignal);
                __builder.AddContent(117, ":");
                __builder.CloseElement();
                __builder.AddMarkupContent(118, "\r\n            ");
                __builder.OpenComponent<DRARIRA.Controls.Controls.Common.DRARIRATextBox>(119);
                __builder.AddComponentParameter(120, "Id", "monitor_InputSignal");
                __builder.AddComponentParameter(121, "ReadOnly", true);
                __builder.AddComponentParameter(122, "Text", NodeData.InputSignal);
                __builder.AddComponentParameter(123, "TextChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => NodeData.InputSignal = __value, NodeData.InputSignal)));
                __builder.AddComponentParameter(124, "TextExpression", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<Func<string>>>(() => NodeData.InputSignal));
                __builder.CloseComponent();
                __builder.AddMarkupContent(125, "\r\n\r\n            ");
                // This caption is a single fixed markup frame rather than a resource lookup, so
                // its text is the same for every culture. Its for value still matches the box's Id
                // below.
                __builder.AddMarkupContent(126, "<label class=\"font-medium my-auto\" for=\"monitor_PNPDeviceID\">PNPDeviceID:</label>\r\n            ");
                __builder.OpenComponent<DRARIRA.Controls.Controls.Common.DRARIRATextBox>(127);
                __builder.AddComponentParameter(128, "Id", "monitor_PNPDeviceID");
                __builder.AddComponentParameter(129, "ReadOnly", true);
                // The last field of the Monitor grid; after it the grid is closed, so a new
                // monitor field belongs before this close.
                __builder.AddComponentParameter(130, "Text", NodeData.PNPDeviceID);
                __builder.AddComponentParameter(131, "TextChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => NodeData.PNPDeviceID = __value, NodeData.PNPDeviceID)));
                __builder.AddComponentParameter(132, "TextExpression", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<Func<string>>>(() => NodeData.PNPDeviceID));
                __builder.CloseComponent();
                // Closes the Monitor grid opened at sequence 6, which keeps the two sections as
                // separate grids with their own borders.
                __builder.CloseElement();
                // Two line breaks give vertical space between the Monitor grid and the Display
                // Adapter heading.
                __builder.AddMarkupContent(133, "<br>\r\n        <br>");
                __builder.OpenElement(134, "div");
                __builder.AddAttribute(135, "class", "bg-[#83888c] font-bold p-3 rounded-lg text-xl");
                // The DisplayAdapter resource supplies both this heading and the first caption
                // inside the section, so changing that string changes both.
                __builder.AddContent(136, LocalizationDetailRESX.DisplayAdapter);
                __builder.CloseElement();
                __builder.AddMarkupContent(137, "\r\n        ");
                __builder.OpenElement(138, "div");
                // Second grid with the same two-column caption and box layout as the Monitor grid.
                __builder.AddAttribute(139, "class", "grid grid-cols-[22rem_1fr] gap-4 px-12 py-11 w-full ronded-xl text-xl content-start mt-2 rounded-lg border");
                __builder.AddAttribute(140, "style", "overflow:auto");
                __builder.OpenElement(141, "label");
                __builder.AddAttribute(142, "class", "font-medium my-auto");
                __builder.AddAttribute(143, "for", "monitor_DisplayAdapter");
                __builder.AddContent(144, LocalizationDetailRESX.DisplayAdapter);
                __builder.AddContent(145, ":");
                __builder.CloseElement();
                __builder.AddMarkupContent(146, "\r\n            ");
                __builder.OpenComponent<DRARIRA.Controls.Controls.Common.DRARIRATextBox>(147);
                __builder.AddComponentParameter(148, "Id", "monitor_DisplayAdapter");
                __builder.AddComponentParameter(149, "ReadOnly", true);
                // DisplayAdapter is the model's adapter text, shown read-only like the monitor
                // fields.
                __builder.AddComponentParameter(150, "Text", NodeData.DisplayAdapter);
                __builder.AddComponentParameter(151, "TextChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => NodeData.DisplayAdapter = __value, NodeData.DisplayAdapter)));
                __builder.AddComponentParameter(152, "TextExpression", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<Func<string>>>(() => NodeData.DisplayAdapter));
                __builder.CloseComponent();
                __builder.AddMarkupContent(153, "\r\n\r\n            ");
                __builder.OpenElement(154, "label");
                __builder.AddAttribute(155, "class", "font-medium my-auto");
                __builder.AddAttribute(156, "for", "monitor_AdapterDeviceID");
                __builder.AddContent(157, LocalizationDetailRESX.AdapterDeviceID);
                __builder.AddContent(158, ":");
                __builder.CloseElement();
                __builder.AddMarkupContent(159, "\r\n            ");
                __builder.OpenComponent<DRARIRA.Controls.Controls.Common.DRARIRATextBox>(160);
                __builder.AddComponentParameter(161, "Id", "monitor_AdapterDeviceID");
                __builder.AddComponentParameter(162, "ReadOnly", true);
                __builder.AddComponentParameter(163, "Text", NodeData.AdapterDeviceID);
                __builder.AddComponentParameter(164, "TextChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => NodeData.AdapterDeviceID = __value, NodeData.AdapterDeviceID)));
                __builder.AddComponentParameter(165, "TextExpression", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<Func<string>>>(() => NodeData.AdapterDeviceID));
                __builder.CloseComponent();
                __builder.AddMarkupContent(166, "\r\n\r\n            ");
                __builder.OpenElement(167, "label");
                __builder.AddAttribute(168, "class", "font-medium my-auto");
                // The caption for this field is read from the DisplaySolution resource, while the
                // Id and bound property use DisplaySettings; the for value follows the Id so
                // caption and box stay paired.
                __builder.AddAttribute(169, "for", "monitor_DisplaySettings");
                __builder.AddContent(170, LocalizationDetailRESX.DisplaySolution);
                __builder.AddContent(171, ":");
                __builder.CloseElement();
                __builder.AddMarkupContent(172, "\r\n            ");
                __builder.OpenComponent<DRARIRA.Controls.Controls.Common.DRARIRATextBox>(173);
                __builder.AddComponentParameter(174, "Id", "monitor_DisplaySettings");
                __builder.AddComponentParameter(175, "ReadOnly", true);
                __builder.AddComponentParameter(176, "Text", NodeData.DisplaySettings);
                __builder.AddComponentParameter(177, "TextChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => NodeData.DisplaySettings = __value, NodeData.DisplaySettings)));
                __builder.AddComponentParameter(178, "TextExpression", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<Func<string>>>(() => NodeData.DisplaySettings));
                __builder.CloseComponent();
                // Closes the Display Adapter grid; this and the Monitor grid are both inside the
                // HWMonitorID check, so they appear or disappear together.
                __builder.CloseElement();
            }

            // Closes the outer div opened at sequence 0 on every path, keeping the render tree
            // balanced whether or not the sections were emitted.
            __builder.CloseElement();
        }

        /// <summary>
        /// Supplied by the parent component. It is also assigned inside BuildRenderTree when null,
        /// and its properties are written by the TextChanged callbacks, so the parent and this
        /// component work on the same model instance.
        /// </summary>
        [Microsoft.AspNetCore.Components.Parameter] public HWMonitorIOModel NodeData { get; set; }
        /// <summary>
        /// Injected properties are assigned by the dependency injection container when the
        /// component is created, before the first render. The default! initializer only silences
        /// nullable warnings until then.
        /// </summary>
        [Microsoft.AspNetCore.Components.Inject] private LocalizationDataHelper DBLocalizationData { get; set; } = default!;
        [Microsoft.AspNetCore.Components.Inject] private DictionaryHelper DBDictionary { get; set; } = default!;
        [Microsoft.AspNetCore.Components.Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; } = default!;
        [Microsoft.AspNetCore.Components.Inject] private Microsoft.AspNetCore.Components.NavigationManager Navigation { get; set; } = default!;
        [Microsoft.AspNetCore.Components.Inject] private IJSRuntime JsRuntime { get; set; } = default!;
        [Microsoft.AspNetCore.Components.Inject] private ApiHttpClientFactory apiHttpClient { get; set; } = default!;
        [Microsoft.AspNetCore.Components.Inject] private ILocalStorageService LocalStorage { get; set; } = default!;
        [Microsoft.AspNetCore.Components.Inject] private HttpClient httpClient { get; set; } = default!;
        [Microsoft.AspNetCore.Components.Inject] private ProtectedSessionStorage ProtectedSessionStore { get; set; } = default!;
        [Microsoft.AspNetCore.Components.Inject] private ProtectedLocalStorage ProtectedLocalStore { get; set; } = default!;
    }
}
