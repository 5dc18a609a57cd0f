/*
 * Holds one complaint: number, dates, reason, description, status and reminder date, with optional
 * links to a purchase order, employee and device.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
	#region Responses



	#endregion
	public class ComplaintIOModel
	{
		#region ViewModelFields
		public int ComplaintID { get; set; }
		public int? PurchaseOrderID { get; set; }
		public int? EmployeeID { get; set; }
		public int? DeviceID { get; set; }
		public string ComplaintNo { get; set; } = string.Empty;
		public DateTime? ComplaintDate { get; set; }
		public DateTime? ComplaintFinishedDate { get; set; }
		public string ComplaintReason { get; set; } = string.Empty;
		public string Description { get; set; } = string.Empty;
		/// <summary>
		/// ComplaintStatus is an int? code, so null is distinct from every numeric value; the codes
		/// are not defined here.
		/// </summary>
		public int? ComplaintStatus { get; set; }
		public DateTime? ReminderDate { get; set; }
		public DateTime LastUpdate { get; set; }
		public string LastUpdateUser { get; set; } = string.Empty;
		public string LastUpdateLogOnUser { get; set; } = string.Empty;
		#endregion
	}

}
