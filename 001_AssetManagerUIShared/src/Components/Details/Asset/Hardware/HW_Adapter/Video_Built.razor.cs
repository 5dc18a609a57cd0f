/*
 * Shows a read-only detail panel for a video adapter, taken from the HWCardIOModel passed in as
 * NodeDetail. BuildRenderTree replaces a null model with an empty one and renders the heading and
 * field grid only when HWCardID is nonzero; otherwise only the outer div appears. Each field pairs
 * a label from AddLabel with an input from AddBoundInput, which binds the input's value, change
 * callback and expression to one model property, so any change the input reports is written back
 * into NodeDetail. Both helpers wrap their output in a region, so their inner sequence numbers can
 * start at zero.
 */
using System;
using System.Linq.Expressions;
using System.Net.Http;
using Blazored.LocalStorage;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.Controls.Controls.Common;
using AssetManagerUI.Shared.Components.Details.Resources;

namespace AssetManagerUI.Shared.Components.Details.Asset.Hardware.HW_Adapter;

public class Video : ComponentBase
{
[Parameter]
public DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic.HWCardIOModel NodeDetail { get; set; }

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

protected override void BuildRenderTree(RenderTreeBuilder builder)
{
    // Replacing null with an empty model lets the property reads below run without a null
    // reference.
    NodeDetail ??= new HWCardIOModel();

    builder.OpenElement(0, "div");
    builder.AddAttribute(1, "class", "grid max-h-assetInfoTreeMaxHeight content-start pl-5 pt-1");
    // An HWCardID of 0 means there is no card to show, and only the empty outer div is rendered.
    if (NodeDetail != null && NodeDetail.HWCardID != 0)
    {
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "bg-[#83888c] font-bold p-3 rounded-lg text-xl");
        builder.AddContent(4, LocalizationDetailRESX.Video);
        builder.CloseElement();

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "grid grid-cols-[22rem_1fr] gap-4 p-16 w-full ronded-xl text-xl content-start mt-2 rounded-lg border");
        builder.AddAttribute(7, "style", "overflow:auto");

        // Sequence numbers 8 to 35 each belong to one helper call or one literal element; because
        // every helper opens a region at its number, the frames it adds are numbered inside that
        // region and cannot clash with these.
        AddLabel(builder, 8, "network_Model", LocalizationDetailRESX.Model);
        AddBoundInput<DRARIRATextBox, string>(builder, 9, "network_Model", "Text", NodeDetail.Model, value => NodeDetail.Model = value, () => NodeDetail.Model);

        AddLabel(builder, 10, "network_Manufacturer", LocalizationDetailRESX.Manufacturer);
        AddBoundInput<DRARIRATextBox, string>(builder, 11, "network_Manufacturer", "Text", NodeDetail.Manufacturer, value => NodeDetail.Manufacturer = value, () => NodeDetail.Manufacturer);

        AddLabel(builder, 12, "network_Version", LocalizationDetailRESX.DriverVersion);
        AddBoundInput<DRARIRATextBox, string>(builder, 13, "network_Version", "Text", NodeDetail.Version, value => NodeDetail.Version = value, () => NodeDetail.Version);

        AddLabel(builder, 14, "network_Descr", LocalizationDetailRESX.Description);
        AddBoundInput<DRARIRATextBox, string>(builder, 15, "network_Descr", "Text", NodeDetail.Descr, value => NodeDetail.Descr = value, () => NodeDetail.Descr);

        // The RAM and DAC labels are written as fixed markup rather than through AddLabel, so
        // their text does not come from the localized resources.
        builder.AddMarkupContent(16, "<label class=\"font-medium my-auto\" for=\"network_RAM\">RAM:</label>");
        builder.OpenElement(17, "div");
        builder.AddAttribute(18, "class", "grid grid-cols-[1fr_6rem] gap-x-4 ");
        // The numeric and date components are generic over nullable types, and TValue must match
        // both the component's value type and the model property, or the Value, ValueChanged and
        // ValueExpression parameters will not fit.
        AddBoundInput<DRARIRANumeric<long?>, long?>(builder, 19, "network_RAM", "Value", NodeDetail.RAM, value => NodeDetail.RAM = value, () => NodeDetail.RAM);
        // The unit text sits in the second, 6rem-wide grid column beside the input.
        builder.AddMarkupContent(20, "<p class=\"block col-start-2 col-end-3 my-auto\">MB</p>");
        builder.CloseElement();

