/*
 * Describes a named plan of one room that owns the placed objects, corner points and wall elements
 * drawn on it; the constructor starts all three collections empty.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using DRARIRA.AssetDesk.API.Core.Models;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class RoomPlan: IEntity
{
    public RoomPlan()
    {
        RoomPlanObjects = new HashSet<RoomPlanObject>();

        RoomPlanPoints = new HashSet<RoomPlanPoint>();

        // Wall elements are reachable both from here and from their RoomPlanPoint, because
        // RoomPlanWallElement carries both IDs.
        RoomPlanWallElements = new HashSet<RoomPlanWallElement>();
    }

    [System.ComponentModel.DataAnnotations.Key]
    public int RoomPlanID { get; set; }

    public int RoomID { get; set; }

    public string RoomPlanName { get; set; }

    public virtual Room Room { get; set; }

    public virtual ICollection<RoomPlanObject> RoomPlanObjects { get; set; }

    public virtual ICollection<RoomPlanPoint> RoomPlanPoints { get; set; }

    public virtual ICollection<RoomPlanWallElement> RoomPlanWallElements { get; set; }
}
