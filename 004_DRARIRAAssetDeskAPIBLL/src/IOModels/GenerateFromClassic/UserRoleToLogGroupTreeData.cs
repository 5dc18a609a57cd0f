/*
 * Flat tree node for log groups, with an optional LogGroupID, an icon, and a check state that
 * starts false rather than null.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class UserRoleToLogGroupTreeData
    {
        public int NodeID { get; set; }

        public int? ParentNodeID { get; set; }

        public string NodeText { get; set; }

        public bool? IsChecked { get; set; } = false;

        public int? LogGroupID { get; set; }

        public string Icon { get; set; }
    }
}
