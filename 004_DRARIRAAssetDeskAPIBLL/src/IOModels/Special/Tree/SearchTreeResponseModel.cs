/*
 * Request and response shapes for searching the tree: SearchIOModel carries the search text, and
 * SearchTreeResponseModel returns the nodes to expand, the selected node, an icon URL, an expand
 * flag and node data built from empty, zero, false and null constructor arguments.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special.Tree
{
    public class SearchIOModel
    {
        public string SearchText { get; set; } = string.Empty;
    }

    public class SearchTreeResponseModel
    {
        public List<string> ExpandedNodes { get; set; } = new List<string>();
        public LogGroupIOModel SelectedNode { get; set; } = new LogGroupIOModel();
        public string IconURL { get; set; } = string.Empty;
        public bool DoExpandNode { get; set; } = false;
        public TreeNodeData NodesData { get; set; } = new TreeNodeData("", 0, 0, 0, 0, false, "", null, null, null);
    }
}
