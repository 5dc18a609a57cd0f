/*
 * Holds one localized value, keyed by table, column, culture code and data id, as a settable data
 * object with no logic. Every id starts at 0 and DataValue starts empty.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// Io Model for the table "LocalizationData" 
    /// </summary>
    public class LocalizationDataIOModel
    {
        public int LocalizationDataID { get; set; } = 0;
        public int LocalizationTableID { get; set; } = 0;
        public int LocalizationColumnID { get; set; } = 0;
        public int CultureCodeID { get; set; } = 0;
        public int DataID { get; set; } = 0;
        public string DataValue { get; set; } = string.Empty;
        public DateTime LastUpdate { get; set; }
    }
}
