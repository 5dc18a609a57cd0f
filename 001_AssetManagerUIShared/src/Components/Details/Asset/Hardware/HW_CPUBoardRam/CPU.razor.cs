/*
 * Renders a read-only CPU detail panel for the node passed in NodeDetail, building its markup by
 * hand in BuildRenderTree instead of from Razor markup. Loading is coordinated through
 * NodeDetail.LstNotReload, a list shared with the parent. OnInitializedAsync removes this type's
 * name from it, and OnParametersSetAsync adds the name back and copies NodeData into CpuInfo. As a
 * result, a new instance loads the data once, and later parameter updates keep the same CpuInfo.
 * Each field becomes a label plus a read-only DRARIRA input, emitted by AddTextRow or
 * AddNumericRow inside its own render region.
 */
using AssetManagerUI.Shared.Components;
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
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Threading.Tasks;

namespace AssetManagerUI.Shared.Components.Details.Asset.Hardware.HW_CPUBoardRam
{
    /// <summary>
    /// Some injected services are unused by the shown code and are kept only as injections.
    /// </summary>
    public class CPU : ComponentBase
    {
        [Parameter]
        public DynamicNodeDetail? NodeDetail { get; set; }
        /// <summary>
        /// The model the rows read from and write back to; it stays null until OnParametersSetAsync
        /// copies NodeData into it.
        /// </summary>
        private HWCPUIOModel CpuInfo { get; set; }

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

        /// <summary>
        /// Removing the name lets the first OnParametersSetAsync of a new instance pass the
        /// "already loaded" check, even if an earlier instance left the name in the shared list.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            //proměnná, kterou projede tento objekt to OnParameterSet 
            if (NodeDetail?.LstNotReload.Contains(GetType().Name) == true)
                NodeDetail?.LstNotReload.Remove(GetType().Name);
            await base.OnInitializedAsync();
        }

        /// <summary>
        /// Trace: on the first call the name is absent, so it is added and CpuInfo is filled. If
        /// the parent then sets parameters again, the name is present and CpuInfo keeps its current
        /// object.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            // Without node data, CpuInfo is cleared and the method returns early, leaving the
            // shared list unchanged, so the next call with data still loads.
            if (NodeDetail?.NodeData == null)
            {
                CpuInfo = null;
                return;
            }

            await base.OnParametersSetAsync();

            //kontrola, že už to není v listu
            if (NodeDetail.LstNotReload.Contains(GetType().Name))
                return;
            // The name is added before the copy, so every further parameter update returns at the
            // check above.
            NodeDetail.LstNotReload.Add(GetType().Name);

