/*
 * Holds one expanded tree node. NodeData starts as a fresh TreeNodeIOModel, while ChildrenList
 * stays null until children are set.
 */
using System.Collections.Generic;


namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special.Tree;

    public class ExpandedNodeDataIOModel
    {
    public List<TreeNodeIOModel>? ChildrenList { get; set; }

    public TreeNodeIOModel NodeData { get; set; }= new TreeNodeIOModel();
}
