/*
 * Defines three data holders for handover protocols. The first is the full protocol record. The
 * second is a lookup request by reference ID and parent protocol. The third is a save request
 * carrying device IDs, a log group and a return flag.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class ObjectHandoverProtocolIOModel
    {
        public int ObjectHandoverProtocolID { get; set; }
        /// <summary>
        /// This is a nullable link to another protocol of the same type, and it is null when no
        /// parent is set.
        /// </summary>
        public int? ParentObjectHandoverProtocolID { get; set; }
        public int RefType { get; set; }
        public int RefID { get; set; }
        public int RefSubtype { get; set; }
        public string InventoryNo { get; set; } = string.Empty;
        public string RefName { get; set; } = string.Empty;
        public string RefSubtypeName { get; set; } = string.Empty;
        public string Model { get; set; } = string.Empty;
        public string SerialNo { get; set; } = string.Empty;
        public string SerialNoChassis { get; set; } = string.Empty;
        public string GroupName { get; set; } = string.Empty;
        public string Department { get; set; } = string.Empty;
        /// <summary>
        /// EmployeeID is required while ByEmployeeID is optional. The name and department strings
        /// are stored beside these IDs and are not looked up from them here.
        /// </summary>
        public int EmployeeID { get; set; }
        public string Employee { get; set; } = string.Empty;
        public string Reason { get; set; } = string.Empty;
        public int? ByEmployeeID { get; set; }
        public string ByEmployee { get; set; } = string.Empty;
        public string ByEmployeeDepartment { get; set; } = string.Empty;
        public bool IsPrinted { get; set; }
        public DateTime CreateDate { get; set; }
        public string CreateUser { get; set; } = string.Empty;
        public string CreateLogOnUser { get; set; } = string.Empty;
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; } = string.Empty;
        public string LastUpdateLogOnUser { get; set; } = string.Empty;
        /// <summary>
        /// All RVP-prefixed members are nullable, so a protocol can exist without any of them.
        /// </summary>
        public long? RVPReservationID { get; set; }
        public long? RVPReservationItemID { get; set; }
        public int? RVPLogGroupIDSourceForHandover { get; set; }
        public DateTime? RVPPickupDate { get; set; }
        public DateTime? RVPReturnDate { get; set; }
    }
    /// <summary>
    /// Both filters are nullable, and the class does not require either one to be set.
    /// </summary>
    public class GetHandoverProtocolIOModel
    {
        public int? RefID { get; set; }
        public int? ParentObjectHandoverProtocolID { get; set; }
    }
    public class SaveHandoverProtocolIOModel
    {
        /// <summary>
        /// LstDeviceIDs has no initializer, so it can be null as well as empty.
        /// </summary>
        public List<long>? LstDeviceIDs { get; set; }
        public long? LogGroupID { get; set; }
        /// <summary>
        /// IsReturn is a plain bool and is false unless a caller sets it.
        /// </summary>
        public bool IsReturn { get; set; }
    }


}
