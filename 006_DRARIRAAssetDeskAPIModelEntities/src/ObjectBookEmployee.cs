/*
 * Persistable link from one ObjectBook to an employee held as a required Employee string, with
 * optional location, building, floor, room and department stored as text rather than foreign keys.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class ObjectBookEmployee : IEntity
{
    public ObjectBookEmployee()
    {
    }

    [Key]
    public int ObjectBookEmployeeID { get; set; }
    public int ObjectBookID { get; set; }
    public string Employee { get; set; } = null!;
    public string? Location { get; set; }
    public string? Building { get; set; }
    public string? Floor { get; set; }
    public string? Room { get; set; }
    public string? Department { get; set; }

    public virtual ObjectBook ObjectBook { get; set; } = null!;
}
