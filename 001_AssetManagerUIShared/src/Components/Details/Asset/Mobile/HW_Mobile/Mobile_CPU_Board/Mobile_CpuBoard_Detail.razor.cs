/*
 * Renders a read-only detail panel for one CPU record by building the Blazor render tree in code
 * rather than from markup. BuildRenderTree always emits an outer div, and fills it with a heading
 * and a two-column grid of label and input pairs only when the record has a nonzero HWCPUID.
 * AddLabel, AddTextBox and AddNumeric each wrap their output in a region keyed by the caller's
 * sequence number, so their inner frames can restart at zero. Each input receives the current
 * property value, a change callback that writes back into NodeData, and an expression pointing at
 * that same property.
 */
using System;
using System.Linq.Expressions;
using AssetManagerUI.Shared.Components.Details.Resources;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace AssetManagerUI.Shared.Components.Details.Asset.Mobile.HW_Mobile.Mobile_CPU_Board;

/// <summary>
/// Component with no markup file; all output comes from the BuildRenderTree override below.
/// </summary>
public class Mobile_CpuBoard_Detail : ComponentBase
{
    #region Parameters
    /// <summary>
    /// May arrive null; BuildRenderTree then replaces it with an empty model before rendering.
    /// </summary>
    [Parameter] public HWCPUIOModel NodeData { get; set; }
    #endregion

    #region Injections
    [Inject] private LocalizationDataHelper DBLocalizationData { get; set; }
    [Inject] private DictionaryHelper DBDictionary { get; set; }
    [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }
    [Inject] private NavigationManager Navigation { get; set; }
    [Inject] private IJSRuntime JsRuntime { get; set; }
    [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }
    [Inject] private Blazored.LocalStorage.ILocalStorageService LocalStorage { get; set; }
    [Inject] private System.Net.Http.HttpClient httpClient { get; set; }
    [Inject] private Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedSessionStorage ProtectedSessionStore { get; set; }
    [Inject] private Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedLocalStorage ProtectedLocalStore { get; set; }
    #endregion

