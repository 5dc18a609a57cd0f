/*
 * Shows a caller's XtraReport in a DxReportViewer inside a full-screen popup and lets the caller
 * hook the viewer's Print button. ShowPopup stores the report and the print handler, opens the
 * popup and waits on a TaskCompletionSource that PopupClosed completes with null. The render tree
 * passes the stored report to the viewer. The viewer's reference capture runs the ReportViewer
 * setter, which hides the search, export-options and document-map tabs and adds the handler to
 * Print.
 */
using DevExpress.Blazor;
using DevExpress.Blazor.Reporting;
using DevExpress.Blazor.Reporting.Models;
using DevExpress.XtraReports.UI;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Printing.Resources;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.Printing.Modals
{
    public class Printing_PreviewModal : ComponentBase
    {
        #region Property
        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject]
        private NavigationManager Navigation { get; set; }
        [Inject]
        private IJSRuntime JsRuntime { get; set; }
        [Inject]
        private HttpClient httpClient { get; set; }
        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; }
        XtraReport Print_XtraReport { get; set; }

        /// <summary>
        /// Assigned by the reference capture in BuildRenderTree, so ShowPopup needs a first render
        /// before it can open the popup.
        /// </summary>
        DxPopup? PrintingPreviewPopup { get; set; }

        DxReportViewer _reportViewer;
        /// <summary>
        /// Read by the ReportViewer setter, so the value held when the viewer is captured is the
        /// one attached to Print.
        /// </summary>
        Func<ToolbarItemClickEventArgs, Task> OnPrintClickEvent { get; set; }
        TaskCompletionSource<string> _taskCompletionSource = new TaskCompletionSource<string>();
        /// <summary>
        /// onPrintClick, if given, is attached to the viewer's Print toolbar item. The returned
        /// task completes with null when the popup closes, or at once when there is no report.
        /// </summary>
        public async Task<string> ShowPopup(XtraReport print_XtraReport, Func<ToolbarItemClickEventArgs, Task> onPrintClick=null)
        {
            // Set before the popup opens so it is already in place when the viewer inside it is
            // created and captured.
            OnPrintClickEvent = onPrintClick;
            _taskCompletionSource = new TaskCompletionSource<string>();
            // A null report skips the popup and completes the task at once with null.
            if (print_XtraReport != null)
            {
                Print_XtraReport = print_XtraReport;
                await PrintingPreviewPopup.ShowAsync();
            }
            else
            {
                _taskCompletionSource.TrySetResult(null);
            }
            return await _taskCompletionSource.Task;
        }

        /// <summary>
        /// Assigned by the reference capture in BuildRenderTree. Each non-null assignment sets up
        /// that viewer's tabs and toolbar.
        /// </summary>
        public DxReportViewer ReportViewer
        {
            get => _reportViewer;
            set
            {
                _reportViewer = value;
                if (_reportViewer != null)
                {
                    _reportViewer.ShouldDisposeReport = false; // to avoid report document exceptions

                    // Each tab is looked up by id and hidden only if present, so a viewer lacking
                    // one of them is left as it is.
                    var searchMenuItem = _reportViewer.TabPanelModel.Tabs.FirstOrDefault(x => x.Id == "ReportViewer_Tabs_Search");
                    if (searchMenuItem != null)
                        searchMenuItem.Visible = false;
                    var exportTabSettings = _reportViewer.TabPanelModel.Tabs.Where(x => x.Id == "ReportViewer_Tabs_ExportOptions").FirstOrDefault();
                    if (exportTabSettings != null)
                        exportTabSettings.Visible = false;
                    var formMap = _reportViewer.TabPanelModel.Tabs.Where(x => x.Id == "ReportViewer_Tabs_DocumentMap").FirstOrDefault();
                    if (formMap != null)
                        formMap.Visible = false;

                    // Searched among visible toolbar items only, so if Print is not among them no
                    // handler is attached.
                    var printMenuItem= _reportViewer.ToolbarModel.VisibleItems.Where(x => x.Id == "Print").FirstOrDefault();
                    if (printMenuItem != null)
                        printMenuItem.Click += OnPrintClickEvent;
                }
            }
        }   

        #endregion Property
        #region Method

        async Task PopupClosed(PopupClosedEventArgs arg)
        {
            await PrintingPreviewPopup.CloseAsync();
            // TrySetResult keeps a repeated Closed event from throwing once the task is already
            // complete.
            _taskCompletionSource.TrySetResult(null);
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<link rel=\"stylesheet\" href=\"_content/DevExpress.Blazor.Reporting.Viewer/css/dx-blazor-reporting-components.bs5.css\">\r\n\r\n");
            builder.OpenComponent<DxPopup>(1);
            builder.AddComponentParameter(2, "HeaderText", ADPrintingRESX.PrintPreview);
            builder.AddComponentParameter(3, "Visible", false);
            builder.AddComponentParameter(4, "Width", "100%");
            builder.AddComponentParameter(5, "Height", "100%");
            builder.AddComponentParameter(6, "AllowResize", false);
            builder.AddComponentParameter(7, "SizeMode", (SizeMode?)SizeMode.Large);
            builder.AddComponentParameter(8, "Scrollable", false);
            builder.AddComponentParameter(9, "BodyCssClass", "w-100 h-100");
            // Outside clicks do not close the popup, so the caller's task keeps waiting until the
            // popup is closed in some other way.
            builder.AddComponentParameter(10, "CloseOnOutsideClick", false);
            builder.AddComponentParameter(11, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, PopupClosed));
            builder.AddAttribute(12, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(context => viewerBuilder =>
            {
                viewerBuilder.OpenComponent<DxReportViewer>(13);
                viewerBuilder.AddComponentParameter(14, "SinglePagePreview", true);
                viewerBuilder.AddComponentParameter(15, "SizeMode", (SizeMode?)SizeMode.Large);
                // The report is read from Print_XtraReport at render time, so a render after
                // ShowPopup shows the newly stored report.
                viewerBuilder.AddComponentParameter(16, "Report", Print_XtraReport);
                viewerBuilder.AddComponentParameter(17, "RootCssClasses", "w-100 h-100");
                viewerBuilder.AddComponentReferenceCapture(18, value => ReportViewer = (DxReportViewer)value);
                viewerBuilder.CloseComponent();
            }));
            builder.AddComponentReferenceCapture(19, value => PrintingPreviewPopup = (DxPopup)value);
            builder.CloseComponent();
        }

        #endregion Method
    }
}
