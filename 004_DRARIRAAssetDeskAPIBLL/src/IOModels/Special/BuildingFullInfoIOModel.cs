/*
 * Building response model that pairs a BuildingIOModel with its address and location name, on top
 * of the members inherited from RtReportBranchToTargetResponseModel.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;
using DRARIRA.AssetDesk.API.BLL.Resources;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special
{
    public class BuildingFullInfoIOModel : RtReportBranchToTargetResponseModel
    {
        public BuildingIOModel BaseInfo { get; set; } = new BuildingIOModel();
        public AddressIOModel AddressInfo { get; set; } = null!;
        public string Location { get; set; } = null!;
    }
}
