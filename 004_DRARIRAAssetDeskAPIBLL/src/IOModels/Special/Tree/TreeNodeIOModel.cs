/*
 * Single tree node with its own ID, an optional parent ID, the type and ID of the item it connects
 * to, display and icon data, status, lock and delete flags, move info, sort order and rights;
 * HasChild starts false.
 */
using DRARIRA.AssetDesk.API.BLL.Resources;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special.Tree
{
    public class TreeNodeIOModel
    {
        public long TreeNodeID { get; set; }

        public long? ParentNodeID { get; set; }

        public int ConnectedNodeType { get; set; }

        public string DisplayName { get; set; } = string.Empty;

        public long? ConnectedNodeID { get; set; }

        public int? Status { get; set; }

        public bool? IsLocked { get; set; }

        public bool? CanDelete { get; set; }

        public bool HasChild { get; set; } = false;

        public string MovedBy { get; set; } = null!;

        public DateTime? MovedAt { get; set; }

        public int SortOrder { get; set; }

        public string IconUrl { get; set; } = null!;

        public int? AssetTypeID { get; set; }

        public int? ObjectRight { get; set; }
    }
}
