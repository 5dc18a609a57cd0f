/*
 * DeviceInv records one inventory pass for a device. It holds the location, building, floor, room,
 * department and employee found, the same six values as they were before, and a status, date,
 * inspector and note.
 */
using System;
using System.ComponentModel.DataAnnotations;
using DRARIRA.AssetDesk.API.Core.Models;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class DeviceInv : IEntity
    {
        public DeviceInv()
        {
        }

        [Key]
        public int DeviceInvID { get; set; }
        public int? DeviceID { get; set; }
        public string? LogGroup { get; set; }
        public string? InvGroupLocation { get; set; }
        public string? InvGroupBuilding { get; set; }
        public string? InvGroupFloor { get; set; }
        public string? InvGroupRoom { get; set; }
        public string? InvGroupDepartment { get; set; }
        public string? InvGroupEmployee { get; set; }
        /// <summary>
        /// Each Before field mirrors one current InvGroup field. Both are plain auto-properties, so
        /// nothing copies the current value into its Before partner when it changes.
        /// </summary>
        public string? InvGroupLocationBefore { get; set; }
        public string? InvGroupBuildingBefore { get; set; }
        public string? InvGroupFloorBefore { get; set; }
        public string? InvGroupRoomBefore { get; set; }
        public string? InvGroupDepartmentBefore { get; set; }
        public string? InvGroupEmployeeBefore { get; set; }
        public int? InvStatus { get; set; }
        public DateTime? InventoryDate { get; set; }
        public string? InvEmployee { get; set; }
        public string? InvNotice { get; set; }
        public DateTime? LastUpdate { get; set; }
        public string? LastUpdateUser { get; set; }
        public string? LastUpdateLogOnUser { get; set; }

        public virtual Device? Device { get; set; }
    }
}
