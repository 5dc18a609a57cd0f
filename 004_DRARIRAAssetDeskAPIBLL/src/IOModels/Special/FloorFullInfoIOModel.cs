/*
 * Floor response model holding a FloorIOModel plus the names of its location and building,
 * alongside inherited RtReportBranchToTargetResponseModel members.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special
{
    public class FloorFullInfoIOModel : RtReportBranchToTargetResponseModel
    {
        public FloorIOModel BaseInfo { get; set; } = new FloorIOModel();
        public string Location { get; set; } = null!;
        public string Building { get; set; } = null!;
    }
}
