/*
 * Shows a read-only detail panel for one USB storage record held by a parent's node-detail object,
 * building the Blazor render tree by hand instead of from markup. On initialization the component
 * takes its own type name out of the parent's not-reload list. The first parameter pass that finds
 * node data then copies it into NodeData and adds the name back, so later parameter passes keep
 * the copied model. BuildRenderTree draws a header and a two-column grid of label and value rows,
 * using two row helpers that share one label helper.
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
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Net.Http;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Blazored.LocalStorage;

namespace AssetManagerUI.Shared.Components.Details.Asset.Hardware.HW_Drive;

public class UsbStorage : ComponentBase
{

    /// <summary>
    /// Supplied by the parent; its LstNotReload list holds the type names of components that have
    /// already copied their data.
    /// </summary>
    [Parameter] public DynamicNodeDetail NodeDetail { get; set; } = default!;
    #region Inject
    [Inject] private LocalizationDataHelper DBLocalizationData { get; set; } = null!;
    [Inject] private DictionaryHelper DBDictionary { get; set; } = null!;
    [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; } = null!;
    [Inject] private NavigationManager Navigation { get; set; } = null!;
    [Inject] private IJSRuntime JsRuntime { get; set; } = null!;
    [Inject] private ApiHttpClientFactory apiHttpClient { get; set; } = null!;
    [Inject] private ILocalStorageService LocalStorage { get; set; } = null!;
    [Inject] private HttpClient httpClient { get; set; } = null!;
    [Inject] private ProtectedSessionStorage ProtectedSessionStore { get; set; } = null!;
    [Inject] private ProtectedLocalStorage ProtectedLocalStore { get; set; } = null!;
    #endregion

    /// <summary>
    /// Starts null, is set by OnParametersSetAsync, and is replaced with an empty model by
    /// BuildRenderTree if still null.
    /// </summary>
    private HWUSBIOModel NodeData { get; set; } = null!;

    protected override Task OnInitializedAsync()
    {
        // Removing the name lets a newly created instance load data on its first parameter pass,
        // even if an earlier instance left the name in the list.
        if (NodeDetail != null && NodeDetail.LstNotReload.Contains(this.GetType().Name))
            NodeDetail.LstNotReload.Remove(this.GetType().Name);

        return base.OnInitializedAsync();
    }
    protected async override Task OnParametersSetAsync()
    {

        // With no data the model is cleared and the name is not added, so a later pass that brings
        // data will still load it.
        if (NodeDetail?.NodeData == null)
        {
            this.NodeData = null!;
            return;
        }
        // The name is already present once data has been taken, so returning here keeps the
        // current model instead of copying again.
        if (NodeDetail.LstNotReload.Contains(this.GetType().Name))
            return;
        NodeDetail.LstNotReload.Add(this.GetType().Name);

        await base.OnParametersSetAsync();

        NodeData = NodeDetail?.NodeData;

    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // An empty model keeps the checks below from seeing null, and rows are drawn only when
        // HWUSBID is non-zero. A missing or empty record therefore renders just the outer div.
        if (NodeData == null)
            NodeData = new HWUSBIOModel();

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "grid max-h-assetInfoTreeMaxHeight content-start pl-5 pt-1");
        if (NodeData != null && NodeData.HWUSBID != 0)
        {
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "bg-[#83888c] font-bold p-3 rounded-lg text-xl");
            builder.AddContent(4, LocalizationDetailRESX.USBStorage);
            builder.CloseElement();

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "grid grid-cols-[22rem_1fr] gap-4 p-16 w-full ronded-xl text-xl content-start mt-2 rounded-lg border");
            builder.AddAttribute(7, "style", "overflow:auto");

            // Each row sits in its own region because the helpers reuse small sequence numbers
            // (0–4 and 10–18). A region keeps those numbers apart from this method's numbers and
            // from the other rows.
            builder.OpenRegion(8);
            AddTextRow(builder, "usbStorage_Caption", LocalizationDetailRESX.Name,
                NodeData.Caption, value => NodeData.Caption = value, () => NodeData.Caption);
            builder.CloseRegion();

            builder.OpenRegion(9);
            AddTextRow(builder, "usbStorage_Description", LocalizationDetailRESX.Description,
                NodeData.Description, value => NodeData.Description = value, () => NodeData.Description);
            builder.CloseRegion();

            builder.OpenRegion(10);
            AddTextRow(builder, "usbStorage_Manufacturer", LocalizationDetailRESX.Manufacturer,
                NodeData.Manufacturer, value => NodeData.Manufacturer = value, () => NodeData.Manufacturer);
            builder.CloseRegion();

            builder.OpenRegion(11);
            AddTextRow(builder, "usbStorage_DriveLetter", LocalizationDetailRESX.DriveLetter,
                NodeData.DriveLetter, value => NodeData.DriveLetter = value, () => NodeData.DriveLetter);
            builder.CloseRegion();

            builder.OpenRegion(12);
            AddMegabyteRow(builder, "usbStorage_Capacity", LocalizationDetailRESX.Capacity,
                NodeData.Capacity, value => NodeData.Capacity = value, () => NodeData.Capacity);
            builder.CloseRegion();

            builder.OpenRegion(13);
            AddMegabyteRow(builder, "usbStorage_FreeSpace", LocalizationDetailRESX.FreeSpace,
                NodeData.FreeSpace, value => NodeData.FreeSpace = value, () => NodeData.FreeSpace);
            builder.CloseRegion();

            builder.CloseElement();
        }
        builder.CloseElement();
    }

    /// <summary>
    /// The for attribute gets the same id that is passed as Id to the row's input component.
    /// </summary>
    private void AddLabel(RenderTreeBuilder builder, string id, string caption)
    {
        builder.OpenElement(0, "label");
        builder.AddAttribute(1, "class", "font-medium my-auto");
        builder.AddAttribute(2, "for", id);
        builder.AddContent(3, caption);
        builder.AddContent(4, ":");
        builder.CloseElement();
    }

    /// <summary>
    /// Adds a label and a read-only text box. The setter lambda and the expression tie the box to
    /// one NodeData property, for example Caption, so TextChanged would write the value back there.
    /// </summary>
    private void AddTextRow(RenderTreeBuilder builder, string id, string caption, string value,
        Action<string> setValue, Expression<Func<string>> valueExpression)
    {
        AddLabel(builder, id, caption);

        builder.OpenComponent<DRARIRATextBox>(10);
        builder.AddComponentParameter(11, "Id", id);
        builder.AddComponentParameter(12, "ReadOnly", true);
        builder.AddComponentParameter(13, "Text", value);
        builder.AddComponentParameter(14, "TextChanged", EventCallback.Factory.Create<string>(this, setValue));
        builder.AddComponentParameter(15, "TextExpression", valueExpression);
        builder.CloseComponent();
    }

    /// <summary>
    /// Works like AddTextRow for an int? value, placing the numeric box in the first column of a
    /// nested grid and a fixed "MB" label in the second. The value is shown as stored, with no unit
    /// conversion, so a Capacity of 2048 reads as 2048 MB.
    /// </summary>
    private void AddMegabyteRow(RenderTreeBuilder builder, string id, string caption, int? value,
        Action<int?> setValue, Expression<Func<int?>> valueExpression)
    {
        AddLabel(builder, id, caption);

        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "grid grid-cols-[1fr_6rem] gap-x-4 ");
        builder.OpenComponent<DRARIRANumeric<int?>>(12);
        builder.AddComponentParameter(13, "Id", id);
        builder.AddComponentParameter(14, "ReadOnly", true);
        builder.AddComponentParameter(15, "Value", value);
        builder.AddComponentParameter(16, "ValueChanged", EventCallback.Factory.Create<int?>(this, setValue));
        builder.AddComponentParameter(17, "ValueExpression", valueExpression);
        builder.CloseComponent();
        builder.AddMarkupContent(18, "<p class=\"block col-start-2 col-end-3 my-auto\">MB</p>");
        builder.CloseElement();
    }
}
