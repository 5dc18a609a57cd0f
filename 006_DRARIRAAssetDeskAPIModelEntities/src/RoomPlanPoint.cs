/*
 * Stores one X, Y point of a room plan. Wall elements anchor to a point through their
 * RoomPlanPointID and are listed in RoomPlanWallElements, which the constructor starts empty.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using DRARIRA.AssetDesk.API.Core.Models;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class RoomPlanPoint : IEntity
{
    public RoomPlanPoint()
    {
        RoomPlanWallElements = new HashSet<RoomPlanWallElement>();
    }

    [System.ComponentModel.DataAnnotations.Key]
    public int RoomPlanPointID { get; set; }

    public int RoomPlanID { get; set; }

    public double X { get; set; }

    public double Y { get; set; }

    public virtual RoomPlan RoomPlan { get; set; }

    public virtual ICollection<RoomPlanWallElement> RoomPlanWallElements { get; set; }
}
