/*
 * Record for a usage group: name, description, an optional tree icon byte array and change stamps.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class DeviceUsageIOModel
    {
        public int DeviceUsageID { get; set; }
        public string Groupname { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public byte[]? TreeIcon { get; set; }
        /// <summary>
        /// Not nullable, so an unset value reads DateTime.MinValue rather than null.
        /// </summary>
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; } = string.Empty;
        public string LastUpdateLogOnUser { get; set; } = string.Empty;
    }
}
