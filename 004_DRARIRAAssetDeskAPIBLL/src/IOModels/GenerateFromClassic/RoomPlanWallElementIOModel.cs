namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
    using System;
    using System.Collections.Generic;
    using System.Linq;

#if OTHER_COPY // RoomPlanWallElementIOModel stands twice; the build uses the copy in GenerateFromClassic.cs
    /// <summary>
    /// A door, window or similar element on a wall, anchored at a plan point. Its position is
    /// DistanceToWallAnchor along the wall from that point, and its extent is Width.
    /// </summary>
    public class RoomPlanWallElementIOModel
    {
        #region Public Properties

        public Int32 RoomPlanWallElementID { get; set; }

        public Int32 RoomPlanID { get; set; }

        /// <summary>
        /// Links the element to a RoomPlanPoint, and RoomPlanID must match that point's plan. These
        /// mappings do not check the link.
        /// </summary>
        public Int32 RoomPlanPointID { get; set; }

        public String ElementType { get; set; }

        public Int32 Width { get; set; }

        public Int32 DistanceToWallAnchor { get; set; }

        /// <summary>
        /// The two flip flags are independent; setting both gives a mirrored image on both axes.
        /// </summary>
        public Boolean FlipHorizontally { get; set; }

        public Boolean FlipVertically { get; set; }

        public String DisplayName { get; set; }

        #endregion
    }
#endif

    public static partial class Extensions
    {
        #region Public Methods

        /// <summary>
        /// Copies all fields into a new model. A null entity throws NullReferenceException.
        /// </summary>
        public static RoomPlanWallElementIOModel ToRoomPlanWallElementIOModel(this RoomPlanWallElement entity)
        {
            return new RoomPlanWallElementIOModel
            {
                RoomPlanWallElementID = entity.RoomPlanWallElementID,
                RoomPlanID = entity.RoomPlanID,
                RoomPlanPointID = entity.RoomPlanPointID,
                ElementType = entity.ElementType,
                Width = entity.Width,
                DistanceToWallAnchor = entity.DistanceToWallAnchor,
                FlipHorizontally = entity.FlipHorizontally,
                FlipVertically = entity.FlipVertically,
                DisplayName = entity.DisplayName,
            };
        }

        public static RoomPlanWallElement ToRoomPlanWallElement(this RoomPlanWallElementIOModel model)
        {
            return new RoomPlanWallElement
            {
                RoomPlanWallElementID = model.RoomPlanWallElementID,
                RoomPlanID = model.RoomPlanID,
                RoomPlanPointID = model.RoomPlanPointID,
                ElementType = model.ElementType,
                Width = model.Width,
                DistanceToWallAnchor = model.DistanceToWallAnchor,
                FlipHorizontally = model.FlipHorizontally,
                FlipVertically = model.FlipVertically,
                DisplayName = model.DisplayName,
            };
        }

        /// <summary>
        /// Preserves order and materializes at once. An empty input gives an empty list.
        /// </summary>
        public static List<RoomPlanWallElementIOModel> ToRoomPlanWallElementIOModel(this List<RoomPlanWallElement> entity)
        {
            return entity.Select(x => new RoomPlanWallElementIOModel
            {
                RoomPlanWallElementID = x.RoomPlanWallElementID,
                RoomPlanID = x.RoomPlanID,
                RoomPlanPointID = x.RoomPlanPointID,
                ElementType = x.ElementType,
                Width = x.Width,
                DistanceToWallAnchor = x.DistanceToWallAnchor,
                FlipHorizontally = x.FlipHorizontally,
                FlipVertically = x.FlipVertically,
                DisplayName = x.DisplayName,
            }).ToList();
        }

        /// <summary>
        /// Creates one entity per model with the IDs as given. The values are not validated against
        /// the referenced point or plan.
        /// </summary>
        public static List<RoomPlanWallElement> ToRoomPlanWallElement(this List<RoomPlanWallElementIOModel> model)
        {
            return model.Select(x => new RoomPlanWallElement
            {
                RoomPlanWallElementID = x.RoomPlanWallElementID,
                RoomPlanID = x.RoomPlanID,
                RoomPlanPointID = x.RoomPlanPointID,
                ElementType = x.ElementType,
                Width = x.Width,
                DistanceToWallAnchor = x.DistanceToWallAnchor,
                FlipHorizontally = x.FlipHorizontally,
                FlipVertically = x.FlipVertically,
                DisplayName = x.DisplayName,
            }).ToList();
        }

        #endregion
    }
}
