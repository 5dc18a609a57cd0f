/*
 * Shows a report in a DevExpress document viewer inside a full-screen popup and exports it to PDF
 * through a JavaScript call as the popup closes. ShowPopup stores the report in the scoped
 * Printing_JSCustomReportProvider, which the viewer reads from. It then opens the popup and waits
 * on a TaskCompletionSource. Closing runs ExportToPdfContent, which asks the browser script to
 * export, polls Printing_JSCustomOperationLogger until a PDF buffer appears and copies it to the
 * caller's setting object. Closed then completes the task.
 */
using DevExpress.Blazor;
using DevExpress.Blazor.Reporting;
using DevExpress.XtraReports.Services;
using DevExpress.XtraReports.UI;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Printing.ExportPrintSetting;
using DRARIRA.AssetDesk.Printing.Resources;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System.Net.Http;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.Printing.Modals
{
    public class Printing_JSPreviewModal:ComponentBase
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
        /// <summary>
        /// Must resolve to a Printing_JSCustomReportProvider, because ShowPopup casts it and any
        /// other implementation throws InvalidCastException there.
        /// </summary>
        [Inject]
        private IReportProvider ReportProvider { get; set; }

        /// <summary>
        /// Assigned by the reference capture in BuildRenderTree, so ShowPopup and PopupClosed need
        /// the component to have rendered once.
        /// </summary>
        DxPopup? PrintingPreviewPopup { get; set; }
        /// <summary>
        /// Replaced on every ShowPopup call. Completing it with TrySetResult lets a second Closed
        /// event pass without throwing.
        /// </summary>
        TaskCompletionSource<string> _taskCompletionSource = new TaskCompletionSource<string>();

        /// <summary>
        /// The setting from the latest ShowPopup call that had a report. ExportToPdfContent reads
        /// the report from it and writes the PDF back to it. It stays null until such a call
        /// arrives.
        /// </summary>
        PRINT_REPXExportPDFSubSetting _PRINT_REPXExportPDFSubSet { get; set; }
        /// <summary>
        /// Returns after the popup's Closed handler runs, or at once when there is no report, and
        /// the result is always null. The exported PDF comes back through PDFFileContentForExport
        /// on the passed setting object.
        /// </summary>
        public async Task<string> ShowPopup(PRINT_REPXExportPDFSubSetting pRINT_REPXExportPDFSubSet)
        {
            _taskCompletionSource = new TaskCompletionSource<string>();
            // A null report skips the popup and completes the task at once, leaving the setting's
            // PDF field as it was.
            if (pRINT_REPXExportPDFSubSet.XtraReportPageForExportPDF != null)
            {
                _PRINT_REPXExportPDFSubSet = pRINT_REPXExportPDFSubSet;
                // Stored before the popup opens so the circuit's provider already returns this
                // report when the viewer renders.
                ((Printing_JSCustomReportProvider)ReportProvider).print_XtraReport = pRINT_REPXExportPDFSubSet.XtraReportPageForExportPDF;
                await PrintingPreviewPopup.ShowAsync();
            }
            else
            {
                _taskCompletionSource.TrySetResult(null);
            }
            return await _taskCompletionSource.Task;
        }
        #endregion Property
        #region Method

        /// <summary>
        /// Static, so one lock serves every instance in the process, and a count of 1 lets a single
        /// export in at a time.
        /// </summary>
        private static readonly SemaphoreSlim ExportLock = new SemaphoreSlim(1, 1);

        private async Task ExportToPdfContent()
        {
            if (_PRINT_REPXExportPDFSubSet == null)
            {
                return;
            }

            // The logger's flag and buffer are shared by every circuit, so one export at a time
            // uses them.
            await ExportLock.WaitAsync();
            try
            {
                // The flag is set and the buffer cleared before the JS call, so a PDF left from an
                // earlier export cannot end the wait.
                Printing_JSCustomOperationLogger.ExportToFileContent = true;
                Printing_JSCustomOperationLogger.PDFFileContent = null;
                // Calls window.exportToPDF from the script in BuildRenderTree, which does nothing
                // unless onBeforeRender has stored the viewer in myviewer.
                await JsRuntime.InvokeVoidAsync("exportToPDF");
                int counter= 0;

                await Task.Delay(100);
                // Checks every 100 ms for up to 1000 rounds, about 100 seconds after the first 100
                // ms wait. If the buffer is still null by then, null is copied into the setting.
                while (Printing_JSCustomOperationLogger.PDFFileContent == null && counter < 1000)
                { 
                    await Task.Delay(100);
                    counter++;
                }           
                _PRINT_REPXExportPDFSubSet.PDFFileContentForExport = Printing_JSCustomOperationLogger.PDFFileContent;
                Printing_JSCustomOperationLogger.ExportToFileContent = false;
            }
            finally
            {
                ExportLock.Release();
            }
        }

        async Task PopupClosing(PopupClosingEventArgs arg)
        {
            // The export runs on Closing, while the viewer is still in the popup. Closed, which
            // completes the caller's task, follows it.
            await ExportToPdfContent();
        }
        async Task PopupClosed(PopupClosedEventArgs arg)
        {
            await PrintingPreviewPopup.CloseAsync();
            _taskCompletionSource.TrySetResult(null);
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<link rel=\"stylesheet\" href=\"_content/DevExpress.Blazor.Reporting.Viewer/css/dx-blazor-reporting-components.bs5.css\">\r\n\r\n");
            builder.OpenComponent<DxPopup>(1);
            builder.AddComponentParameter(2, "HeaderText", ADPrintingRESX.PrintPreview);
            // Starts hidden, and only ShowAsync in ShowPopup opens it. CloseOnOutsideClick false
            // keeps a stray click from closing it and starting an export.
            builder.AddComponentParameter(3, "Visible", false);
            builder.AddComponentParameter(4, "Width", "100%");
            builder.AddComponentParameter(5, "Height", "100%");
            builder.AddComponentParameter(6, "AllowResize", false);
            builder.AddComponentParameter(7, "SizeMode", (SizeMode?)SizeMode.Large);
            builder.AddComponentParameter(8, "Scrollable", false);
            builder.AddComponentParameter(9, "BodyCssClass", "w-100 h-100");
            builder.AddComponentParameter(10, "CloseOnOutsideClick", false);
            builder.AddComponentParameter(11, "Closing", EventCallback.Factory.Create<PopupClosingEventArgs>(this, PopupClosing));
            builder.AddComponentParameter(12, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, PopupClosed));
            builder.AddAttribute(13, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(PrintingPreviewContext => viewerBuilder =>
            {
                viewerBuilder.OpenComponent<DxDocumentViewer>(14);
                viewerBuilder.AddComponentParameter(15, "Height", "1000px");
                viewerBuilder.AddComponentParameter(16, "Width", "100%");
                viewerBuilder.AddComponentParameter(17, "Id", "mainDocumentViewer");
                viewerBuilder.AddAttribute(18, "ChildContent", (RenderFragment)(settingsBuilder =>
                {
                    settingsBuilder.OpenComponent<DxDocumentViewerExportSettings>(19);
                    settingsBuilder.AddComponentParameter(20, "UseSameTab", true);
                    settingsBuilder.CloseComponent();
                    settingsBuilder.AddMarkupContent(21, "\r\n            ");
                    settingsBuilder.OpenComponent<DxDocumentViewerSearchSettings>(22);
                    settingsBuilder.AddComponentParameter(23, "SearchEnabled", false);
                    settingsBuilder.CloseComponent();
                    settingsBuilder.AddMarkupContent(24, "\r\n             ");
                    settingsBuilder.OpenComponent<DxDocumentViewerCallbacks>(25);
                    // Names the JS function defined in the script below. That function saves the
                    // client viewer in myviewer so exportToPDF can reach it.
                    settingsBuilder.AddComponentParameter(26, "BeforeRender", "ReportingViewerCustomization.onBeforeRender");
                    settingsBuilder.CloseComponent();
                }));
                viewerBuilder.CloseComponent();
            }));
            builder.AddComponentReferenceCapture(27, value => PrintingPreviewPopup = (DxPopup)value);
            builder.CloseComponent();
            builder.AddMarkupContent(28, "\r\n\r\n");
            // Defines the two window functions that the viewer callback and ExportToPdfContent
            // call. myviewer is assigned without a declaration, so it is a page-wide global.
            builder.AddMarkupContent(29, "<script>\r\n    window.exportToPDF = function () {\r\n        if (myviewer != null)\r\n            myviewer.ExportTo('pdf');\r\n    };\r\n\r\n    window.ReportingViewerCustomization = {\r\n        onBeforeRender: function (s, e) {\r\n            myviewer = s;\r\n        }\r\n    }\r\n</script>");
        }

        #endregion Method
    }
}
