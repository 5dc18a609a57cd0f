namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// 
    /// </summary>
    public class DeviceMDLogGroupIOModel
    {
        #region Properties

        /// <summary>
        /// 
        /// </summary>
        public int DeviceMDLogGroupID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int DeviceID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int? LocationID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int? BuildingID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int? FloorID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int? RoomID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int? DepartmentID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int? EmployeeID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int? ResponsibleEmployeeID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string ResponsibleEmployeeName { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string CostUnit { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public int? CostCenterID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public long? BudgetID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public DateTime? LastUpdate { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public DateTime? MovedAt { get; set; }

        #endregion
    }
}
