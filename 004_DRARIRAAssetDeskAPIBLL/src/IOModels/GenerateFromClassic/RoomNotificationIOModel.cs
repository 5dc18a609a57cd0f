namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
    using System;
    using System.Collections.Generic;
    using System.Linq;

#if OTHER_COPY // RoomNotificationIOModel stands twice; the build uses the copy in GenerateFromClassic.cs
    /// <summary>
    /// Transfer shape for a room's notification settings: when mail is generated, where it goes,
    /// and the schedule fields.
    /// </summary>
    public class RoomNotificationIOModel
    {
        #region Public Properties

        public Int32 RoomNotificationID { get; set; }

        public Int32 RoomID { get; set; }

        public Boolean GenerateMailOnReceiptObject { get; set; }

        public String MailAddressReceiptObject { get; set; }

        public Boolean GenerateMailOnLeavingObject { get; set; }

        public String MailAddressLeavingObject { get; set; }

        public Boolean SendMailDirectlyAfterAction { get; set; }

        public Boolean SendMailScheduled { get; set; }

        /// <summary>
        /// The schedule parts are plain integers with no range check in these mappings. Values such
        /// as a minute of 75 pass through unchanged, so any limits must be enforced elsewhere.
        /// </summary>
        public Int32 ScheduleHour { get; set; }

        public Int32 ScheduleMinute { get; set; }

        public Int32 ScheduleDay { get; set; }

        public Int32 ScheduleMonth { get; set; }

        public Int32 ScheduleWeekday { get; set; }

        public String ScheduleMailAddress { get; set; }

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
        /// Copies every property, including LastUpdate, into a new model. A null entity throws
        /// NullReferenceException.
        /// </summary>
        public static RoomNotificationIOModel ToRoomNotificationIOModel(this RoomNotification entity)
        {
            return new RoomNotificationIOModel
            {
                RoomNotificationID = entity.RoomNotificationID,
                RoomID = entity.RoomID,
                GenerateMailOnReceiptObject = entity.GenerateMailOnReceiptObject,
                MailAddressReceiptObject = entity.MailAddressReceiptObject,
                GenerateMailOnLeavingObject = entity.GenerateMailOnLeavingObject,
                MailAddressLeavingObject = entity.MailAddressLeavingObject,
                SendMailDirectlyAfterAction = entity.SendMailDirectlyAfterAction,
                SendMailScheduled = entity.SendMailScheduled,
                ScheduleHour = entity.ScheduleHour,
                ScheduleMinute = entity.ScheduleMinute,
                ScheduleDay = entity.ScheduleDay,
                ScheduleMonth = entity.ScheduleMonth,
                ScheduleWeekday = entity.ScheduleWeekday,
                ScheduleMailAddress = entity.ScheduleMailAddress,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
            };
        }

        /// <summary>
        /// Creates a new entity with the caller's RoomNotificationID and LastUpdate taken as they
        /// are. Whether that key means insert or update is decided by the code that attaches the
        /// entity to the context, not here.
        /// </summary>
        public static RoomNotification ToRoomNotification(this RoomNotificationIOModel model)
        {
            return new RoomNotification
            {
                RoomNotificationID = model.RoomNotificationID,
                RoomID = model.RoomID,
                GenerateMailOnReceiptObject = model.GenerateMailOnReceiptObject,
                MailAddressReceiptObject = model.MailAddressReceiptObject,
                GenerateMailOnLeavingObject = model.GenerateMailOnLeavingObject,
                MailAddressLeavingObject = model.MailAddressLeavingObject,
                SendMailDirectlyAfterAction = model.SendMailDirectlyAfterAction,
                SendMailScheduled = model.SendMailScheduled,
                ScheduleHour = model.ScheduleHour,
                ScheduleMinute = model.ScheduleMinute,
                ScheduleDay = model.ScheduleDay,
                ScheduleMonth = model.ScheduleMonth,
                ScheduleWeekday = model.ScheduleWeekday,
                ScheduleMailAddress = model.ScheduleMailAddress,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser,
            };
        }

        /// <summary>
        /// Projects in source order and materializes at once. A null list throws
        /// ArgumentNullException, a null element throws NullReferenceException, and an empty list
        /// gives an empty list.
        /// </summary>
        public static List<RoomNotificationIOModel> ToRoomNotificationIOModel(this List<RoomNotification> entity)
        {
            return entity.Select(x => new RoomNotificationIOModel
            {
                RoomNotificationID = x.RoomNotificationID,
                RoomID = x.RoomID,
                GenerateMailOnReceiptObject = x.GenerateMailOnReceiptObject,
                MailAddressReceiptObject = x.MailAddressReceiptObject,
                GenerateMailOnLeavingObject = x.GenerateMailOnLeavingObject,
                MailAddressLeavingObject = x.MailAddressLeavingObject,
                SendMailDirectlyAfterAction = x.SendMailDirectlyAfterAction,
                SendMailScheduled = x.SendMailScheduled,
                ScheduleHour = x.ScheduleHour,
                ScheduleMinute = x.ScheduleMinute,
                ScheduleDay = x.ScheduleDay,
                ScheduleMonth = x.ScheduleMonth,
                ScheduleWeekday = x.ScheduleWeekday,
                ScheduleMailAddress = x.ScheduleMailAddress,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            }).ToList();
        }

        /// <summary>
        /// Same rules as the entity-to-model list mapping, in the other direction. Each item
        /// becomes a separate new entity instance.
        /// </summary>
        public static List<RoomNotification> ToRoomNotification(this List<RoomNotificationIOModel> model)
        {
            return model.Select(x => new RoomNotification
            {
                RoomNotificationID = x.RoomNotificationID,
                RoomID = x.RoomID,
                GenerateMailOnReceiptObject = x.GenerateMailOnReceiptObject,
                MailAddressReceiptObject = x.MailAddressReceiptObject,
                GenerateMailOnLeavingObject = x.GenerateMailOnLeavingObject,
                MailAddressLeavingObject = x.MailAddressLeavingObject,
                SendMailDirectlyAfterAction = x.SendMailDirectlyAfterAction,
                SendMailScheduled = x.SendMailScheduled,
                ScheduleHour = x.ScheduleHour,
                ScheduleMinute = x.ScheduleMinute,
                ScheduleDay = x.ScheduleDay,
                ScheduleMonth = x.ScheduleMonth,
                ScheduleWeekday = x.ScheduleWeekday,
                ScheduleMailAddress = x.ScheduleMailAddress,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            }).ToList();
        }

        #endregion
    }
}
