/*
 * Persistable location record holding a short name, two name fields, a Mandator value and
 * last-update audit fields, plus five navigation collections: buildings, employees, floors, rooms
 * and user-defined info rows that refer to it.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class Location : IEntity
{
    /// <summary>
    /// All five collections are created here, so a new Location never exposes a null collection and
    /// callers can add related rows straight away.
    /// </summary>
    public Location()
    {
        Buildings = new HashSet<Building>();
        Employees = new HashSet<Employee>();
        Floors = new HashSet<Floor>();
        Rooms = new HashSet<Room>();
        UserDefInfosLocations = new HashSet<UserDefInfosLocation>();
    }

    [Key]
    public int LocationID { get; set; }
    public string? ShortName { get; set; }
    public string? Name1 { get; set; }
    public string? Name2 { get; set; }
    public string? Mandator { get; set; }
    public DateTime LastUpdate { get; set; }
    public string? LastUpdateUser { get; set; }
    public string? LastUpdateLogOnUser { get; set; }

    public virtual ICollection<Building> Buildings { get; set; }
    public virtual ICollection<Employee> Employees { get; set; }
    public virtual ICollection<Floor> Floors { get; set; }
    public virtual ICollection<Room> Rooms { get; set; }
    public virtual ICollection<UserDefInfosLocation> UserDefInfosLocations { get; set; }
}
