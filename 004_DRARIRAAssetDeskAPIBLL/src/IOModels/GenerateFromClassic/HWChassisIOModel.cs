/*
 * Stores chassis maker, type, version, serial and SMBIOS asset tag for one DeviceID, all as
 * strings starting empty.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class HWChassisIOModel
    {
        public int HWChassisID { get; set; }
        public int DeviceID { get; set; }
        public string Manufacturer { get; set; } = string.Empty;
        public string ChassisType { get; set; } = string.Empty;
        public string Version { get; set; } = string.Empty;
        public string SerialNo { get; set; } = string.Empty;
        public string SMBIOSAssetTag { get; set; } = string.Empty;
    }
}
