namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
    using System;
    using System.Collections.Generic;
    using System.Linq;

#if OTHER_COPY // RoomNWSocketIOModel stands twice; the build uses the copy in GenerateFromClassic.cs
    /// <summary>
    /// Transfer shape for a network socket in a room. PlugSocketNo is text, so leading zeros or
    /// letters are kept as given.
    /// </summary>
    public class RoomNWSocketIOModel
    {
        #region Public Properties

        public Int32 RoomNWSocketID { get; set; }

        public Int32 RoomID { get; set; }

        public String PlugSocketNo { get; set; }

        #endregion
    }
#endif

    public static partial class Extensions
    {
        #region Public Methods

        /// <summary>
        /// Plain field copy into a new model. A null entity throws NullReferenceException.
        /// </summary>
        public static RoomNWSocketIOModel ToRoomNWSocketIOModel(this RoomNWSocket entity)
        {
            return new RoomNWSocketIOModel
            {
                RoomNWSocketID = entity.RoomNWSocketID,
                RoomID = entity.RoomID,
                PlugSocketNo = entity.PlugSocketNo,
            };
        }

        public static RoomNWSocket ToRoomNWSocket(this RoomNWSocketIOModel model)
        {
            return new RoomNWSocket
            {
                RoomNWSocketID = model.RoomNWSocketID,
                RoomID = model.RoomID,
                PlugSocketNo = model.PlugSocketNo,
            };
        }

        /// <summary>
        /// Keeps the source order and materializes immediately. A null list throws
        /// ArgumentNullException.
        /// </summary>
        public static List<RoomNWSocketIOModel> ToRoomNWSocketIOModel(this List<RoomNWSocket> entity)
        {
            return entity.Select(x => new RoomNWSocketIOModel
            {
                RoomNWSocketID = x.RoomNWSocketID,
                RoomID = x.RoomID,
                PlugSocketNo = x.PlugSocketNo,
            }).ToList();
        }

        /// <summary>
        /// Each model becomes its own new entity. Duplicate IDs in the input are not detected here.
        /// </summary>
        public static List<RoomNWSocket> ToRoomNWSocket(this List<RoomNWSocketIOModel> model)
        {
            return model.Select(x => new RoomNWSocket
            {
                RoomNWSocketID = x.RoomNWSocketID,
                RoomID = x.RoomID,
                PlugSocketNo = x.PlugSocketNo,
            }).ToList();
        }

        #endregion
    }
}
