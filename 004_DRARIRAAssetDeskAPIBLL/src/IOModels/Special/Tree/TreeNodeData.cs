/*
 * Holds one tree node's display text, node links and icon data, with a settable Children list that
 * starts empty for nesting nodes.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special.Tree;
/// <summary>
/// The last four parameters are optional and default to null when omitted.
/// </summary>
public record TreeNodeData(string DisplayName, long TreeNodeID, long? ParentNodeID, long? ConnectedNodeID, int ConnectedNodeType, bool HasChild, string IconUrl, int? AssetTypeID = null, int? ObjectRight = null, RenderFragment Icon = null) {
    // Properties
    public List<TreeNodeData> Children { get; set; } = new List<TreeNodeData>();
}
