/*
 * Response model for one device type of an organisation: its ID and name, its group, the last
 * update time, a set of flags and an object right value.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special
{
    public class OrganisationDeviceTypeResponseModel
    {
        public int? DeviceTypeID { get; set; }
        public string TypeName { get; set; } = string.Empty;
        public int DeviceGroupID { get; set; }
        public string AssetGroupName { get; set; } = null!;
        public DateTime LastUpdate { get; set; }
        /// <summary>
        /// These nullable flags start as false but can still be set to null, whereas SW, HW and NW
        /// start as null.
        /// </summary>
        public bool? IsDefaultOfObjectGroup { get; set; } = false;
        public bool? IsSystemEntry { get; set; } = false;
        public bool? IsNWElementByDefault { get; set; } = false;
        public bool? SW { get; set; }
        public bool? HW { get; set; }
        public bool? NW { get; set; }
        public int? ObjectRight { get; set; }
    }
}
