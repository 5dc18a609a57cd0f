/*
 * Renders a read-only panel for one node's physical memory record as a Blazor component whose
 * render tree is built by hand. Parameter setting copies RamData and SumMem from the node once,
 * using the node's LstNotReload list, keyed by this component's type name, as a "loaded" marker.
 * Initialization removes that marker so a new instance loads again. BuildRenderTree draws a header
 * and a two-column grid of label/control rows only when the record has a nonzero HWPhysMemID. Each
 * row comes from AddTextRow or AddNumericRow, which wrap it in its own region.
 */
using System.Linq.Expressions;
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

namespace AssetManagerUI.Shared.Components.Details.Asset.Hardware.HW_CPUBoardRam;

public class RAM : ComponentBase
{
    [Parameter]
    public DynamicNodeDetail NodeDetail { get; set; }

    /// <summary>
    /// Null until parameters supply node data; BuildRenderTree swaps a null for an empty model
    /// before drawing.
    /// </summary>
    private HWPhysMemIOModel RamInfo { get; set; }
    /// <summary>
    /// Total memory taken from the node data, 0 when the node has none; it is shown in the first
    /// row with unit MB.
    /// </summary>
    private long SumMem { get; set; }

    [Inject]
    private LocalizationDataHelper DBLocalizationData { get; set; }

    [Inject]
    private DictionaryHelper DBDictionary { get; set; }

    [Inject]
    private ADManagerSetHelper ADManagerSetClassic { get; set; }

    [Inject]
    private NavigationManager Navigation { get; set; }

    [Inject]
    private IJSRuntime JsRuntime { get; set; }

    [Inject]
    private ApiHttpClientFactory apiHttpClient { get; set; }

    [Inject]
    private ILocalStorageService LocalStorage { get; set; }

    [Inject]
    private HttpClient httpClient { get; set; }

    [Inject]
    private ProtectedSessionStorage ProtectedSessionStore { get; set; }

    [Inject]
    private ProtectedLocalStorage ProtectedLocalStore { get; set; }

    protected override Task OnInitializedAsync()
    {
        // Dropping the marker lets this fresh instance load data in OnParametersSetAsync even if
        // an earlier instance had already set it.
        if (NodeDetail != null && NodeDetail.LstNotReload.Contains(this.GetType().Name))
        {
            NodeDetail.LstNotReload.Remove(this.GetType().Name);
        }
        return base.OnInitializedAsync();
    }

