/*
 * Room response model holding a RoomIOModel and the names of its location, building, floor and
 * room type, plus inherited RtReportBranchToTargetResponseModel members.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special
{
    public class RoomFullInfoIOModel : RtReportBranchToTargetResponseModel
    {
        public RoomIOModel BaseInfo { get; set; } = new RoomIOModel();
        /// <summary>
        /// Unlike the sibling models, these names start empty rather than null.
        /// </summary>
        public string Location { get; set; } = string.Empty;
        public string Building { get; set; } = string.Empty;
        public string Floor { get; set; } = string.Empty;
        public string RoomType_Name { get; set; } = string.Empty;
    }
}
