/*
 * Holds one log group row as a settable data object with no logic. ParentLogGroupID and the Ref
 * fields are nullable ints that start null, and the nullable flags start false rather than null.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// Io Model for the table "LogGroups" 
    /// </summary>
    public class LogGroupIOModel
    {
        public int LogGroupID { get; set; } = 0;
        public string GroupName { get; set; } = string.Empty;
        public bool? IsLocked { get; set; } = false;
        public bool? CanDelete { get; set; } = false;
        public int? ParentLogGroupID { get; set; } = null;
        public int? RefID { get; set; } = null;
        public int? RefType { get; set; } = null;
        public int? RefSubtype { get; set; } = null;
        public int? RefStatus { get; set; } = null;
        public int? RefSubGrouptype { get; set; } = null;
        public int? DeviceMDLogGroupID { get; set; } = null;
        public bool? IsObjectMultiAllocated { get; set; } = false;
        public bool? IsPhys { get; set; } = false;
        public bool? IsNWElement { get; set; } = false;
        public int? CompanyCodeID { get; set; } = null;
        public int? DevicePercent { get; set; } = null;
        /// <summary>
        /// CreateDate and LastMoveDate are nullable, while LastUpdate below is not and holds
        /// DateTime.MinValue until it is set.
        /// </summary>
        public DateTime? CreateDate { get; set; } = null;
        public string CreateBy { get; set; } = string.Empty;
        public DateTime? LastMoveDate { get; set; } = null;
        public string MovedBy { get; set; } = string.Empty;
        public DateTime LastUpdate { get; set; }
        /// <summary>
        /// A plain settable flag that starts false; nothing in this class derives it from other
        /// groups.
        /// </summary>
        public bool HasChild { get; set; } = false;

    }
}
