/*
 * Holds one row that ties a user-defined field setting (its table type, setting ID and column) to
 * an optional abstract right.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class AbstractRightToFieldUserdefModel
    {
        public string MASTERKEY { get; set; }
        public string PARENTKEY { get; set; }
        public string Caption { get; set; }
        public int UserDefInfosTableType { get; set; }
        public string UserDefInfosTableCaption { get; set; }
        public int UserDefInfosSettingID { get; set; }
        public string ColumnName { get; set; }
        public string ColumnCaption { get; set; }
        /// <summary>
        /// Nullable, so "no right" is distinct from 0.
        /// </summary>
        public int? AbstractRight { get; set; }
    }
}
