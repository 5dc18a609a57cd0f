/*
 * Holds one reminder entry for a contract: title, description, reminder date, auto-extend and
 * personalized flags, email addresses and audit fields.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
	#region Responses



	#endregion
	public class ContractAppointmentIOModel
	{
		#region ViewModelFields
		public int ContractAppointmentID { get; set; }
		public int ContractID { get; set; }
		public string Title { get; set; } = string.Empty;
		/// <summary>
		/// Description and EmailAddresses have no initializer and are null until set, unlike Title.
		/// </summary>
		public string Description { get; set; }
		public DateTime RemindDate { get; set; }
		public bool? AutoExtend { get; set; } = false;
		public string EmailAddresses { get; set; }
		public bool? Personalized { get; set; } = false;
		public DateTime LastUpdate { get; set; }
		public string LastUpdateUser { get; set; } = string.Empty;
		public string LastUpdateLogOnUser { get; set; } = string.Empty;
		#endregion
	}

}
