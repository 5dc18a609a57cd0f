namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
    using System;
    using System.Collections.Generic;
    using System.Linq;

#if OTHER_COPY // RoomPlanPointIOModel stands twice; the build uses the copy in GenerateFromClassic.cs
    /// <summary>
    /// A single vertex of a room plan's outline. Wall elements refer to it by RoomPlanPointID.
    /// </summary>
    public class RoomPlanPointIOModel
    {
        #region Public Properties

        public Int32 RoomPlanPointID { get; set; }

        public Int32 RoomPlanID { get; set; }

        public Int32 X { get; set; }

        public Int32 Y { get; set; }

        #endregion
    }
#endif

    public static partial class Extensions
    {
        #region Public Methods

        /// <summary>
        /// Copies the key, the owning plan and the integer coordinates.
        /// </summary>
        public static RoomPlanPointIOModel ToRoomPlanPointIOModel(this RoomPlanPoint entity)
        {
            return new RoomPlanPointIOModel
            {
                RoomPlanPointID = entity.RoomPlanPointID,
                RoomPlanID = entity.RoomPlanID,
                X = entity.X,
                Y = entity.Y,
            };
        }

        public static RoomPlanPoint ToRoomPlanPoint(this RoomPlanPointIOModel model)
        {
            return new RoomPlanPoint
            {
                RoomPlanPointID = model.RoomPlanPointID,
                RoomPlanID = model.RoomPlanID,
                X = model.X,
                Y = model.Y,
            };
        }

        /// <summary>
        /// Order is preserved exactly. If the outline is built by joining points in sequence,
        /// reordering this list would change the shape, for example a square drawn from
        /// (0,0),(0,10),(10,10),(10,0).
        /// </summary>
        public static List<RoomPlanPointIOModel> ToRoomPlanPointIOModel(this List<RoomPlanPoint> entity)
        {
            return entity.Select(x => new RoomPlanPointIOModel
            {
                RoomPlanPointID = x.RoomPlanPointID,
                RoomPlanID = x.RoomPlanID,
                X = x.X,
                Y = x.Y,
            }).ToList();
        }

        /// <summary>
        /// Each model becomes a new entity in the same order. A null list throws
        /// ArgumentNullException.
        /// </summary>
        public static List<RoomPlanPoint> ToRoomPlanPoint(this List<RoomPlanPointIOModel> model)
        {
            return model.Select(x => new RoomPlanPoint
            {
                RoomPlanPointID = x.RoomPlanPointID,
                RoomPlanID = x.RoomPlanID,
                X = x.X,
                Y = x.Y,
            }).ToList();
        }

        #endregion
    }
}
