/*
 * Describes a device type within a DeviceGroupID, with two optional icon byte arrays, three
 * optional flags, optional RefType and RoomObjectType numbers, and change stamps.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class DeviceTypeIOModel
    {
        public int DeviceTypeID { get; set; }
        public string TypeName { get; set; } = string.Empty;
        public int DeviceGroupID { get; set; }
        public byte[]? IconOK { get; set; }
        public byte[]? IconErr { get; set; }
        /// <summary>
        /// These three flags are bool? but start as false, so null appears only when a caller or
        /// mapper sets it.
        /// </summary>
        public bool? IsDefaultOfObjectGroup { get; set; } = false;
        public bool? IsNWElementByDefault { get; set; } = false;
        public bool? IsSystemEntry { get; set; } = false;
        public int? RefType { get; set; }
        public int? RoomObjectType { get; set; }
        /// <summary>
        /// Not nullable, so an unset value reads DateTime.MinValue.
        /// </summary>
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; } = string.Empty;
        public string LastUpdateLogOnUser { get; set; } = string.Empty;
    }
}
