/*
 * Holds one root set as a settable data object with no logic. A new instance is active but not the
 * default, with RootID 0 and an empty caption and empty field names.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// Io Model for the table "Komxwork_RootSet" 
    /// </summary>
    public class KomXworkRootSetIOModel
    {
        public long KomXworkRootSetID { get; set; } = 0;
        public int ProjectType { get; set; } = 0;
        public int RootID { get; set; } = 0;
        public string Caption { get; set; } = string.Empty;
        public bool IsDefault { get; set; } = false;
        public string DetailFieldNameProject { get; set; } = string.Empty;
        public string DetailFieldNameDocument { get; set; } = string.Empty;
        public bool IsActive { get; set; } = true;
    }
}
