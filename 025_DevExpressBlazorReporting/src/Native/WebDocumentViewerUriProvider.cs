/*
 * Keeps document viewer URIs relative: GetAbsoluteUri and GetUri both hand back the path they
 * receive, with no base address added.
 */
using DevExpress.XtraReports.Web.WebDocumentViewer.Native.Services;
namespace DevExpress.Blazor.Reporting.Native
{
    internal class WebDocumentViewerUriProvider : IWebDocumentViewerUriProvider
    {
        public string GetAbsoluteUri(string relativePath)
        {
            return relativePath;
        }
        public string GetUri(string relativePath)
        {
            return relativePath;
        }
    }
}
