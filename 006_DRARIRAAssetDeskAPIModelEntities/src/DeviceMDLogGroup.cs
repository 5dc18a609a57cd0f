/*
 * DeviceMDLogGroup assigns a device to places, people, a cost center and a budget by ID. It holds
 * LogGroupHistory and ObjectBook collections, which the constructor starts empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using DRARIRA.AssetDesk.API.Core.Models;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class DeviceMDLogGroup : IEntity
    {
        public DeviceMDLogGroup()
        {
            LogGroupHistorys = new HashSet<LogGroupHistory>();
            ObjectBooks = new HashSet<ObjectBook>();
        }

        [Key]
        public int DeviceMDLogGroupID { get; set; }
        /// <summary>
        /// DeviceID is a non-nullable int, so every record carries a device number (0 if unset),
        /// unlike the optional location, department and cost IDs.
        /// </summary>
        public int DeviceID { get; set; }
        public int? LocationID { get; set; }
        public int? BuildingID { get; set; }
        public int? FloorID { get; set; }
        public int? RoomID { get; set; }
        public int? DepartmentID { get; set; }
        public int? EmployeeID { get; set; }
        /// <summary>
        /// Only BudgetID and EmployeeID have navigation properties here. ResponsibleEmployeeID,
        /// LocationID and the remaining IDs are bare numbers.
        /// </summary>
        public int? ResponsibleEmployeeID { get; set; }
        public int? CostCenterID { get; set; }
        public long? BudgetID { get; set; }
        public string? CostUnit { get; set; }
        public DateTime? LastUpdate { get; set; }

        public virtual Budget? Budget { get; set; }
        public virtual Device Device { get; set; }
        public virtual Employee? Employee { get; set; }
        public virtual ICollection<LogGroupHistory> LogGroupHistorys { get; set; }
        public virtual ICollection<ObjectBook> ObjectBooks { get; set; }
    }
}
