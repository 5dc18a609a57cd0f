/*
 * Describes a link between two network configuration rows, with cabling, bandwidth and remark kept
 * as free text.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class DeviceNWConnectionIOModel
    {
        public long DeviceNWConnectionID { get; set; }
        /// <summary>
        /// Both ends are plain long keys matching DeviceNWConfigIOModel.DeviceNWConfigID; nothing
        /// here orders them or stops both from naming the same row.
        /// </summary>
        public long FromDeviceNWConfigID { get; set; }
        public long ToDeviceNWConfigID { get; set; }
        public string Cabling { get; set; } = string.Empty;
        public string Bandwidth { get; set; } = string.Empty;
        public string Remark { get; set; } = string.Empty;
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; } = string.Empty;
        public string LastUpdateLogOnUser { get; set; } = string.Empty;
    }
}
