/*
 * Carries one KPI history row of a device as a settable data object with no logic. All ids are
 * 64-bit, the four state fields start at 0, and the optional links and Age start null.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// Io Model for the table "KPI_History" 
    /// </summary>
    public class KPIHistoryIOModel
    {
        public long KPIHistoryID { get; set; } = 0;
        public long DeviceID { get; set; } = 0;
        public long ObjectTypeID { get; set; } = 0;
        public long? CostCenterID { get; set; } = null;
        public long? LocationID { get; set; } = null;
        public long? CompanyCodeID { get; set; } = null;
        public int? Age { get; set; } = null;
        public int AuditState { get; set; } = 0;
        public int InventoryState { get; set; } = 0;
        public int WarrantyState { get; set; } = 0;
        public int MaintenanceState { get; set; } = 0;
        /// <summary>
        /// Has no initializer, so it holds DateTime.MinValue until it is set.
        /// </summary>
        public DateTime CreateDate { get; set; }
    }
}
