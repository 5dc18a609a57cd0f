/*
 * DeviceGroup names a group and links it to device scanners, device types, form and checklist
 * mappings, and user-role mappings through six collections. The constructor starts each of them as
 * an empty HashSet so they can be added to at once.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using DRARIRA.AssetDesk.API.Core.Models;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class DeviceGroup : IEntity
    {
        public DeviceGroup()
        {
            DeviceScanners = new HashSet<DeviceScanner>();
            DeviceTypes = new HashSet<DeviceType>();
            FormFileToDeviceTypes = new HashSet<FormFileToDeviceType>();
            FormHostDesigners = new HashSet<FormHostDesigner>();
            HandoverCheckListToDeviceTypes = new HashSet<HandoverCheckListToDeviceType>();
            UserRoleToDeviceGroups = new HashSet<UserRoleToDeviceGroup>();
        }

        [Key]
        public int DeviceGroupID { get; set; }
        /// <summary>
        /// DeviceGroupName is declared non-nullable but has no initializer, so it is null until
        /// assigned. Description and RoomObjectType may stay null.
        /// </summary>
        public string DeviceGroupName { get; set; } 
        public string? Description { get; set; }
        public int? RoomObjectType { get; set; }

        public virtual ICollection<DeviceScanner> DeviceScanners { get; set; }
        public virtual ICollection<DeviceType> DeviceTypes { get; set; }
        public virtual ICollection<FormFileToDeviceType> FormFileToDeviceTypes { get; set; }
        public virtual ICollection<FormHostDesigner> FormHostDesigners { get; set; }
        public virtual ICollection<HandoverCheckListToDeviceType> HandoverCheckListToDeviceTypes { get; set; }
        public virtual ICollection<UserRoleToDeviceGroup> UserRoleToDeviceGroups { get; set; }
    }
}
