using System;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// 
    /// </summary>
    public class DeviceGroupIOModel
    {
        #region Properties

        /// <summary>
        /// 
        /// </summary>
        public int DeviceGroupID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string DeviceGroupName { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string Description { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public int? RoomObjectType { get; set; }

        #endregion
    }
}
