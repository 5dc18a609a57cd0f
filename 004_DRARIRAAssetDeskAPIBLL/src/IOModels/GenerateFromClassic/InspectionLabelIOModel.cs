/*
 * Carries one inspection label of a device as a settable data object with no logic. A new instance
 * is active, has no next inspection and has a Deadline of 0.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// Io Model for the table "IL_InspectionLabel" 
    /// </summary>
    public class InspectionLabelIOModel
    {
        public int InspectionLabelID { get; set; } = 0;
        public int DeviceID { get; set; } = 0;
        /// <summary>
        /// Non-nullable with no initializer, so it holds DateTime.MinValue until it is set, unlike
        /// NextInspection.
        /// </summary>
        public DateTime LastInspection { get; set; }
        public DateTime? NextInspection { get; set; } = null;
        public int Deadline { get; set; } = 0;
        public string InspectionMethod { get; set; } = string.Empty;
        public string Notice { get; set; } = string.Empty;
        public string InspectedBy { get; set; } = string.Empty;
        public bool IsActive { get; set; } = true;
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; } = string.Empty;
        public string LastUpdateLogOnUser { get; set; } = string.Empty;
    }
}
