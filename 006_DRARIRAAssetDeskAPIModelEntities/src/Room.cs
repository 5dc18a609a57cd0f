/*
 * Holds one room with its measurements, outlet counts and audit fields. It links up to its
 * building, floor, location and room type, and holds collections of the stock, notification,
 * socket, plan and UserDefInfosRoom rows that refer back to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using DRARIRA.AssetDesk.API.Core.Models;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class Room : IEntity
{
    /// <summary>
    /// Starts every child collection as an empty HashSet, so code can add to them on a new Room
    /// without a null check; a HashSet ignores a second add of the same object.
    /// </summary>
    public Room()
    {
        ArticleRoomStocks = new HashSet<ArticleRoomStock>();
        CompStocks = new HashSet<CompStock>();
        Employees = new HashSet<Employee>();
        RoomActionStocks = new HashSet<RoomActionStock>();
        RoomNotifications = new HashSet<RoomNotification>();
        RoomNWSockets = new HashSet<RoomNWSocket>();
        RoomPlans = new HashSet<RoomPlan>();
        StockBooks = new HashSet<StockBook>();
        UserDefInfosRooms = new HashSet<UserDefInfosRoom>();
    }
    
    [System.ComponentModel.DataAnnotations.Key]
    public int RoomID { get; set; }
    /// <summary>
    /// LocationID, FloorID and BuildingID are nullable while RoomTypeID is not, so a room may lack
    /// the first three but always needs a type.
    /// </summary>
    public int? LocationID { get; set; }

    public int RoomTypeID { get; set; }

    public int? FloorID { get; set; }

    public int? BuildingID { get; set; }

    public string RoomName { get; set; }

    public string Description { get; set; }

    public double? Width { get; set; }

    public double? Length { get; set; }

    public double? Height { get; set; }

    /// <summary>
    /// Stored as given; nothing here derives Space from Width and Length, so changing one does not
    /// update the other.
    /// </summary>
    public double? Space { get; set; }

    public int? NrOfPower { get; set; }

    public int? NrOfNetwork { get; set; }

    public int? NrOfTelephone { get; set; }

    public bool? SystemEntry { get; set; }

    /// <summary>
    /// Not nullable, so a Room created in code reads DateTime.MinValue here until it is set.
    /// </summary>
    public DateTime LastUpdate { get; set; }

    public string LastUpdateUser { get; set; }

    public string LastUpdateLogOnUser { get; set; }

    public virtual Building Building { get; set; }

    public virtual Floor Floor { get; set; }

    public virtual Location Location { get; set; }

    public virtual RoomType RoomType { get; set; }

    public virtual ICollection<ArticleRoomStock> ArticleRoomStocks { get; set; }

    public virtual ICollection<CompStock> CompStocks { get; set; }

    public virtual ICollection<Employee> Employees { get; set; }

    public virtual ICollection<RoomActionStock> RoomActionStocks { get; set; }

    public virtual ICollection<RoomNotification> RoomNotifications { get; set; }

    public virtual ICollection<RoomNWSocket> RoomNWSockets { get; set; }

    public virtual ICollection<RoomPlan> RoomPlans { get; set; }

    public virtual ICollection<StockBook> StockBooks { get; set; }

    public virtual ICollection<UserDefInfosRoom> UserDefInfosRooms { get; set; }
}
