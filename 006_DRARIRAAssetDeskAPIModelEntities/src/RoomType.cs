/*
 * Defines a room type with a name, description, icon bytes and a system flag; Rooms lists the
 * rooms whose required RoomTypeID points here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using DRARIRA.AssetDesk.API.Core.Models;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class RoomType : IEntity
{
    public RoomType()
    {
        Rooms = new HashSet<Room>();
    }

    [System.ComponentModel.DataAnnotations.Key]
    public int RoomTypeID { get; set; }

    public int RoomTypeTypeID { get; set; }

    public string TypeName { get; set; }

    public string Description { get; set; }

    public byte[] IconOK { get; set; }

    /// <summary>
    /// A plain bool here, while Room.SystemEntry is a bool? and can also be null.
    /// </summary>
    public bool SystemEntry { get; set; }

    public DateTime LastUpdate { get; set; }

    public string LastUpdateUser { get; set; }

    public string LastUpdateLogOnUser { get; set; }

    public virtual ICollection<Room> Rooms { get; set; }
}
