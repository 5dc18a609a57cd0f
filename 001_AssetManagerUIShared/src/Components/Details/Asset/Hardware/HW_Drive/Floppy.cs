/*
 * Renders a read-only detail panel for one floppy drive record taken from a shared node detail
 * object. OnInitializedAsync removes this component's type name from NodeDetail.LstNotReload, so a
 * new instance will load again. OnParametersSetAsync copies NodeDetail.NodeData once and adds the
 * name to that list, so later parameter updates keep the current copy. BuildRenderTree then shows
 * model, manufacturer, location and capacity, but only for a record whose HWStorageID is nonzero.
 * LstNotReload is shared with whatever else holds the same NodeDetail.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.UserDefFields;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using DRARIRA.Controls.Controls.Common;
using Microsoft.JSInterop;

namespace AssetManagerUI.Shared.Components.Details.Asset.Hardware.HW_Drive
{
    /// <summary>
    /// The markup is built by hand, so each sequence number passed to the builder must stay fixed
    /// for its call site across renders.
    /// </summary>
    public class Floppy : ComponentBase
    {
        /// <summary>
        /// Supplied by the parent; the component reads its NodeData and both reads and changes its
        /// LstNotReload list.
        /// </summary>
        [Parameter]
        public DynamicNodeDetail NodeDetail { get; set; }

        [Inject] private LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject] private DictionaryHelper DBDictionary { get; set; }
        [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject] private NavigationManager Navigation { get; set; }
        [Inject] private IJSRuntime JsRuntime { get; set; }
        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }
        [Inject] private Blazored.LocalStorage.ILocalStorageService LocalStorage { get; set; }
        [Inject] private System.Net.Http.HttpClient httpClient { get; set; }

        [Inject] private ProtectedSessionStorage ProtectedSessionStore { get; set; }
        [Inject] private ProtectedLocalStorage ProtectedLocalStore { get; set; }

        /// <summary>
        /// The component's own copy of the record; it stays fixed while the type name remains in
        /// LstNotReload.
        /// </summary>
        private HWStorageIOModel NodeData { get; set; }

        protected override Task OnInitializedAsync()
        {
            // Runs before the first OnParametersSetAsync, so a name left in the list by an earlier
            // instance cannot stop this instance from loading.
            if (NodeDetail is not null && NodeDetail.LstNotReload.Contains(this.GetType().Name))
                NodeDetail.LstNotReload.Remove(this.GetType().Name);

            return base.OnInitializedAsync();
        }

        protected override async Task OnParametersSetAsync()
        {
            // With no data, any earlier record is cleared. The list is left alone, so a later call
            // that does have data still loads it.
            if (NodeDetail?.NodeData == null)
            {
                NodeData = null;
                return;
            }

            // Once the name is listed, further parameter sets keep the current copy even if
            // NodeDetail.NodeData has changed. Only reinitialization, or removal of the name
            // elsewhere, brings a reload.
            if (NodeDetail.LstNotReload.Contains(this.GetType().Name))
                return;
            NodeDetail.LstNotReload.Add(this.GetType().Name);
            await base.OnParametersSetAsync();
            NodeData = NodeDetail?.NodeData;
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Replacing null keeps the field bindings below from dereferencing null; the panel
            // itself still depends on HWStorageID.
            if (NodeData is null)
                NodeData = new HWStorageIOModel();

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "grid max-h-assetInfoTreeMaxHeight content-start pl-5 pt-1");
            // A record with ID 0 renders only the empty outer div, with no heading or fields.
            if (NodeData is not null && NodeData.HWStorageID != 0)
            {
                builder.OpenElement(2, "div");
                builder.AddAttribute(3, "class", "bg-[#83888c] font-bold p-3 rounded-lg text-xl");
                builder.AddContent(4, Resources.LocalizationDetailRESX.Floppy);
                builder.CloseElement();

                builder.OpenElement(6, "div");
                builder.AddAttribute(7, "class", "grid grid-cols-[22rem_1fr] gap-4 p-16 w-full ronded-xl text-xl content-start mt-2 rounded-lg border");
                builder.AddAttribute(8, "style", "overflow:auto");

                builder.OpenElement(9, "label");
                builder.AddAttribute(10, "class", "font-medium my-auto");
                builder.AddAttribute(11, "for", "storage_Model");
                builder.AddContent(12, Resources.LocalizationDetailRESX.Model);
                builder.AddContent(13, ":");
                builder.CloseElement();
                // Text, TextChanged and TextExpression form the same triple that @bind-Text
                // generates, pointing the box at NodeData.Model. ReadOnly is passed as true.
                builder.OpenComponent<DRARIRATextBox>(15);
                // This Id matches the label's "for" value above, which ties the label to the box.
                builder.AddAttribute(16, "Id", "storage_Model");
                builder.AddAttribute(17, "ReadOnly", true);
                builder.AddAttribute(18, "Text", NodeData.Model);
                builder.AddAttribute(19, "TextChanged", EventCallback.Factory.Create<string>(this, value => NodeData.Model = value));
                builder.AddAttribute(20, "TextExpression", (Expression<Func<string>>)(() => NodeData.Model));
                builder.CloseComponent();

                builder.OpenElement(22, "label");
                builder.AddAttribute(23, "class", "font-medium my-auto");
                builder.AddAttribute(24, "for", "storage_Manufacturer");
                builder.AddContent(25, Resources.LocalizationDetailRESX.Manufacturer);
                builder.AddContent(26, ":");
                builder.CloseElement();
                builder.OpenComponent<DRARIRATextBox>(28);
                builder.AddAttribute(29, "Id", "storage_Manufacturer");
                builder.AddAttribute(30, "ReadOnly", true);
                builder.AddAttribute(31, "Text", NodeData.Manufacturer);
                builder.AddAttribute(32, "TextChanged", EventCallback.Factory.Create<string>(this, value => NodeData.Manufacturer = value));
                builder.AddAttribute(33, "TextExpression", (Expression<Func<string>>)(() => NodeData.Manufacturer));
                builder.CloseComponent();

                builder.OpenElement(35, "label");
                builder.AddAttribute(36, "class", "font-medium my-auto");
                builder.AddAttribute(37, "for", "storage_Location");
                builder.AddContent(38, Resources.LocalizationDetailRESX.Location);
                builder.AddContent(39, ":");
                builder.CloseElement();
                builder.OpenComponent<DRARIRATextBox>(41);
                builder.AddAttribute(42, "Id", "storage_Location");
                builder.AddAttribute(43, "ReadOnly", true);
                builder.AddAttribute(44, "Text", NodeData.Location);
                builder.AddAttribute(45, "TextChanged", EventCallback.Factory.Create<string>(this, value => NodeData.Location = value));
                builder.AddAttribute(46, "TextExpression", (Expression<Func<string>>)(() => NodeData.Location));
                builder.CloseComponent();

                builder.OpenElement(48, "label");
                builder.AddAttribute(49, "class", "font-medium my-auto");
                builder.AddAttribute(50, "for", "storage_Capacity");
                builder.AddContent(51, Resources.LocalizationDetailRESX.Capacity);
                builder.AddContent(52, ":");
                builder.CloseElement();
                builder.OpenElement(54, "div");
                builder.AddAttribute(55, "class", "grid grid-cols-[1fr_6rem] gap-x-4 ");
                // The int? type argument must match NodeData.Capacity so the value, callback and
                // expression types line up.
                builder.OpenComponent<DRARIRANumeric<int?>>(56);
                builder.AddAttribute(57, "Id", "storage_Capacity");
                builder.AddAttribute(58, "ReadOnly", true);
                builder.AddAttribute(59, "Value", NodeData.Capacity);
                builder.AddAttribute(60, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => NodeData.Capacity = value));
                builder.AddAttribute(61, "ValueExpression", (Expression<Func<int?>>)(() => NodeData.Capacity));
                builder.CloseComponent();
                // Fixed, unlocalized unit text placed in the 6rem second column beside the numeric
                // box.
                builder.AddMarkupContent(63, "<p class=\"block col-start-2 col-end-3 my-auto\">MB</p>");
                builder.CloseElement();

                // Closes the field grid opened for the panel; the outer div is closed after the if
                // block, so it is emitted in both cases.
                builder.CloseElement();
            }
            builder.CloseElement();
        }
    }
}
