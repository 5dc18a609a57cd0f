using System;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// 
    /// </summary>
    public class DeviceInvIOModel
    {
        #region Properties

        /// <summary>
        /// 
        /// </summary>
        public int DeviceInvID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int? DeviceID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int? InvStatus { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string LogGroup { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string InvGroupLocation { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string InvGroupBuilding { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string InvGroupFloor { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string InvGroupRoom { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string InvGroupDepartment { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string InvGroupEmployee { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string InvGroupLocationBefore { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string InvGroupBuildingBefore { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string InvGroupFloorBefore { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string InvGroupRoomBefore { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string InvGroupDepartmentBefore { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string InvGroupEmployeeBefore { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public DateTime? InventoryDate { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string InvEmployee { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string InvNotice { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public DateTime? LastUpdate { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string LastUpdateUser { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string LastUpdateLogOnUser { get; set; } = String.Empty;

        #endregion

    }
}