    #region Rendering
    /// <summary>
    /// Composite format string whose {0} is the unit text, e.g. "Mhz" gives a paragraph placed in
    /// the second column of the nested grid that sits beside a numeric input.
    /// </summary>
    private const string UnitCellMarkup = "<p class=\"block col-start-2 col-end-3 my-auto\">{0}</p>";

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Replacing null with a new model lets the property reads below run without null checks;
        // unless the model's constructor sets HWCPUID, the empty model fails the nonzero test and
        // only the outer div is produced.
        if (NodeData == null)
        {
            NodeData = new HWCPUIOModel();
        }

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "grid h-indexDetailInner  content-start p-8");

        // A zero HWCPUID skips every field, leaving an empty container rather than a blank form.
        if (NodeData != null && NodeData.HWCPUID != 0)
        {
            builder.AddMarkupContent(2, "<div class=\"bg-[#83888c] font-bold p-3 rounded-lg text-xl\"> CPU</div>");

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "grid grid-cols-[22rem_1fr] gap-4 p-16 w-full ronded-xl text-xl content-start mb-8 mt-2 rounded-lg border");
            builder.AddAttribute(5, "style", "overflow:auto");

            // Sequence numbers are fixed literals that ascend through this method, so the renderer
            // can match frames between renders; keep them unique and in order when adding or
            // moving fields. Each label's for value matches the Id given to the input that
            // follows.
            AddLabel(builder, 6, "cpu_ID", LocalizationDetailRESX.Processor + " (ID)");
            AddTextBox(builder, 7, "cpu_ID", NodeData.CPUID, value => NodeData.CPUID = value, () => NodeData.CPUID);

            AddLabel(builder, 8, "cpu_Name", LocalizationDetailRESX.Name);
            AddTextBox(builder, 9, "cpu_Name", NodeData.CPUName, value => NodeData.CPUName = value, () => NodeData.CPUName);

            AddLabel(builder, 10, "cpu_BogoMIPS", "BogoMIPS");
            AddNumeric(builder, 11, "cpu_BogoMIPS", NodeData.BogoMIPS, value => NodeData.BogoMIPS = value, () => NodeData.BogoMIPS);

            AddLabel(builder, 12, "cpu_CurClockSpeed", LocalizationDetailRESX.CPUMaxClockSpeed);
            // Numeric value and its unit share a nested grid: the input stretches in the first
            // column and the unit fills a fixed 6rem column.
            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "grid grid-cols-[1fr_6rem] gap-x-4 ");
            AddNumeric(builder, 15, "cpu_CurClockSpeed", NodeData.CurClockSpeed, value => NodeData.CurClockSpeed = value, () => NodeData.CurClockSpeed);
            builder.AddMarkupContent(16, string.Format(UnitCellMarkup, "Mhz"));
            builder.CloseElement();

            AddLabel(builder, 17, "cpu_CacheSize", LocalizationDetailRESX.CPUCacheSize);
            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", "grid grid-cols-[1fr_6rem] gap-x-4 ");
            AddNumeric(builder, 20, "cpu_CacheSize", NodeData.CacheSize, value => NodeData.CacheSize = value, () => NodeData.CacheSize);
            builder.AddMarkupContent(21, string.Format(UnitCellMarkup, "kB"));
            builder.CloseElement();

            AddLabel(builder, 22, "cpu_Features", "Features");
            AddTextBox(builder, 23, "cpu_Features", NodeData.Features, value => NodeData.Features = value, () => NodeData.Features);

            AddLabel(builder, 24, "cpu_ProcessorID", LocalizationDetailRESX.CPUProcessorID);
            AddTextBox(builder, 25, "cpu_ProcessorID", NodeData.ProcessorID, value => NodeData.ProcessorID = value, () => NodeData.ProcessorID);

            AddLabel(builder, 26, "cpu_NumberOfCores", LocalizationDetailRESX.CPUNumberOfProcessorCores);
            AddNumeric(builder, 27, "cpu_NumberOfCores", NodeData.NumberOfCores, value => NodeData.NumberOfCores = value, () => NodeData.NumberOfCores);

            AddLabel(builder, 28, "cpu_Implementier", LocalizationDetailRESX.CPUImplementier);
            AddTextBox(builder, 29, "cpu_Implementier", NodeData.Implementier, value => NodeData.Implementier = value, () => NodeData.Implementier);

            AddLabel(builder, 30, "cpu_Architecture", LocalizationDetailRESX.CPUArchitecture);
            AddTextBox(builder, 31, "cpu_Architecture", NodeData.Architecture, value => NodeData.Architecture = value, () => NodeData.Architecture);

            AddLabel(builder, 32, "cpu_CPUVariant", "CPU Variant");
            AddTextBox(builder, 33, "cpu_CPUVariant", NodeData.CPUVariant, value => NodeData.CPUVariant = value, () => NodeData.CPUVariant);

            AddLabel(builder, 34, "cpu_CPUPart", "CPU Part");
            AddTextBox(builder, 35, "cpu_CPUPart", NodeData.CPUPart, value => NodeData.CPUPart = value, () => NodeData.CPUPart);

            // Two resource strings joined with " / " label a pair of boxes shown side by side,
            // CPURevision first, then Revision.
            AddLabel(builder, 36, "cpu_Revision", LocalizationDetailRESX.CPURevision + " / " + LocalizationDetailRESX.Revision);
            builder.OpenElement(37, "div");
            builder.AddAttribute(38, "class", "grid grid-cols-2 gap-x-2");
            AddTextBox(builder, 39, "cpu_Revision", NodeData.CPURevision, value => NodeData.CPURevision = value, () => NodeData.CPURevision);
            AddTextBox(builder, 40, "cpu_Revision", NodeData.Revision, value => NodeData.Revision = value, () => NodeData.Revision);
            builder.CloseElement();

            AddLabel(builder, 41, "cpu_Hardware", "Hardware");
            AddTextBox(builder, 42, "cpu_Hardware", NodeData.Hardware, value => NodeData.Hardware = value, () => NodeData.Hardware);

            AddLabel(builder, 43, "cpu_Serial", LocalizationDetailRESX.SerialNumber);
            AddTextBox(builder, 44, "cpu_Serial", NodeData.Serial, value => NodeData.Serial = value, () => NodeData.Serial);

            builder.CloseElement();
        }

        // Closes the div opened at sequence 0; it sits outside the if, so the tree stays balanced
        // whether or not the fields were rendered.
        builder.CloseElement();
    }

    /// <summary>
    /// The region scopes the inner sequence numbers 0 to 3, so every call can reuse them. A colon
    /// is appended to the text, so "BogoMIPS" is shown as "BogoMIPS:".
    /// </summary>
    private static void AddLabel(RenderTreeBuilder builder, int sequence, string forId, string text)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "label");
        builder.AddAttribute(1, "class", "font-medium my-auto");
        builder.AddAttribute(2, "for", forId);
        builder.AddContent(3, text + ":");
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Adds a read-only DRARIRATextBox. The TextChanged callback is created with this component as
    /// receiver, so when it runs Blazor re-renders this component after the setter lambda has
    /// written the new text into NodeData. The TextExpression lambdas from the callers read the
    /// same property the setter writes, giving the text box a field it can identify.
    /// </summary>
    private void AddTextBox(RenderTreeBuilder builder, int sequence, string id, string value, Action<string> valueChanged, Expression<Func<string>> valueExpression)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<DRARIRATextBox>(0);
        builder.AddComponentParameter(1, "Id", id);
        builder.AddComponentParameter(2, "ReadOnly", true);
        builder.AddComponentParameter(3, "Text", value);
        builder.AddComponentParameter(4, "TextChanged", EventCallback.Factory.Create(this, valueChanged));
        builder.AddComponentParameter(5, "TextExpression", valueExpression);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Numeric counterpart of AddTextBox. TValue is inferred from the property passed in, so for
    /// example NodeData.CacheSize selects DRARIRANumeric of that property's type. The parameters
    /// follow the Value, ValueChanged and ValueExpression binding convention.
    /// </summary>
    private void AddNumeric<TValue>(RenderTreeBuilder builder, int sequence, string id, TValue value, Action<TValue> valueChanged, Expression<Func<TValue>> valueExpression)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<DRARIRANumeric<TValue>>(0);
        builder.AddComponentParameter(1, "Id", id);
        builder.AddComponentParameter(2, "ReadOnly", true);
        builder.AddComponentParameter(3, "Value", value);
        builder.AddComponentParameter(4, "ValueChanged", EventCallback.Factory.Create(this, valueChanged));
        builder.AddComponentParameter(5, "ValueExpression", valueExpression);
        builder.CloseComponent();
        builder.CloseRegion();
    }
    #endregion
}
