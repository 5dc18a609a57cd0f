namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
    using System;
    using System.Collections.Generic;
    using System.Linq;

#if OTHER_COPY // RoomPlanObjectIOModel stands twice; the build uses the copy in GenerateFromClassic.cs
    /// <summary>
    /// A device placed on a room plan. X and Y give its position, Width and Height its size, and
    /// Rotation is a double, so fractional angles survive the mapping.
    /// </summary>
    public class RoomPlanObjectIOModel
    {
        #region Public Properties

        public Int32 RoomPlanObjectID { get; set; }

        public Int32 RoomPlanID { get; set; }

        /// <summary>
        /// Not nullable here, unlike DeviceID on the notification event. A model that omits it
        /// carries 0.
        /// </summary>
        public Int32 DeviceID { get; set; }

        public String RoomObjectType { get; set; }

        public Int32 X { get; set; }

        public Int32 Y { get; set; }

        public Double Rotation { get; set; }

        public Int32 Width { get; set; }

        public Int32 Height { get; set; }

        #endregion
    }
#endif

    public static partial class Extensions
    {
        #region Public Methods

        /// <summary>
        /// A one-to-one copy of all nine properties into a new model. A null entity throws
        /// NullReferenceException.
        /// </summary>
        public static RoomPlanObjectIOModel ToRoomPlanObjectIOModel(this RoomPlanObject entity)
        {
            return new RoomPlanObjectIOModel
            {
                RoomPlanObjectID = entity.RoomPlanObjectID,
                RoomPlanID = entity.RoomPlanID,
                DeviceID = entity.DeviceID,
                RoomObjectType = entity.RoomObjectType,
                X = entity.X,
                Y = entity.Y,
                Rotation = entity.Rotation,
                Width = entity.Width,
                Height = entity.Height,
            };
        }

        public static RoomPlanObject ToRoomPlanObject(this RoomPlanObjectIOModel model)
        {
            return new RoomPlanObject
            {
                RoomPlanObjectID = model.RoomPlanObjectID,
                RoomPlanID = model.RoomPlanID,
                DeviceID = model.DeviceID,
                RoomObjectType = model.RoomObjectType,
                X = model.X,
                Y = model.Y,
                Rotation = model.Rotation,
                Width = model.Width,
                Height = model.Height,
            };
        }

        /// <summary>
        /// Preserves order, which matters if callers draw the objects in list order. The list is
        /// materialized immediately.
        /// </summary>
        public static List<RoomPlanObjectIOModel> ToRoomPlanObjectIOModel(this List<RoomPlanObject> entity)
        {
            return entity.Select(x => new RoomPlanObjectIOModel
            {
                RoomPlanObjectID = x.RoomPlanObjectID,
                RoomPlanID = x.RoomPlanID,
                DeviceID = x.DeviceID,
                RoomObjectType = x.RoomObjectType,
                X = x.X,
                Y = x.Y,
                Rotation = x.Rotation,
                Width = x.Width,
                Height = x.Height,
            }).ToList();
        }

        /// <summary>
        /// Creates a separate entity for each model. No bounds or rotation normalisation is
        /// applied, so a Rotation of 450 stays 450.
        /// </summary>
        public static List<RoomPlanObject> ToRoomPlanObject(this List<RoomPlanObjectIOModel> model)
        {
            return model.Select(x => new RoomPlanObject
            {
                RoomPlanObjectID = x.RoomPlanObjectID,
                RoomPlanID = x.RoomPlanID,
                DeviceID = x.DeviceID,
                RoomObjectType = x.RoomObjectType,
                X = x.X,
                Y = x.Y,
                Rotation = x.Rotation,
                Width = x.Width,
                Height = x.Height,
            }).ToList();
        }

        #endregion
    }
}
