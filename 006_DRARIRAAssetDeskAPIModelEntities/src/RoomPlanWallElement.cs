/*
 * Places one element of a given type and width along a wall, measured from its anchor point, with
 * flip flags and a display name.
 */
using System.ComponentModel.DataAnnotations.Schema;
using DRARIRA.AssetDesk.API.Core.Models;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class RoomPlanWallElement : IEntity
{
    [System.ComponentModel.DataAnnotations.Key]
    public int RoomPlanWallElementID { get; set; }

    public int RoomPlanID { get; set; }

    /// <summary>
    /// Nothing here checks that this point belongs to the plan named by RoomPlanID.
    /// </summary>
    public int RoomPlanPointID { get; set; }

    public int ElementType { get; set; }

    public double Width { get; set; }

    public double DistanceToWallAnchor { get; set; }

    public bool FlipHorizontally { get; set; }

    public bool FlipVertically { get; set; }

    public string DisplayName { get; set; }

    public virtual RoomPlan RoomPlan { get; set; }

    public virtual RoomPlanPoint RoomPlanPoint { get; set; }
}
