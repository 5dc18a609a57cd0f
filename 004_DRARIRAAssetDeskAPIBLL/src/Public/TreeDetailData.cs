namespace DRARIRA.AssetDesk.API.BLL.Public
{
    public record TreeDetailData(string DisplayName, long TreeNodeID, long? ParentNodeID, bool HasChild, object NodeData, string SearchKey, int? TreeNodeType = null)
    {
        /// <summary>
        /// Copies made with "with" share this same list instance.
        /// </summary>
        public List<TreeDetailData> Children { get; set; } = [];
    }
}
