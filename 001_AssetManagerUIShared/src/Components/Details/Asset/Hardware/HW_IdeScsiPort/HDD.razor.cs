/*
 * Shows the hard-disk details of the selected asset node as a read-only form. When parameters
 * arrive, OnParametersSetAsync fetches the storage record for NodeDetail.NodeData.StorageID
 * through an authenticated API client and stores it in NodeData. BuildRenderTree then draws one
 * label and one input per field through the AddLabel, AddTextBox, AddNumeric and AddCheckBox
 * helpers. NodeDetail.LstNotReload, shared with the parent, holds this type's name as a load-once
 * marker: OnInitializedAsync clears it so a new instance fetches, and OnParametersSetAsync sets it
 * so later parameter updates skip the request. A 401 reply logs the user out, and any other
 * failure goes to the cascaded popup.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using AssetManagerUI.Shared.Components.Details.Resources;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.Controls;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System.Net.Http;

namespace AssetManagerUI.Shared.Components.Details.Asset.Hardware.HW_IdeScsiPort
{
    public class HDD : ComponentBase
    {
        #region Properties        
        /// <summary>
        /// Supplied by the parent. Its NodeData carries the StorageID to load, and its LstNotReload
        /// list is shared state that this component both reads and writes.
        /// </summary>
        [Parameter] public DynamicNodeDetail NodeDetail { get; set; } = default!;

        /// <summary>
        /// Null until a successful fetch. BuildRenderTree replaces a null with an empty model, and
        /// OnParametersSetAsync sets it back to null when no node is given.
        /// </summary>
        private HWStorageIOModel NodeData { get; set; } = default!;
        #endregion

        #region Inject        
        [Inject] private LocalizationDataHelper DBLocalizationData { get; set; } = default!;
        [Inject] private DictionaryHelper DBDictionary { get; set; } = default!;
        [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; } = default!;
        [Inject] private NavigationManager Navigation { get; set; } = default!;
        [Inject] private IJSRuntime JsRuntime { get; set; }
        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; } = default!;
        [Inject] private Blazored.LocalStorage.ILocalStorageService LocalStorage { get; set; }
        [Inject] private HttpClient httpClient { get; set; }
        [Inject] private Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedSessionStorage ProtectedSessionStore { get; set; }
        [Inject] private Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedLocalStorage ProtectedLocalStore { get; set; }
        #endregion

        #region Setter
        /// <summary>
        /// Cascaded from an ancestor and used only to report failed fetches.
        /// </summary>
        [CascadingParameter] private DRARIRAPopupMessageBox PopupMessageBox { get; set; }
        #endregion
        protected override async Task OnInitializedAsync()
        {
            // Removing the marker here means each freshly created instance loads its data once,
            // even if an earlier instance left its type name in the shared list.
            if (NodeDetail != null && NodeDetail.LstNotReload.Contains(this.GetType().Name))
            {
                NodeDetail.LstNotReload.Remove(this.GetType().Name);
            }
            await base.OnInitializedAsync();
        }
        protected override async Task OnParametersSetAsync()
        {
            //Reset                            
            if (NodeDetail?.NodeData == null)
            {
                // No node is selected, so the old record is dropped and the next render shows only
                // the empty container.
                NodeData = null;
            }
            else
            {
                //Once load in a running application
                if (NodeDetail.LstNotReload.Contains(this.GetType().Name)) return;

                // The marker is added before the request. A later parameter set on this instance
                // therefore skips the fetch even if this one fails, and only a new instance clears
                // the marker again.
                NodeDetail.LstNotReload.Add(this.GetType().Name);

                //Get data for the current the current node        
                var ID = NodeDetail?.NodeData?.StorageID;
                var client = await apiHttpClient.GetAuthenticatedClient();

                // The request is started but not awaited here. The pending task itself is handed
                // to GetFromJsonAsync and, on failure, to ShowError.
                var response = client.GetAsync($"HWStorage/{ID}");

                var hdddata = await apiHttpClient.GetFromJsonAsync<JsonResponse<HWStorageIOModel>>(response);
                // Comparing with true sends a null reply through both checks to the final branch,
                // which calls ShowError with a null message.
                if (hdddata?.IsSuccess == true)
                {
                    NodeData = hdddata.Data;

                }
                else if (hdddata?.ErrorCode == 401)
                {
                    // The stored token is removed through JS interop before the forced full reload
                    // to the login redirect, so the new page load does not pick the token up
                    // again.
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", true);
                }
                else
                {
                    await PopupMessageBox.ShowError(response, hdddata?.Message);
                }
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The placeholder keeps the field bindings below from seeing null. With it in place,
            // only HWStorageID decides whether the grid is drawn.
            if (NodeData == null)
            {
                NodeData = new HWStorageIOModel();
            }

            // Sequence numbers 0 to 37 are tied to fixed source positions so Blazor's diff can
            // match frames between renders. Keep them unique and increasing when adding fields.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "grid max-h-assetInfoTreeMaxHeight content-start pl-5 pt-1");
            builder.AddAttribute(2, "style", "overflow:auto");
            // The field grid appears only for a record with a nonzero HWStorageID. Otherwise only
            // the outer scrolling container renders.
            if (NodeData != null && NodeData.HWStorageID != 0)
            {
                builder.OpenElement(3, "div");
                builder.AddAttribute(4, "class", "bg-[#83888c] font-bold p-3 rounded-lg text-xl");
                builder.AddContent(5, LocalizationDetailRESX.Harddisk);
                builder.CloseElement();

                builder.OpenElement(6, "div");
                // The grid has a 22rem label column and gives the remaining width to the control,
                // so each label-plus-input pair below fills exactly one row.
                builder.AddAttribute(7, "class", "grid grid-cols-[22rem_1fr] gap-4 p-16 w-full ronded-xl text-xl content-start mt-2 rounded-lg border");
                builder.AddAttribute(8, "style", "overflow:auto");

                AddLabel(builder, 9, "Hdd_Model", LocalizationDetailRESX.Model);
                AddTextBox(builder, 10, "Hdd_Model", NodeData.Model, value => NodeData.Model = value, () => NodeData.Model);

                AddLabel(builder, 11, "Hdd_Manufacturer", LocalizationDetailRESX.Manufacturer);
                AddTextBox(builder, 12, "Hdd_Manufacturer", NodeData.Manufacturer, value => NodeData.Manufacturer = value, () => NodeData.Manufacturer);

                AddLabel(builder, 13, "Hdd_Descr", LocalizationDetailRESX.Description);
                AddTextBox(builder, 14, "Hdd_Descr", NodeData.Descr, value => NodeData.Descr = value, () => NodeData.Descr);

                AddLabel(builder, 15, "Hdd_SerialNumber", LocalizationDetailRESX.SerialNumber);
                AddTextBox(builder, 16, "Hdd_SerialNumber", NodeData.SerialNumber, value => NodeData.SerialNumber = value, () => NodeData.SerialNumber);

                AddLabel(builder, 17, "Hdd_Capacity", LocalizationDetailRESX.Capacity);
                builder.OpenElement(18, "div");
                // This nested grid puts the capacity value beside a fixed 6rem cell holding the MB
                // unit, so together they still take a single cell of the outer grid.
                builder.AddAttribute(19, "class", "grid grid-cols-[1fr_6rem] gap-x-4 ");
                AddNumeric(builder, 20, "Hdd_Capacity", NodeData.Capacity, value => NodeData.Capacity = value, () => NodeData.Capacity);
                builder.AddMarkupContent(21, "<p class=\"block col-start-2 col-end-3 my-auto\">MB</p>");
                builder.CloseElement();

                AddLabel(builder, 22, "Hdd_CountPartitions", LocalizationDetailRESX.CountPartitions);
                AddNumeric(builder, 23, "Hdd_CountPartitions", NodeData.CountPartitions, value => NodeData.CountPartitions = value, () => NodeData.CountPartitions);

                AddLabel(builder, 24, "Hdd_Cylinders", LocalizationDetailRESX.Cylinders);
                AddNumeric(builder, 25, "Hdd_Cylinders", NodeData.Cylinders, value => NodeData.Cylinders = value, () => NodeData.Cylinders);

                AddLabel(builder, 26, "Hdd_TracksPerCylinder", LocalizationDetailRESX.TracksPerCylinder);
                AddNumeric(builder, 27, "Hdd_TracksPerCylinder", NodeData.TracksPerCylinder, value => NodeData.TracksPerCylinder = value, () => NodeData.TracksPerCylinder);

                AddLabel(builder, 28, "Hdd_SectorsPerTrack", LocalizationDetailRESX.SectorsPerTrack);
                AddNumeric(builder, 29, "Hdd_SectorsPerTrack", NodeData.SectorsPerTrack, value => NodeData.SectorsPerTrack = value, () => NodeData.SectorsPerTrack);

                AddLabel(builder, 30, "Hdd_BytesPerSector", LocalizationDetailRESX.BytesPerSector);
                AddNumeric(builder, 31, "Hdd_BytesPerSector", NodeData.BytesPerSector, value => NodeData.BytesPerSector = value, () => NodeData.BytesPerSector);

                AddLabel(builder, 32, "Hdd_SMARTStatus", LocalizationDetailRESX.SMARTStatus);
                AddTextBox(builder, 33, "Hdd_SMARTStatus", NodeData.SMARTStatus, value => NodeData.SMARTStatus = value, () => NodeData.SMARTStatus);

                AddLabel(builder, 34, "Hdd_NVMETrimSupport", LocalizationDetailRESX.NVMETrimSupport);
                AddCheckBox(builder, 35, "Hdd_NVMETrimSupport", NodeData.NVMETrimSupport, value => NodeData.NVMETrimSupport = value, () => NodeData.NVMETrimSupport);

                AddLabel(builder, 36, "Hdd_InterfaceType", LocalizationDetailRESX.InterfaceType);
                AddTextBox(builder, 37, "Hdd_InterfaceType", NodeData.InterfaceType, value => NodeData.InterfaceType = value, () => NodeData.InterfaceType);

                builder.CloseElement();
            }
            builder.CloseElement();
        }

        /// <summary>
        /// Each helper wraps its frames in a region opened at the caller's sequence number. Inside
        /// that region the frames number from 0, so one helper can be called many times without
        /// clashing sequence numbers.
        /// </summary>
        private static void AddLabel(RenderTreeBuilder builder, int sequence, string id, string text)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "label");
            builder.AddAttribute(1, "class", "font-medium my-auto");
            // Matches the Id passed to the paired input, which ties this label to that control.
            builder.AddAttribute(2, "for", id);
            builder.AddContent(3, text);
            builder.AddContent(4, ":");
            builder.CloseElement();
            builder.CloseRegion();
        }

        private void AddTextBox(RenderTreeBuilder builder, int sequence, string id, string value, Action<string> setValue, Expression<Func<string>> expression)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<DRARIRATextBox>(0);
            builder.AddComponentParameter(1, "Id", id);
            builder.AddComponentParameter(2, "ReadOnly", true);
            builder.AddComponentParameter(3, "Text", value);
            // Creating the callback with this as receiver makes Blazor rerender this component
            // after setValue runs.
            builder.AddComponentParameter(4, "TextChanged", EventCallback.Factory.Create<string>(this, setValue));
            builder.AddComponentParameter(5, "TextExpression", expression);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Uses the same binding pattern as AddTextBox for nullable ints, so a missing count or
        /// size reaches the numeric control as null rather than 0.
        /// </summary>
        private void AddNumeric(RenderTreeBuilder builder, int sequence, string id, int? value, Action<int?> setValue, Expression<Func<int?>> expression)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<DRARIRANumeric<int?>>(0);
            builder.AddComponentParameter(1, "Id", id);
            builder.AddComponentParameter(2, "ReadOnly", true);
            builder.AddComponentParameter(3, "Value", value);
            builder.AddComponentParameter(4, "ValueChanged", EventCallback.Factory.Create<int?>(this, setValue));
            builder.AddComponentParameter(5, "ValueExpression", expression);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// The bool? type keeps a null flag distinct from false when it is passed to the checkbox.
        /// </summary>
        private void AddCheckBox(RenderTreeBuilder builder, int sequence, string id, bool? value, Action<bool?> setValue, Expression<Func<bool?>> expression)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<DRARIRACheckBox<bool?>>(0);
            builder.AddComponentParameter(1, "Id", id);
            builder.AddComponentParameter(2, "ReadOnly", true);
            builder.AddComponentParameter(3, "Value", value);
            builder.AddComponentParameter(4, "ValueChanged", EventCallback.Factory.Create<bool?>(this, setValue));
            builder.AddComponentParameter(5, "ValueExpression", expression);
            builder.CloseComponent();
            builder.CloseRegion();
        }
    }
}
