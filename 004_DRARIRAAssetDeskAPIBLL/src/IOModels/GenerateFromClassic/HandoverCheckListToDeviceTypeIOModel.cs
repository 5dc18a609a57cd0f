/*
 * Links a HandoverCheckListID to a DeviceGroupID, with an optional DeviceTypeID and SWCatalogID
 * that both start null.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class HandoverCheckListToDeviceTypeIOModel
    {
        public long HandoverCheckListToDeviceTypeID { get; set; }
        public long HandoverCheckListID { get; set; }
        public int DeviceGroupID { get; set; }
        public int? DeviceTypeID { get; set; }
        public int? SWCatalogID { get; set; }
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; } = string.Empty;
        public string LastUpdateLogOnUser { get; set; } = string.Empty;
    }
}
