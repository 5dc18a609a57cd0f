/*
 * Places one device on a room plan at X and Y with a rotation and an optional width and height;
 * DeviceID and RoomPlanID are both required.
 */
using System.ComponentModel.DataAnnotations.Schema;
using DRARIRA.AssetDesk.API.Core.Models;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class RoomPlanObject : IEntity
{
    [System.ComponentModel.DataAnnotations.Key]
    public int RoomPlanObjectID { get; set; }

    public int RoomPlanID { get; set; }

    public int DeviceID { get; set; }

    public int RoomObjectType { get; set; }

    public double X { get; set; }

    public double Y { get; set; }

    public double Rotation { get; set; }

    /// <summary>
    /// Size is optional, while position and rotation always hold a value.
    /// </summary>
    public double? Width { get; set; }

    public double? Height { get; set; }

    public virtual Device Device { get; set; }

    public virtual RoomPlan RoomPlan { get; set; }
}
