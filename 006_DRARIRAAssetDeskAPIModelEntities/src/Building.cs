/*
 * Represents one building, optionally within a Location, with name, description and space. It is
 * the parent of employees, floors, rooms and user-defined infos.
 */
using DRARIRA.AssetDesk.API.Core.Models;

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class Building : IEntity
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Building"/> class.
        /// </summary>
        public Building()
        {
            // Collections start empty, so related items can be added to a new Building without
            // null checks.
            this.Employees = new HashSet<Employee>();
            this.Floors = new HashSet<Floor>();
            this.Rooms = new HashSet<Room>();
            this.UserDefInfosBuildings = new HashSet<UserDefInfosBuilding>();
        }

        [System.ComponentModel.DataAnnotations.Key]
        public int BuildingID { get; set; }

        /// <summary>
        /// Get or set the LocationID.
        /// </summary>
        public Nullable<int> LocationID { get; set; }

        public string BuildingName { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// Space is a nullable double; null is distinct from 0, and lifted arithmetic on it returns
        /// null.
        /// </summary>
        public Nullable<double> Space { get; set; }

        /// <summary>
        /// LastUpdate is not nullable and reads DateTime.MinValue until assigned.
        /// </summary>
        public System.DateTime LastUpdate { get; set; }

        public string LastUpdateUser { get; set; }

        public string LastUpdateLogOnUser { get; set; }

        public virtual Location Location { get; set; }

        public virtual ICollection<Employee> Employees { get; set; }

        public virtual ICollection<Floor> Floors { get; set; }

        public virtual ICollection<Room> Rooms { get; set; }

        public virtual ICollection<UserDefInfosBuilding> UserDefInfosBuildings { get; set; }
    }
}
