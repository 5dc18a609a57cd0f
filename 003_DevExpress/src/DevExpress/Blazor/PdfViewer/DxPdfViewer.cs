/*
 * A public Blazor component that renders one inner DxPdfViewerInternal and exposes part of it.
 * BuildRenderTree passes each parameter to the inner component, renaming some on the way
 * (IsSinglePagePreview becomes SinglePagePreview, ZoomLevel becomes Zoom). It wraps
 * CustomizeToolbar in a callback and captures a reference to the inner component. ActivePageIndex,
 * PageCount, PrintAsync and DownloadAsync all read through that reference, so they can only be
 * used after the first render.
 */
using DevExpress.Blazor.Reporting.Models;
using DevExpress.Blazor.Viewer.Internal.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace DevExpress.Blazor.PdfViewer {
    public class DxPdfViewer : ComponentBase {
        /// <summary>
        /// Assigned by the reference capture in BuildRenderTree and null until the component has
        /// rendered once.
        /// </summary>
        DevExpress.Blazor.PdfViewer.Internal.DxPdfViewerInternal pdfViewerInternal;

        [Parameter]
        public byte[] DocumentContent { get; set; }

        [Parameter]
        [System.ComponentModel.DefaultValue("Document")]
        public string DocumentName { get; set; } = "Document";

        [Parameter]
        public string CssClass { get; set; }

        [Parameter]
        [System.ComponentModel.DefaultValue(false)]
        public bool IsSinglePagePreview { get; set; }

        [Parameter]
        [System.ComponentModel.DefaultValue(null)]
        public SizeMode? SizeMode { get; set; }

        [Parameter]
        [System.ComponentModel.DefaultValue(-1d)]
        public double ZoomLevel { get; set; } = -1;

        [Parameter]
        public EventCallback<ToolbarModel> CustomizeToolbar { get; set; }

        public int ActivePageIndex => pdfViewerInternal.CurrentPageIndex;
        public int PageCount => pdfViewerInternal.PageOfPagesModel.Count;

        /// <summary>
        /// Starts the user's handler and returns without waiting for the task it produces.
        /// </summary>
        void OnCustomizeToolbar(ToolbarModel toolbarModel) {
            CustomizeToolbar.InvokeAsync(toolbarModel);
        }

        public System.Threading.Tasks.Task PrintAsync() {
            return pdfViewerInternal.PrintAsync();
        }

        public System.Threading.Tasks.Task DownloadAsync() {
            return pdfViewerInternal.DownloadAsync();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder) {
            builder.OpenComponent<DevExpress.Blazor.PdfViewer.Internal.DxPdfViewerInternal>(0);
            builder.AddAttribute(1, "DocumentContent", (object)DocumentContent);
            builder.AddAttribute(2, "DocumentName", (object)DocumentName);
            builder.AddAttribute(3, "CssClass", (object)CssClass);
            builder.AddAttribute(4, "SinglePagePreview", (object)IsSinglePagePreview);
            builder.AddAttribute(5, "SizeMode", (object)SizeMode);
            builder.AddAttribute(6, "Zoom", (object)ZoomLevel);
            // Creating the callback with this component as receiver makes Blazor re-render this
            // component after the handler runs.
            builder.AddAttribute(7, "OnCustomizeToolbar", (object)EventCallback.Factory.Create<ToolbarModel>(this, OnCustomizeToolbar));
            // Runs after the inner component is built and stores it for the public members that
            // forward to it.
            builder.AddComponentReferenceCapture(8, value => pdfViewerInternal = (DevExpress.Blazor.PdfViewer.Internal.DxPdfViewerInternal)value);
            builder.CloseComponent();
        }
    }
}
