/*
 * Links a FormFileID to a DeviceGroupID and, optionally, a DeviceTypeID; a null DeviceTypeID
 * leaves only the group set.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class FormFileToDeviceTypeIOModel
    {
        public int FormFileToDeviceTypeID { get; set; }
        public int FormFileID { get; set; }
        public int DeviceGroupID { get; set; }
        public int? DeviceTypeID { get; set; }
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; } = string.Empty;
        public string LastUpdateLogOnUser { get; set; } = string.Empty;
    }
}
