/*
 * Links one network configuration row to a VLANID with a tagged flag and change stamps.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class DeviceNWConfigToVLANIOModel
    {
        public long DeviceNWConfigToVLANID { get; set; }
        /// <summary>
        /// Nullable, unlike the other keys here, so a row can carry no configuration key and
        /// readers must check HasValue.
        /// </summary>
        public long? DeviceNWConfigID { get; set; }
        public long VLANID { get; set; }
        public bool IsTagged { get; set; }
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; } = string.Empty;
        public string LastUpdateLogOnUser { get; set; } = string.Empty;
    }
}
