namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
    using System;
    using System.Collections.Generic;
    using System.Linq;

#if OTHER_COPY // RoomNotificationEventIOModel stands twice; the build uses the copy in GenerateFromClassic.cs
    /// <summary>
    /// Transfer shape for one room notification event as the service exchanges it; it holds plain
    /// values only, with no link to a tracked entity.
    /// </summary>
    public class RoomNotificationEventIOModel
    {
        #region Public Properties

        public Int32 RoomNotificationEventID { get; set; }

        /// <summary>
        /// Nullable, so an event can exist without a parent notification; the null passes through
        /// the mappings unchanged.
        /// </summary>
        public Int32? RoomNotificationID { get; set; }

        public Int32? DeviceID { get; set; }

        public String RoomName { get; set; }

        public Int16 ObjectType { get; set; }

        public String HostName { get; set; }

        public String InventoryNo { get; set; }

        public String RoomNotificationEventType { get; set; }

        public DateTime EventDate { get; set; }

        public String ByEmployee { get; set; }

        public Boolean? IsSendMail { get; set; }

        public DateTime LastUpdate { get; set; }

        public String LastUpdateUser { get; set; }

        public String LastUpdateLogOnUser { get; set; }

        #endregion
    }
#endif

    public static partial class Extensions
    {
        #region Public Methods

        /// <summary>
        /// Builds a new, untracked entity from the model. A null model throws
        /// NullReferenceException. LastUpdate is not set here, so the new entity keeps its default
        /// for that property.
        /// </summary>
        public static RoomNotificationEvent ToRoomNotificationEvent(this RoomNotificationEventIOModel model)
        {
            return new RoomNotificationEvent
            {
                RoomNotificationEventID = model.RoomNotificationEventID,
                RoomNotificationID = model.RoomNotificationID,
                DeviceID = model.DeviceID,
                RoomName = model.RoomName,
                ObjectType = model.ObjectType,
                HostName = model.HostName,
                InventoryNo = model.InventoryNo,
                RoomNotificationEventType = model.RoomNotificationEventType,
                EventDate = model.EventDate,
                ByEmployee = model.ByEmployee,
                IsSendMail = model.IsSendMail,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser,
            };
        }

        /// <summary>
        /// Projects each entity to a new model in the same order. ToList runs the projection at
        /// once, so the result does not depend on later changes to the list. A null list throws
        /// ArgumentNullException, and an empty list gives an empty list.
        /// </summary>
        public static List<RoomNotificationEventIOModel> ToRoomNotificationEventIOModel(this List<RoomNotificationEvent> entity)
        {
            return entity.Select(x => new RoomNotificationEventIOModel
            {
                RoomNotificationEventID = x.RoomNotificationEventID,
                RoomNotificationID = x.RoomNotificationID,
                DeviceID = x.DeviceID,
                RoomName = x.RoomName,
                ObjectType = x.ObjectType,
                HostName = x.HostName,
                InventoryNo = x.InventoryNo,
                RoomNotificationEventType = x.RoomNotificationEventType,
                EventDate = x.EventDate,
                ByEmployee = x.ByEmployee,
                IsSendMail = x.IsSendMail,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            }).ToList();
        }

        /// <summary>
        /// Reverse of the list projection above, with the same order, null and empty behaviour.
        /// LastUpdate is left at its default on every created entity, as in the single-item
        /// mapping.
        /// </summary>
        public static List<RoomNotificationEvent> ToRoomNotificationEvent(this List<RoomNotificationEventIOModel> model)
        {
            return model.Select(x => new RoomNotificationEvent
            {
                RoomNotificationEventID = x.RoomNotificationEventID,
                RoomNotificationID = x.RoomNotificationID,
                DeviceID = x.DeviceID,
                RoomName = x.RoomName,
                ObjectType = x.ObjectType,
                HostName = x.HostName,
                InventoryNo = x.InventoryNo,
                RoomNotificationEventType = x.RoomNotificationEventType,
                EventDate = x.EventDate,
                ByEmployee = x.ByEmployee,
                IsSendMail = x.IsSendMail,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            }).ToList();
        }

        #endregion
    }
}
