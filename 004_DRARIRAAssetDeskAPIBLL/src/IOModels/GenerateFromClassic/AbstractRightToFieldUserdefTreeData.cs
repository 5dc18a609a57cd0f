/*
 * Flat tree node for user-defined fields. ParentNodeKey holds the key of the parent node, and the
 * node carries an optional right.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class AbstractRightToFieldUserdefTreeData
    {
        /// <summary>
        /// Starts empty rather than null.
        /// </summary>
        public string NodeKey { get; set; } = string.Empty;

        public string ParentNodeKey { get; set; }

        public int NodeType { get; set; }

        public int RefID { get; set; }

        public string NodeText { get; set; }

        public int? AbstractRight { get; set; }

        public string CssClass { get; set; }
    }
}