        AddLabel(builder, 21, "network_DriverDate", LocalizationDetailRESX.DriverDate);
        AddBoundInput<DRARIRADatePicker<DateTime?>, DateTime?>(builder, 22, "network_DriverDate", "Value", NodeDetail.DriverDate, value => NodeDetail.DriverDate = value, () => NodeDetail.DriverDate);

        AddLabel(builder, 23, "network_CurrentRefreshRate", LocalizationDetailRESX.CurrentRefreshRate);
        builder.OpenElement(24, "div");
        builder.AddAttribute(25, "class", "grid grid-cols-[1fr_6rem] gap-x-4 ");
        AddBoundInput<DRARIRANumeric<int?>, int?>(builder, 26, "network_CurrentRefreshRate", "Value", NodeDetail.CurrentRefreshRate, value => NodeDetail.CurrentRefreshRate = value, () => NodeDetail.CurrentRefreshRate);
        builder.AddMarkupContent(27, "<p class=\"block col-start-2 col-end-3 my-auto\">Hertz</p>");
        builder.CloseElement();

        AddLabel(builder, 28, "network_VideoProcessor", LocalizationDetailRESX.Chip);
        AddBoundInput<DRARIRATextBox, string>(builder, 29, "network_VideoProcessor", "Text", NodeDetail.VideoProcessor, value => NodeDetail.VideoProcessor = value, () => NodeDetail.VideoProcessor);

        // This suffix replaces the default colon, so the label reads as the localized text
        // followed by "*:".
        AddLabel(builder, 30, "network_TotalNumberOfCores", LocalizationDetailRESX.NumberOfCores, "*:");
        AddBoundInput<DRARIRANumeric<int?>, int?>(builder, 31, "network_TotalNumberOfCores", "Value", NodeDetail.TotalNumberOfCores, value => NodeDetail.TotalNumberOfCores = value, () => NodeDetail.TotalNumberOfCores);

        builder.AddMarkupContent(32, "<label class=\"font-medium my-auto\" for=\"network_AdapterDACType\">DAC:</label>");
        AddBoundInput<DRARIRATextBox, string>(builder, 33, "network_AdapterDACType", "Text", NodeDetail.AdapterDACType, value => NodeDetail.AdapterDACType = value, () => NodeDetail.AdapterDACType);

        AddLabel(builder, 34, "network_InstalledDisplayDrivers", LocalizationDetailRESX.InstalledDisplayDrivers);
        AddBoundInput<DRARIRATextBox, string>(builder, 35, "network_InstalledDisplayDrivers", "Text", NodeDetail.InstalledDisplayDrivers, value => NodeDetail.InstalledDisplayDrivers = value, () => NodeDetail.InstalledDisplayDrivers);

        builder.CloseElement();
    }
    builder.CloseElement();
}

/// <summary>
/// Renders a label tied to forId through its for attribute, with text and suffix added as separate
/// content frames; with the default suffix, "Model" becomes "Model:".
/// </summary>
private static void AddLabel(RenderTreeBuilder builder, int sequence, string forId, string text, string suffix = ":")
{
    builder.OpenRegion(sequence);
    builder.OpenElement(0, "label");
    builder.AddAttribute(1, "class", "font-medium my-auto");
    builder.AddAttribute(2, "for", forId);
    builder.AddContent(3, text);
    builder.AddContent(4, suffix);
    builder.CloseElement();
    builder.CloseRegion();
}

/// <summary>
/// Builds one TComponent using the parameter naming convention of two-way binding: for
/// valueParameter "Value" it sets Value, ValueChanged and ValueExpression, and for "Text" it sets
/// Text, TextChanged and TextExpression. The component must declare these parameters with matching
/// types, or setting its parameters fails at render time. ReadOnly is set to true for every input
/// built here.
/// </summary>
private void AddBoundInput<TComponent, TValue>(RenderTreeBuilder builder, int sequence, string id, string valueParameter, TValue value, Action<TValue> setValue, Expression<Func<TValue>> valueExpression)
    where TComponent : IComponent
{
    builder.OpenRegion(sequence);
    builder.OpenComponent<TComponent>(0);
    builder.AddComponentParameter(1, "Id", id);
    builder.AddComponentParameter(2, "ReadOnly", true);
    builder.AddComponentParameter(3, valueParameter, value);
    // Passing this as the receiver makes this component re-render after the setter runs, so a
    // reported change shows up at once.
    builder.AddComponentParameter(4, valueParameter + "Changed", EventCallback.Factory.Create<TValue>(this, setValue));
    // The expression lets the input identify the model field it is bound to, for example when it
    // resolves validation messages.
    builder.AddComponentParameter(5, valueParameter + "Expression", valueExpression);
    builder.CloseComponent();
    builder.CloseRegion();
}
}
