/*
 * Describes a device type inside a device group and serves as the hub for nine collections of
 * related rows, such as asset numbers, devices, form files and service types. The constructor
 * fills every collection with an empty HashSet. The one required reference, DeviceGroup, stays
 * null until it is assigned or loaded.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class DeviceType : IEntity
    {
        public DeviceType()
        {
            AssetNumbers = new HashSet<AssetNumber>();
            Devices = new HashSet<Device>();
            DeviceForeruns = new HashSet<DeviceForerun>();
            FormFileToDeviceTypes = new HashSet<FormFileToDeviceType>();
            FormHostDesigners = new HashSet<FormHostDesigner>();
            HandoverCheckListToDeviceTypes = new HashSet<HandoverCheckListToDeviceType>();
            ObjectTypeDetails = new HashSet<ObjectTypeDetail>();
            ServiceTypes = new HashSet<ServiceType>();
            UserRoleToDeviceTypes = new HashSet<UserRoleToDeviceType>();
        }

        [Key]
        public int DeviceTypeID { get; set; }
        public int DeviceGroupID { get; set; }
        public string? TypeName { get; set; }
        /// <summary>
        /// Raw image bytes, nullable; nothing checks a format here, so whatever bytes are assigned
        /// are kept as they are.
        /// </summary>
        public byte[]? IconOK { get; set; }
        public byte[]? IconErr { get; set; }
        public bool? IsDefaultOfObjectGroup { get; set; }
        public bool? IsNWElementByDefault { get; set; }
        public bool? IsSystemEntry { get; set; }
        public int? RefType { get; set; }
        public int? RoomObjectType { get; set; }
        /// <summary>
        /// Non-nullable, unlike the nullable flags above, so an unset value reads as
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime LastUpdate { get; set; }
        public string? LastUpdateUser { get; set; }
        public string? LastUpdateLogOnUser { get; set; }

        /// <summary>
        /// The null-forgiving initializer only silences the compiler warning; on a new instance
        /// this property is still null until it is set.
        /// </summary>
        public virtual DeviceGroup DeviceGroup { get; set; } = null!;
        public virtual ICollection<AssetNumber> AssetNumbers { get; set; }
        public virtual ICollection<Device> Devices { get; set; }
        public virtual ICollection<DeviceForerun> DeviceForeruns { get; set; }
        public virtual ICollection<FormFileToDeviceType> FormFileToDeviceTypes { get; set; }
        public virtual ICollection<FormHostDesigner> FormHostDesigners { get; set; }
        public virtual ICollection<HandoverCheckListToDeviceType> HandoverCheckListToDeviceTypes { get; set; }
        public virtual ICollection<ObjectTypeDetail> ObjectTypeDetails { get; set; }
        public virtual ICollection<ServiceType> ServiceTypes { get; set; }
        public virtual ICollection<UserRoleToDeviceType> UserRoleToDeviceTypes { get; set; }
    }
}