    protected override async Task OnParametersSetAsync()
    {
        // With no node data the record is cleared and the method returns before the base call and
        // before the marker list is touched.
        if (NodeDetail?.NodeData == null)
        {
            RamInfo = null;
            return;
        }

        await base.OnParametersSetAsync();

        // Marker present means the data was already copied, so later parameter sets keep the
        // current RamInfo and SumMem, including values written back through the row callbacks.
        if (NodeDetail.LstNotReload.Contains(this.GetType().Name))
        {
            return;
        }
        NodeDetail.LstNotReload.Add(this.GetType().Name);

        // The cast throws InvalidCastException if RamData holds another non-null type; a null
        // RamData yields a null RamInfo.
        RamInfo = (HWPhysMemIOModel)NodeDetail?.NodeData?.RamData;
        SumMem = NodeDetail?.NodeData?.SumMem ?? 0;
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Ensures the row lambdas and field reads below always have an object to work on.
        if (RamInfo == null)
        {
            RamInfo = new HWPhysMemIOModel();
        }

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "grid max-h-assetInfoTreeMaxHeight content-start pl-5 pt-1");
        // An ID of 0 is treated as "no record", so only the empty outer div is rendered.
        if (RamInfo != null && RamInfo.HWPhysMemID != 0)
        {
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "bg-[#83888c] font-bold p-3 rounded-lg text-xl");
            builder.AddContent(4, LocalizationDetailRESX.RAMMemory);
            builder.CloseElement();

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "grid grid-cols-[22rem_1fr] gap-4 p-16 w-full ronded-xl text-xl content-start mt-2 rounded-lg border");
            builder.AddAttribute(7, "style", "overflow:auto");

            // Sequence numbers 10 to 23 go to OpenRegion, so each row's inner sequence numbers
            // restart at 0 and can repeat from row to row.
            AddNumericRow(builder, 10, "ram_Capacity", LocalizationDetailRESX.RAMMemory, SumMem, value => SumMem = value, () => SumMem, "MB");
            AddTextRow(builder, 11, "ram_DeviceLocator", LocalizationDetailRESX.RAMPosition, RamInfo.DeviceLocator, value => RamInfo.DeviceLocator = value, () => RamInfo.DeviceLocator);
            AddTextRow(builder, 12, "ram_BankLabel", LocalizationDetailRESX.RAMBankLabel, RamInfo.BankLabel, value => RamInfo.BankLabel = value, () => RamInfo.BankLabel);
            AddNumericRow(builder, 13, "ram_Capacity", LocalizationDetailRESX.Capacity, RamInfo.Capacity, value => RamInfo.Capacity = value, () => RamInfo.Capacity, "MB");
            AddNumericRow(builder, 14, "ram_DataWidth", LocalizationDetailRESX.RAMDataWidth, RamInfo.DataWidth, value => RamInfo.DataWidth = value, () => RamInfo.DataWidth, null);
            AddNumericRow(builder, 15, "ram_FormFactor", LocalizationDetailRESX.RAMFormFactor, RamInfo.FormFactor, value => RamInfo.FormFactor = value, () => RamInfo.FormFactor, null);
            AddNumericRow(builder, 16, "ram_MemoryType", LocalizationDetailRESX.RAMMemoryType, RamInfo.MemoryType, value => RamInfo.MemoryType = value, () => RamInfo.MemoryType, null);
            AddTextRow(builder, 17, "ram_Tag", LocalizationDetailRESX.Tag, RamInfo.Tag, value => RamInfo.Tag = value, () => RamInfo.Tag);
            AddNumericRow(builder, 18, "ram_TypeDetail", LocalizationDetailRESX.RAMTypeDetail, RamInfo.TypeDetail, value => RamInfo.TypeDetail = value, () => RamInfo.TypeDetail, null);
            AddNumericRow(builder, 19, "ram_Speed", LocalizationDetailRESX.RAMClockingFrequency, RamInfo.Speed, value => RamInfo.Speed = value, () => RamInfo.Speed, "Mhz");
            AddTextRow(builder, 20, "ram_Manufacturer", LocalizationDetailRESX.Manufacturer, RamInfo.Manufacturer, value => RamInfo.Manufacturer = value, () => RamInfo.Manufacturer);
            AddTextRow(builder, 21, "ram_PartNumber", LocalizationDetailRESX.PartNumber, RamInfo.PartNumber, value => RamInfo.PartNumber = value, () => RamInfo.PartNumber);
            AddTextRow(builder, 22, "ram_SerialNumber", LocalizationDetailRESX.SerialNumber, RamInfo.SerialNumber, value => RamInfo.SerialNumber = value, () => RamInfo.SerialNumber);
            AddTextRow(builder, 23, "ram_Status", LocalizationDetailRESX.Status, RamInfo.Status, value => RamInfo.Status = value, () => RamInfo.Status);

            builder.CloseElement();
        }
        builder.CloseElement();
    }

    /// <summary>
    /// Uses fixed sequences 0 to 4, which only works because it is always called inside a region
    /// opened by a row helper. The label's "for" matches the Id given to that row's control.
    /// </summary>
    private static void AddLabel(RenderTreeBuilder builder, string id, string text)
    {
        builder.OpenElement(0, "label");
        builder.AddAttribute(1, "class", "font-medium my-auto");
        builder.AddAttribute(2, "for", id);
        builder.AddContent(3, text);
        builder.AddContent(4, ":");
        builder.CloseElement();
    }

    private void AddTextRow(RenderTreeBuilder builder, int sequence, string id, string label, string text, Action<string> setText, Expression<Func<string>> textExpression)
    {
        builder.OpenRegion(sequence);
        AddLabel(builder, id, label);
        // Text, TextChanged and TextExpression form a two-way binding; setText writes an edited
        // value back into RamInfo.
        builder.OpenComponent<DRARIRATextBox>(5);
        builder.AddComponentParameter(6, "Id", id);
        builder.AddComponentParameter(7, "ReadOnly", true);
        builder.AddComponentParameter(8, "Text", text);
        builder.AddComponentParameter(9, "TextChanged", EventCallback.Factory.Create<string>(this, setText));
        builder.AddComponentParameter(10, "TextExpression", textExpression);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    private void AddNumericRow<TValue>(RenderTreeBuilder builder, int sequence, string id, string label, TValue value, Action<TValue> setValue, Expression<Func<TValue>> valueExpression, string unit)
    {
        builder.OpenRegion(sequence);
        AddLabel(builder, id, label);
        // A unit puts the control and a unit label side by side in a two-column grid, as with "MB"
        // for capacity. A null unit, as for DataWidth, places the control directly in the row.
        if (unit != null)
        {
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "grid grid-cols-[1fr_6rem] gap-x-4 ");
        }
        // When there is no unit, sequences 5 and 6 are skipped. Gaps are allowed because each
        // sequence number stays fixed to its source line.
        builder.OpenComponent<DRARIRANumeric<TValue>>(7);
        builder.AddComponentParameter(8, "Id", id);
        builder.AddComponentParameter(9, "ReadOnly", true);
        builder.AddComponentParameter(10, "Value", value);
        builder.AddComponentParameter(11, "ValueChanged", EventCallback.Factory.Create<TValue>(this, setValue));
        builder.AddComponentParameter(12, "ValueExpression", valueExpression);
        builder.CloseComponent();
        if (unit != null)
        {
            // The unit text goes into the grid's second column, right of the numeric control.
            builder.AddMarkupContent(13, "<p class=\"block col-start-2 col-end-3 my-auto\">" + unit + "</p>");
            builder.CloseElement();
        }
        builder.CloseRegion();
    }
}
