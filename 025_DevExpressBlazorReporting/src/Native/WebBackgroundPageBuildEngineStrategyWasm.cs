/*
 * Background page-build strategy that, on each tick, runs the base tick and then waits one
 * millisecond before the tick completes.
 */
using DevExpress.XtraReports.Web.WebDocumentViewer.Native.Services;
using System.Threading.Tasks;

namespace DevExpress.Blazor.Reporting.Native
{
    class WebBackgroundPageBuildEngineStrategyWasm : WebBackgroundPageBuildEngineStrategy
    {
        public override async Task DoTickAsync()
        {
            await base.DoTickAsync().ConfigureAwait(false);
            // Awaiting an unfinished delay hands control back, so other queued work can run
            // between ticks.
            await Task.Delay(1).ConfigureAwait(false);
        }
    }
}
