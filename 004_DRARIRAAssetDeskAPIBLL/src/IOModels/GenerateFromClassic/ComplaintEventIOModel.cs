/*
 * Holds one dated event in a complaint's history, tied to it by the required ComplaintID, with a
 * comment, the event's user text and audit fields.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
	#region Responses

	#endregion
	public class ComplaintEventIOModel
	{
		#region ViewModelFields
		public int ComplaintEventID { get; set; }
		public int ComplaintID { get; set; }
		public DateTime ComplaintEventDate { get; set; }
		public string ComplaintEventComment { get; set; } = string.Empty;
		public string ComplaintEventUser { get; set; } = string.Empty;
		public DateTime LastUpdate { get; set; }
		public string LastUpdateUser { get; set; } = string.Empty;
		public string LastUpdateLogOnUser { get; set; } = string.Empty;
		#endregion
	}

}
