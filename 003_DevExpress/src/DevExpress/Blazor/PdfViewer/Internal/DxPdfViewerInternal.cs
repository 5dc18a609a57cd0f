/*
 * A viewer component built on DxViewer that shows a PDF byte array by handing every job to an
 * IPdfViewerLogic. OnInitializedAsync builds DxReportViewerLogic from the injected services and
 * the base's PageRenderer, then wraps it in PdfViewerReportsBasedLogic. After each render the
 * current DocumentContent goes to that logic, which decides whether to reopen. Printing, download,
 * disposal and the PrintingSystem override all use the same logic object, so they need
 * initialization to have finished.
 */
using DevExpress.Blazor.Reporting.Localization;
using DevExpress.Blazor.Reporting.Models;
using DevExpress.Blazor.Reporting.Viewer.Internal;
using DevExpress.Blazor.Reporting.Viewer.Internal.Services;
using DevExpress.Blazor.Viewer.Internal;
using DevExpress.Blazor.Viewer.Internal.Services;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Web.WebDocumentViewer;
using Microsoft.AspNetCore.Components;
using System;
using System.Threading.Tasks;

namespace DevExpress.Blazor.PdfViewer.Internal {
    public class DxPdfViewerInternal : DxViewer {
        internal IPdfViewerLogic PdfViewerLogic { get; set; }

        /// <summary>
        /// Reads through PdfViewerLogic, so it has no value before OnInitializedAsync has assigned
        /// it.
        /// </summary>
        protected internal override IViewerPrintingSystem PrintingSystem { get { return PdfViewerLogic.PrintingSystem; } }

        [Parameter]
        public byte[] DocumentContent { get; set; }

        [Parameter]
        public string DocumentName { get; set; }

        [Inject]
        internal IDxReportingLocalizationService ReportingLocalizationService { get; set; }
        [Inject]
        IReportBuilder ReportBuilder { get; set; }
        [Inject]
        IReportServiceInjector ReportServiceInjector { get; set; }
        [Inject]
        ExportLogicService ExportService { get; set; }

        [Inject]
        internal IPdfSignatureOptionsProviderAsync SignatureOptionsProviderAsync { get; set; }

        protected override ToolbarModel CreateToolbarModel() {
            var toolbarModel = new ToolbarModel(this, "FirstPage", "PreviousPage", "PageOfPages", "NextPage", "LastPage", "ZoomOut", "Zoom", "ZoomIn", "Print", "Download");
            var downloadModel = toolbarModel.AllItems.Find(toolbarItem => toolbarItem.Id == "Download");
            // Find only succeeds because "Download" is among the ids above; the click goes to this
            // component so the export gets DocumentName.
            downloadModel.Click = args => DownloadAsync();
            return toolbarModel;
        }

        protected override async Task OnInitializedAsync() {
            await base.OnInitializedAsync();
            // The base initialization runs first; this component and its PageRenderer are handed
            // to the report logic.
            var dxReportViewerLogic = new DxReportViewerLogic(this, ReportBuilder, ReportServiceInjector, SignatureOptionsProviderAsync, PageRenderer, ExportService, ReportingLocalizationService);
            PdfViewerLogic = new PdfViewerReportsBasedLogic(dxReportViewerLogic);
        }
        protected override async Task OnAfterRenderAsync(bool firstRender) {
            await base.OnAfterRenderAsync(firstRender);
            // Runs after every render, not only the first; the logic skips reopening when the same
            // array instance comes back.
            await PdfViewerLogic.OpenDocumentAsync(DocumentContent, firstRender);
        }

        protected override void InitializeQuickActions() {
            // Replaces the base's quick actions with an empty model.
            QuickActionsModel = new QuickActionsModel();
        }

        public override async Task PrintAsync() {
            await PdfViewerLogic.PrintAsync();
        }

        public async Task DownloadAsync() {
            await PdfViewerLogic.DownloadAsync(DocumentName);
        }

        protected override async ValueTask OnDisposeAsync() {
            // Disposal can come before initialization has assigned the logic, hence the null
            // check.
            if(PdfViewerLogic != null)
                await PdfViewerLogic.DisposeAsync();
            await base.OnDisposeAsync();
        }
    }
}
