/*
 * Flat tree node for company codes, linked to its parent by the nullable ParentNodeID. IsChecked
 * starts false, not null.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class CompanyCodeTreeData
    {
        public int NodeID { get; set; }

        public int? ParentNodeID { get; set; }

        public string NodeText { get; set; }

        public bool? IsChecked { get; set; } = false;

        public int? CompanyCodeID { get; set; }
    }
}
