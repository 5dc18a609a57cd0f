using DevExpress.XtraReports.Services;
using DevExpress.XtraReports.UI;

namespace DRARIRA.AssetDesk.Printing.Modals
{
    public class Printing_JSCustomReportProvider : IReportProvider
    {
        public XtraReport print_XtraReport;
        /// <summary>
        /// Ignores id and context; every request of the circuit (the provider is scoped) gets the report last stored in
        /// print_XtraReport.
        /// </summary>
        public XtraReport GetReport(string id, ReportProviderContext context)
        {
            return print_XtraReport;
        }
    }
}
