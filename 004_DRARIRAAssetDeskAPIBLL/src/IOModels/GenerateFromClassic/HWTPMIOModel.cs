/*
 * Carries one TPM row of a device as a settable data object with no logic. Its own id and both
 * manufacturer ids are 64-bit, while DeviceID is a 32-bit int.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// Io Model for the table "HW_TPM" 
    /// </summary>
    public class HWTPMIOModel
    {
        public Int64 HWTPMID { get; set; } = 0;
        public int DeviceID { get; set; } = 0;
        public string SpecVersion { get; set; } = string.Empty;
        public bool IsActivated { get; set; } = false;
        public bool IsEnabled { get; set; } = false;
        public bool IsOwned { get; set; } = false;
        public string PhysicalPresenceVersionInfo { get; set; } = string.Empty;
        public string ManufacturerVersionFull20 { get; set; } = string.Empty;
        public string ManufacturerVersion { get; set; } = string.Empty;
        public string ManufacturerIdTxt { get; set; } = string.Empty;
        /// <summary>
        /// Both manufacturer ids are nullable and start null, whereas ManufacturerIdTxt starts
        /// empty.
        /// </summary>
        public Int64? HWTPMManufactID { get; set; } = null;
        public Int64? ManufacturerId { get; set; } = null;
        public DateTime LastUpdate { get; set; }
    }
}
