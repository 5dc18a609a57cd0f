/*
 * Leaves report designer URIs as given, with GetAbsoluteUri and GetUri both returning the relative
 * path exactly as passed in.
 */
using DevExpress.XtraReports.Web.ReportDesigner.Native.Services;
namespace DevExpress.Blazor.Reporting.Native
{
    internal class ReportDesignerUriProvider : IReportDesignerUriProvider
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
