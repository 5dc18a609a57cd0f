/*
 * Describes a master-data entry by the type and optional ID of the node it is connected to, with a
 * description that starts empty.
 */
using System.ComponentModel;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic.MasterData
{
    public class MasterDataIOModel
    {
        public int ConnectedNodeType { get; set; }

        public int? ConnectedNodeID { get; set; }

        public string Description { get; set; } = string.Empty;
    }
}
