namespace DRARIRA.AssetDesk.Controls.Class
{
    using DRARIRA.Controls.Classes;

    /// <summary>
    /// Represents the detail data of a tree node
    /// </summary>
    public class NodeDetailData : FormDetailBaseData
    {
        /// <summary>
        /// Gets or sets a value indicating whether the TreeNodeID
        /// </summary> 
        public long? TreeNodeID { get; set; }



        /// <summary>
        /// Gets or sets a value indicating whether the TreeNodeDisplayName
        /// </summary>
        public string TreeNodeDisplayName { get; set; }

        
        /// <summary>
        /// Gets or sets a value indicating whether the ConnectedNodeType
        /// </summary>
        public int ConnectedNodeType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the NodeIcon
        /// </summary>
        public string NodeIcon { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the ObjectRight
        /// </summary>
        public int? ObjectRight { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the AssetType_AssetGroupID
        /// </summary>
        public int? AssetType_AssetGroupID { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the AssetType_AssetUniqueType
        /// </summary>
        public int? AssetType_AssetUniqueType { get; set; }
    }
}
