/*
 * Describes one node of a display tree, with an ID, optional parent ID and nested children.
 */
namespace DRARIRA.AssetDesk.API.BLL.Public
{
    public record TreeDetailData(string DisplayName, long TreeNodeID, long? ParentNodeID = null, bool HasChild = false, object NodeData = null, string SearchKey = null, int? TreeNodeType = null)
    {
        /// <summary>
        /// Starts as an empty list, so children can be added at once; HasChild is not derived from
        /// it.
        /// </summary>
        public List<TreeDetailData> Children { get; set; } = [];
    }
}
