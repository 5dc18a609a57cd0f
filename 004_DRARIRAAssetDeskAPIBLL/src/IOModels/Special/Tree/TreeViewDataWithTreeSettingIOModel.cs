/*
 * Bundles a tree's setting with its root nodes and optional expanded node data. RootNodes starts
 * as an empty list, while ExpandedData stays null until it is set.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using System.Collections.Generic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special.Tree;

    public class TreeViewDataWithTreeSettingIOModel
    {
        public UserAdminTreeSettingIOModel TreeSetting { get; set; }
   
        public List<TreeNodeIOModel> RootNodes { get; set; }= new List<TreeNodeIOModel>();

        public List<ExpandedNodeDataIOModel>? ExpandedData { get; set; }
}
