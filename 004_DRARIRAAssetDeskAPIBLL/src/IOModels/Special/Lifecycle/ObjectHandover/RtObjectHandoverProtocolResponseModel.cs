/*
 * Describes one row of the object handover protocol report. It holds protocol identity and a
 * parent link, the referenced object type and subtype, the employees involved, and print and
 * receipt state. Display strings follow for the object, the people, the reason and the process. It
 * extends RtReportBranchToTargetResponseModel, which adds the log group and connected node fields.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;
using System;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special.Lifecycle.ObjectHandover
{
    public class RtObjectHandoverProtocolResponseModel : RtReportBranchToTargetResponseModel
    {
        #region === REM ===
        public int ObjectHandoverProtocolID { get; set; }
        /// <summary>
        /// This is nullable, so a protocol can have no parent ID.
        /// </summary>
        public int? ParentObjectHandoverProtocolID { get; set; }
        /// <summary>
        /// Type of entity - AD.ProtocolDeviceType
        /// </summary>
        public int RefType { get; set; }
	    public int ObjectHandoverProtocolTargetType { get; set; }
	    public int RefSubtype { get; set; }
	    public int EmployeeID { get; set; }
	    public int? ByEmployeeID { get; set; }
	    public bool IsPrinted { get; set; }
        public long? ObjectHandoverProtocolReceiptID { get; set; }
        public string ObjectHandoverProtocolReceiptFileName { get; set; }
        public string ObjectHandoverProtocolReceiptFilePathName { get; set; }
        /// <summary>
        /// The receipt flag and both status codes are nullable, so null stays distinct from false
        /// or 0.
        /// </summary>
        public bool? ExistsReceipt { get; set; }
        public int? ReceiptStatusReceipt { get; set; }
        public int? ReceiptStatusEmail { get; set; }
        #endregion

        /// <summary>
        /// This and the display strings after it default to String.Empty, so they are never null
        /// when unset. The Process fields further down have no initializer and start as null.
        /// </summary>
        public string InventoryNo { get; set; } = String.Empty;

        public string RefName { get; set; } = String.Empty;
        
        public string RefSubtypeName { get; set; } = String.Empty;

        /// <summary>
        /// Model. If TypeOfObjectHandoverProtocol == PC => ProdFullname
        /// </summary>
        public string Model { get; set; } = String.Empty;

        public string SerialNo { get; set; } = String.Empty;

        public string SerialNoChassis { get; set; } = String.Empty;

        public string GroupName { get; set; } = String.Empty;

        public string Department { get; set; } = String.Empty;

        public string Employee { get; set; } = String.Empty;

        public string Reason { get; set; } = String.Empty;

        public string ByEmployee { get; set; } = String.Empty;

        public string ByEmployeeDepartment { get; set; } = String.Empty;

        public string ProcessNumber { get; set; }

        public string ProcessCaption { get; set; }

        public string ProcessCostCenter { get; set; }

        public string ProcessDescription { get; set; }

        public DateTime? CreateDate { get; set; }
    }
}
