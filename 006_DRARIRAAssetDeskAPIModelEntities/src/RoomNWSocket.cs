/*
 * Records one socket number of a room; the required RoomID links it to the Room whose
 * RoomNWSockets collection holds it.
 */
using System.ComponentModel.DataAnnotations.Schema;
using DRARIRA.AssetDesk.API.Core.Models;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class RoomNWSocket : IEntity
{
    [System.ComponentModel.DataAnnotations.Key]
    public long RoomNWSocketID { get; set; }

    public int RoomID { get; set; }

    public string PlugSocketNo { get; set; }

    public virtual Room Room { get; set; }
}