            CpuInfo = NodeDetail?.NodeData;

        }

        /// <summary>
        /// Sequence numbers here are fixed literals so the renderer's diff can match elements
        /// between renders.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // A missing model is replaced by an empty one so the rows below never dereference
            // null.
            if (CpuInfo == null)
                CpuInfo = new HWCPUIOModel();

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "grid max-h-assetInfoTreeMaxHeight content-start pl-5 pt-1");
            // The inner panel with the heading and all rows renders only when HWCPUID is non-zero;
            // otherwise only the outer div is emitted.
            if (CpuInfo != null && CpuInfo.HWCPUID != 0)
            {
                builder.AddMarkupContent(2, "<div class=\"bg-[#83888c] font-bold p-3 rounded-lg text-xl\"> CPU</div>");
                builder.OpenElement(3, "div");
                builder.AddAttribute(4, "class", "grid grid-cols-[22rem_1fr] gap-4 p-16 w-full ronded-xl text-xl content-start mt-2 rounded-lg border");
                builder.AddAttribute(5, "style", "overflow:auto");

                // Each row gets its own region sequence (10 to 24), so the helpers can reuse the
                // same inner sequence numbers without colliding. The lambdas give the input a
                // getter and a setter on the same CpuInfo property.
                AddTextRow(builder, 10, "cpu_ID", LocalizationDetailRESX.Processor + " (ID):",
                    CpuInfo.CPUID, value => CpuInfo.CPUID = value, () => CpuInfo.CPUID);
                AddTextRow(builder, 11, "cpu_Name", LocalizationDetailRESX.Name + ":",
                    CpuInfo.CPUName, value => CpuInfo.CPUName = value, () => CpuInfo.CPUName);
                AddTextRow(builder, 12, "cpu_Descr", LocalizationDetailRESX.Description + ":",
                    CpuInfo.Descr, value => CpuInfo.Descr = value, () => CpuInfo.Descr);
                AddTextRow(builder, 13, "cpu_Manufacturer", LocalizationDetailRESX.Manufacturer + ":",
                    CpuInfo.Manufacturer, value => CpuInfo.Manufacturer = value, () => CpuInfo.Manufacturer);
                AddNumericRow(builder, 14, "cpu_CurClockSpeed", LocalizationDetailRESX.CPUMaxClockSpeed + ":",
                    CpuInfo.CurClockSpeed, value => CpuInfo.CurClockSpeed = value, () => CpuInfo.CurClockSpeed, "Mhz");
                AddNumericRow(builder, 15, "cpu_CacheSize", LocalizationDetailRESX.CPUCacheSize + ":",
                    CpuInfo.CacheSize, value => CpuInfo.CacheSize = value, () => CpuInfo.CacheSize, "kB");
                AddNumericRow(builder, 16, "cpu_L3CacheSize", LocalizationDetailRESX.CPUL3CacheSize + ":",
                    CpuInfo.L3CacheSize, value => CpuInfo.L3CacheSize = value, () => CpuInfo.L3CacheSize, "kB");
                AddTextRow(builder, 17, "cpu_ProcessorID", LocalizationDetailRESX.CPUProcessorID + ":",
                    CpuInfo.ProcessorID, value => CpuInfo.ProcessorID = value, () => CpuInfo.ProcessorID);
                AddTextRow(builder, 18, "cpu_ProcessorType", LocalizationDetailRESX.CPUProcessorType + ":",
                    CpuInfo.ProcessorType, value => CpuInfo.ProcessorType = value, () => CpuInfo.ProcessorType);
                AddNumericRow(builder, 19, "cpu_NumberOfCores", LocalizationDetailRESX.CPUNumberOfCores + ":",
                    CpuInfo.NumberOfCores, value => CpuInfo.NumberOfCores = value, () => CpuInfo.NumberOfCores);
                AddNumericRow(builder, 20, "cpu_NumberOfFirestormCores", LocalizationDetailRESX.CPUNumberOfFirestormCores + ":",
                    CpuInfo.NumberOfFirestormCores, value => CpuInfo.NumberOfFirestormCores = value, () => CpuInfo.NumberOfFirestormCores);
                AddNumericRow(builder, 21, "cpu_NumberOfIcestormCores", LocalizationDetailRESX.CPUNumberOfIcestormCores + ":",
                    CpuInfo.NumberOfIcestormCores, value => CpuInfo.NumberOfIcestormCores = value, () => CpuInfo.NumberOfIcestormCores);
                AddTextRow(builder, 22, "cpu_Revision", LocalizationDetailRESX.Revision + ":",
                    CpuInfo.Revision, value => CpuInfo.Revision = value, () => CpuInfo.Revision);
                AddTextRow(builder, 23, "cpu_SocketDesig", LocalizationDetailRESX.CPUSocketDesign + ":",
                    CpuInfo.SocketDesig, value => CpuInfo.SocketDesig = value, () => CpuInfo.SocketDesig);
                AddTextRow(builder, 24, "cpu_Version", LocalizationDetailRESX.Version + ":",
                    CpuInfo.Version, value => CpuInfo.Version = value, () => CpuInfo.Version);

                // Closes the inner grid div opened at sequence 3; the next CloseElement closes the
                // outer div.
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        private void AddTextRow(RenderTreeBuilder builder, int sequence, string id, string caption,
            string text, Action<string> setText, Expression<Func<string>> textExpression)
        {
            // A region starts a fresh sequence numbering scope, so the literals 10 to 15 below are
            // only compared within this row.
            builder.OpenRegion(sequence);
            AddLabel(builder, id, caption);
            builder.OpenComponent<DRARIRATextBox>(10);
            builder.AddComponentParameter(11, "Id", id);
            builder.AddComponentParameter(12, "ReadOnly", true);
            builder.AddComponentParameter(13, "Text", text);
            // The callback is created with this component as receiver, so a change raised by the
            // text box writes through setText and re-renders this component.
            builder.AddComponentParameter(14, "TextChanged", EventCallback.Factory.Create<string>(this, setText));
            builder.AddComponentParameter(15, "TextExpression", textExpression);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Adds one label and nullable integer input. When a unit is given, the input and the unit
        /// text are placed side by side in a two-column grid.
        /// </summary>
        private void AddNumericRow(RenderTreeBuilder builder, int sequence, string id, string caption,
            int? value, Action<int?> setValue, Expression<Func<int?>> valueExpression, string? unit = null)
        {
            builder.OpenRegion(sequence);
            AddLabel(builder, id, caption);
            // For example, CurClockSpeed with "Mhz" produces a div holding the numeric input and a
            // p showing Mhz. NumberOfCores passes no unit, so its input follows the label
            // directly.
            if (unit != null)
            {
                builder.OpenElement(10, "div");
                builder.AddAttribute(11, "class", "grid grid-cols-[1fr_6rem] gap-x-4 ");
            }
            builder.OpenComponent<DRARIRANumeric<int?>>(12);
            builder.AddComponentParameter(13, "Id", id);
            builder.AddComponentParameter(14, "ReadOnly", true);
            builder.AddComponentParameter(15, "Value", value);
            builder.AddComponentParameter(16, "ValueChanged", EventCallback.Factory.Create<int?>(this, setValue));
            builder.AddComponentParameter(17, "ValueExpression", valueExpression);
            builder.CloseComponent();
            if (unit != null)
            {
                builder.OpenElement(18, "p");
                builder.AddAttribute(19, "class", "block col-start-2 col-end-3 my-auto");
                builder.AddContent(20, unit);
                builder.CloseElement();
                // This second CloseElement closes the wrapper div opened at sequence 10; both
                // closes sit in this branch because that div exists only when a unit was given.
                builder.CloseElement();
            }
            builder.CloseRegion();
        }

        /// <summary>
        /// Uses sequences 0 to 3 inside the caller's open region. The for attribute carries the
        /// same id that is passed to the input component.
        /// </summary>
        private static void AddLabel(RenderTreeBuilder builder, string id, string caption)
        {
            builder.OpenElement(0, "label");
            builder.AddAttribute(1, "class", "font-medium my-auto");
            builder.AddAttribute(2, "for", id);
            builder.AddContent(3, caption);
            builder.CloseElement();
        }
    }
}
