/*
 * Carries one hardware history row as a settable data object with no logic of its own. Ids and
 * status start at 0 and text fields start as empty strings.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// Io Model for the table "HW_Histories" 
    /// </summary>
    public class HWHistorieIOModel
    {
        public int HWHistorieID { get; set; } = 0;
        public int DeviceID { get; set; } = 0;
        public int HistorieStatus { get; set; } = 0;
        /// <summary>
        /// Nullable, so a row without a check time stays null instead of holding DateTime.MinValue.
        /// </summary>
        public DateTime? Checkdate { get; set; } = null;
        public string HWName { get; set; } = string.Empty;
        public string HWProperty { get; set; } = string.Empty;
        public string ValueNew { get; set; } = string.Empty;
        public string ValueBefore { get; set; } = string.Empty;
    }
}
