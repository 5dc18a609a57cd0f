namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
    using System;
    using System.Collections.Generic;
    using System.Linq;

#if OTHER_COPY // RoomTypeIOModel stands twice; the build uses the copy in GenerateFromClassic.cs
    /// <summary>
    /// Transfer shape for a room type. SystemEntry marks rows that the mappings copy like any
    /// other; they apply no protection of their own.
    /// </summary>
    public class RoomTypeIOModel
    {
        #region Public Properties

        public Int32 RoomTypeID { get; set; }

        /// <summary>
        /// A separate ID from RoomTypeID. Both are copied as plain integers.
        /// </summary>
        public Int32 RoomTypeTypeID { get; set; }

        public String TypeName { get; set; }

        public String Description { get; set; }

        public String IconOK { get; set; }

        public Boolean SystemEntry { get; set; }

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
        /// Full copy into a new model, including the audit fields LastUpdate, LastUpdateUser and
        /// LastUpdateLogOnUser.
        /// </summary>
        public static RoomTypeIOModel ToRoomTypeIOModel(this RoomType entity)
        {
            return new RoomTypeIOModel
            {
                RoomTypeID = entity.RoomTypeID,
                RoomTypeTypeID = entity.RoomTypeTypeID,
                TypeName = entity.TypeName,
                Description = entity.Description,
                IconOK = entity.IconOK,
                SystemEntry = entity.SystemEntry,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
            };
        }

        /// <summary>
        /// Creates a new entity carrying the caller's audit fields unchanged. Any stamping of those
        /// fields has to happen after this mapping.
        /// </summary>
        public static RoomType ToRoomType(this RoomTypeIOModel model)
        {
            return new RoomType
            {
                RoomTypeID = model.RoomTypeID,
                RoomTypeTypeID = model.RoomTypeTypeID,
                TypeName = model.TypeName,
                Description = model.Description,
                IconOK = model.IconOK,
                SystemEntry = model.SystemEntry,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser,
            };
        }

        /// <summary>
        /// Keeps the source order and materializes immediately. A null list throws
        /// ArgumentNullException.
        /// </summary>
        public static List<RoomTypeIOModel> ToRoomTypeIOModel(this List<RoomType> entity)
        {
            return entity.Select(x => new RoomTypeIOModel
            {
                RoomTypeID = x.RoomTypeID,
                RoomTypeTypeID = x.RoomTypeTypeID,
                TypeName = x.TypeName,
                Description = x.Description,
                IconOK = x.IconOK,
                SystemEntry = x.SystemEntry,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            }).ToList();
        }

        /// <summary>
        /// Creates one entity per model. The SystemEntry value from the input is taken as it is.
        /// </summary>
        public static List<RoomType> ToRoomType(this List<RoomTypeIOModel> model)
        {
            return model.Select(x => new RoomType
            {
                RoomTypeID = x.RoomTypeID,
                RoomTypeTypeID = x.RoomTypeTypeID,
                TypeName = x.TypeName,
                Description = x.Description,
                IconOK = x.IconOK,
                SystemEntry = x.SystemEntry,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            }).ToList();
        }

        #endregion
    }
}
