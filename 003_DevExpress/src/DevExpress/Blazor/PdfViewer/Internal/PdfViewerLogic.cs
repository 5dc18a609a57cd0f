/*
 * Shows PDF bytes in the report viewer by wrapping them in a report with one detail band holding a
 * PDF content control. IPdfViewerLogic is the contract DxPdfViewerInternal calls.
 * PdfViewerReportsBasedLogic sends opening, printing, export and disposal to DxReportViewerLogic.
 * It keeps the last array it opened so repeated renders do not rebuild the report.
 */
using DevExpress.Blazor.Reporting.Viewer.Internal;
using DevExpress.Blazor.Viewer.Internal.Services;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using System.Threading.Tasks;

namespace DevExpress.Blazor.PdfViewer.Internal {
    internal interface IPdfViewerLogic {
        IViewerPrintingSystem PrintingSystem { get; }

        Task OpenDocumentAsync(byte[] documentContent, bool firstRender);
        ValueTask DisposeAsync();

        Task DownloadAsync(string documentName);

        Task PrintAsync();
    }
    public class PdfViewerReportsBasedLogic : IPdfViewerLogic {
        byte[] _documentContent = null;
        DxReportViewerLogic DxReportViewerLogic { get; set; }
        static XtraReport CreateReportFromDocumentContent(byte[] documentContent) {
            // With no bytes the method returns null, and that null report is still passed to
            // OpenReportAsync.
            if(documentContent == null || documentContent.Length == 0) {
                return null;
            }
            XtraReport report = new XtraReport() { Name = "Document" };
            DetailBand detailBand = new DetailBand();
            XRPdfContent xrPdfContent = new XRPdfContent() { Source = documentContent };
            detailBand.Controls.Add(xrPdfContent);
            report.Bands.Add(detailBand);
            return report;
        }

        public PdfViewerReportsBasedLogic(DxReportViewerLogic dxReportViewerLogic) {
            DxReportViewerLogic = dxReportViewerLogic;
        }

        public IViewerPrintingSystem PrintingSystem { get { return DxReportViewerLogic.PrintingSystem; } }
        public async Task OpenDocumentAsync(byte[] documentContent, bool firstRender) {
            // Compares array references, not contents: a new array with identical bytes reopens,
            // while bytes changed inside the same array do not. The first render always opens,
            // even with null.
            if(!firstRender && documentContent == _documentContent) { return; }
            var report = CreateReportFromDocumentContent(documentContent);
            _documentContent = documentContent;
            await DxReportViewerLogic.OpenReportAsync(report);
        }

        public async ValueTask DisposeAsync() {
            await DxReportViewerLogic.OnDisposeAsync(true);
        }

        public async Task DownloadAsync(string documentName) {
            // Exports the wrapped report in PDF format, under the name the caller passes.
            await DxReportViewerLogic.ExportToAsync(ExportFormat.Pdf, documentName);
        }

        public async Task PrintAsync() {
            await DxReportViewerLogic.PrintAsync();
        }
    }
}
