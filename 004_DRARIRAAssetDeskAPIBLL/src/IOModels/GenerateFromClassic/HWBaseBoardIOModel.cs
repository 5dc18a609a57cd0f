/*
 * Holds board details for one DeviceID: maker, model and serial texts, bus types, memory slot
 * counts and optional flags. It carries no change stamps.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class HWBaseBoardIOModel
    {
        public int HWBaseBoardID { get; set; }
        public int DeviceID { get; set; }
        public string Manufacturer { get; set; } = string.Empty;
        public string Model { get; set; } = string.Empty;
        public string Tag { get; set; } = string.Empty;
        public string SerialNo { get; set; } = string.Empty;
        public string Version { get; set; } = string.Empty;
        public string Status { get; set; } = string.Empty;
        public string PrimBusType { get; set; } = string.Empty;
        public string SecBusType { get; set; } = string.Empty;
        public string MothBoardName { get; set; } = string.Empty;
        /// <summary>
        /// Both slot counts are nullable, so null differs from 0, and nothing here checks used
        /// against available.
        /// </summary>
        public int? MemSlotsAvailable { get; set; }
        public int? MemSlotsUsed { get; set; }
        /// <summary>
        /// The four bool? flags start false, so null appears only when set.
        /// </summary>
        public bool? Replaceable { get; set; } = false;
        public bool? Removable { get; set; } = false;
        public bool? HotSwappable { get; set; } = false;
        public string Revision { get; set; } = string.Empty;
        public string Product { get; set; } = string.Empty;
        public bool? HostingBoard { get; set; } = false;
    }
}
