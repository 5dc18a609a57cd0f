using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.Report
{
    /// <summary>
    /// A row of the enterprise asset overview (ADW_REPORT_Asset_EnterpriseAssetOverview, served by
    /// ReportEnterpriseOverview) as the report page names its columns: the overview's row with the
    /// status text and the finance type name.
    /// </summary>
    public class ReportEnterpriseAssetCommercialIOModel : RtEnterpriseAssetOverviewResponseModel
    {
        /// <summary>The display text of AssetStatusID, added by the grid.</summary>
        public string AssetStatus { get; set; }

        public string FinanceTypeName { get; set; }
    }
}
