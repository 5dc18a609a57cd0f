/*
 * Describes a floor with a name, description and numeric space, optionally tied to a location and
 * a building. It holds collections of employees, rooms and user-defined info rows, each started
 * empty.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class Floor : IEntity
    {
        public Floor()
        {
            Employees = new HashSet<Employee>();
            Rooms = new HashSet<Room>();
            UserDefInfosFloors = new HashSet<UserDefInfosFloor>();
        }

        [Key]
        public int FloorID { get; set; }
        /// <summary>
        /// Both parent IDs are nullable, so a floor may exist without a location or a building; the
        /// matching navigations are nullable too.
        /// </summary>
        public int? LocationID { get; set; }
        public int? BuildingID { get; set; }
        public string? FloorName { get; set; }
        public string? Description { get; set; }
        public double? Space { get; set; }
        public DateTime LastUpdate { get; set; }
        public string? LastUpdateUser { get; set; }
        public string? LastUpdateLogOnUser { get; set; }

        public virtual Building? Building { get; set; }
        public virtual Location? Location { get; set; }
        public virtual ICollection<Employee> Employees { get; set; }
        public virtual ICollection<Room> Rooms { get; set; }
        public virtual ICollection<UserDefInfosFloor> UserDefInfosFloors { get; set; }
    }
}
