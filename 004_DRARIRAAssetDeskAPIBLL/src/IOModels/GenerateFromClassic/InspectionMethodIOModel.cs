/*
 * Pairs an inspection method text with an optional Deadline. Unlike the label's non-nullable
 * Deadline, this one starts null.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// Io Model for the table "IL_InspectionMethod" 
    /// </summary>
    public class InspectionMethodIOModel
    {
        public int InspectionMethodID { get; set; } = 0;
        public int? Deadline { get; set; } = null;
        public string InspectionMethodText { get; set; } = string.Empty;
    }
}
