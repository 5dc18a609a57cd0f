/*
 * Location response model joining a LocationIOModel with its address, plus inherited
 * RtReportBranchToTargetResponseModel members; AddressInfo stays null until assigned.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;
using DRARIRA.AssetDesk.API.BLL.Resources;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special
{
    public class LocationFullInfoIOModel : RtReportBranchToTargetResponseModel
    {
        public LocationIOModel BaseInfo { get; set; } = new LocationIOModel();

        public AddressIOModel AddressInfo { get; set; } = null!;
    }
}
