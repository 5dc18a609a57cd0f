/*
 * Factory that supplies the delaying variants of the document viewer's build pieces, so both the
 * background strategy and the page build engine it creates add an awaited one-millisecond pause
 * after each base step.
 */
using System;
using DevExpress.XtraPrinting.Native;
using DevExpress.XtraReports.Web.WebDocumentViewer.Native.Services;

namespace DevExpress.Blazor.Reporting.Native
{
    class WebPageBuildEngineFactoryWasm : IWebPageBuildEngineFactory
    {
        public WebBackgroundPageBuildEngineStrategy CreateBackgroundBuildStrategy()
        {
            return new WebBackgroundPageBuildEngineStrategyWasm();
        }

        public AsyncPageBuildEngine CreatePageBuildEngine(Action callback, PrintingDocument document, string documentId)
        {
            // The callback, document and id pass straight through to the engine's base
            // constructor.
            return new WebPageBuildEngineWasmAsync(callback, document, documentId);
        }
    }
}
