namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
    using System;
    using System.Collections.Generic;
    using System.Linq;

#if OTHER_COPY // RoomPlanIOModel stands twice; the build uses the copy in GenerateFromClassic.cs
    /// <summary>
    /// Transfer shape for a room plan header. Its objects, points and wall elements have their own
    /// models and refer back by RoomPlanID.
    /// </summary>
    public class RoomPlanIOModel
    {
        #region Public Properties

        public Int32 RoomPlanID { get; set; }

        public Int32 RoomID { get; set; }

        public String RoomPlanName { get; set; }

        #endregion
    }
#endif

    public static partial class Extensions
    {
        #region Public Methods

        /// <summary>
        /// Copies only the header fields. No related objects, points or wall elements are loaded or
        /// copied.
        /// </summary>
        public static RoomPlanIOModel ToRoomPlanIOModel(this RoomPlan entity)
        {
            return new RoomPlanIOModel
            {
                RoomPlanID = entity.RoomPlanID,
                RoomID = entity.RoomID,
                RoomPlanName = entity.RoomPlanName,
            };
        }

        public static RoomPlan ToRoomPlan(this RoomPlanIOModel model)
        {
            return new RoomPlan
            {
                RoomPlanID = model.RoomPlanID,
                RoomID = model.RoomID,
                RoomPlanName = model.RoomPlanName,
            };
        }

        /// <summary>
        /// Keeps the source order and materializes at once. An empty list gives an empty list, and
        /// a null list throws ArgumentNullException.
        /// </summary>
        public static List<RoomPlanIOModel> ToRoomPlanIOModel(this List<RoomPlan> entity)
        {
            return entity.Select(x => new RoomPlanIOModel
            {
                RoomPlanID = x.RoomPlanID,
                RoomID = x.RoomID,
                RoomPlanName = x.RoomPlanName,
            }).ToList();
        }

        /// <summary>
        /// Creates one new entity per model. RoomPlanID values are copied as given, without any
        /// check.
        /// </summary>
        public static List<RoomPlan> ToRoomPlan(this List<RoomPlanIOModel> model)
        {
            return model.Select(x => new RoomPlan
            {
                RoomPlanID = x.RoomPlanID,
                RoomID = x.RoomID,
                RoomPlanName = x.RoomPlanName,
            }).ToList();
        }

        #endregion
    }
}
