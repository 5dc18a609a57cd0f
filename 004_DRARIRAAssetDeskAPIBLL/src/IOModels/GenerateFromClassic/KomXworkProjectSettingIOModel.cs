/*
 * Holds one project setting as a settable data object with no logic. RefID and ProjectType start
 * at 0, while the root set and target setting links are nullable 64-bit ids that start null.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// Io Model for the table "Komxwork_ProjectSettings" 
    /// </summary>
    public class KomXworkProjectSettingIOModel
    {
        public long KomXworkProjectSettingID { get; set; } = 0;
        public int ProjectType { get; set; } = 0;
        public long RefID { get; set; } = 0;
        public int ToKomXwork { get; set; } = 0;
        public string KomXworkKeywords { get; set; } = string.Empty;
        public long? KomXworkRootSetID { get; set; } = null;
        public int KomXworkTargetSetting { get; set; } = 0;
        public long? KomXworkTargetProjectSettingID { get; set; } = null;
    }
}
