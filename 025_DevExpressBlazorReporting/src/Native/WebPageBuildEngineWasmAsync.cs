/*
 * Page build engine that runs each base iteration and then awaits a one-millisecond delay, so
 * building does not run back to back without yielding.
 */
using DevExpress.XtraPrinting.Native;
using DevExpress.XtraReports.Web.WebDocumentViewer.Native.Services;
using System;
using System.Threading.Tasks;

namespace DevExpress.Blazor.Reporting.Native
{
    class WebPageBuildEngineWasmAsync : WebPageBuildEngineAsync
    {
        public WebPageBuildEngineWasmAsync(Action callback, PrintingDocument document, string documentId) : base(callback, document, documentId)
        {
        }

        protected override async Task IterateCoreAsync()
        {
            await base.IterateCoreAsync().ConfigureAwait(false);
            // The await on the delay yields after every iteration, so other pending work gets a
            // turn between iterations.
            await Task.Delay(1).ConfigureAwait(false);
        }
    }
}
