/*
 * Persistable row, keyed by ObjectTypeDetailID, assigning an integer AssetDeskTabNode value to one
 * required DeviceType through DeviceTypeID.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class ObjectTypeDetail : IEntity
{
    public ObjectTypeDetail()
    {
    }

    [Key]
    public int ObjectTypeDetailID { get; set; }
    public int DeviceTypeID { get; set; }
    public int AssetDeskTabNode { get; set; }

    public virtual DeviceType DeviceType { get; set; } = null!;
}
