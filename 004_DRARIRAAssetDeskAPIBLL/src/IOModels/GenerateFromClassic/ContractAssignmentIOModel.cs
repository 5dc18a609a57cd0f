/*
 * Holds one link from a contract to another record, given by a type code and a long ID, and a
 * batch of rows to update, rows to add and ints to delete.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
	#region Requests



	#endregion
	#region Responses

	#endregion

	public class ContractAssignmentIOModel
	{
		#region ViewModelFields
		public int ContractAssignmentID { get; set; }
		public int ContractID { get; set; }
		public int AssignRefType { get; set; }
		public long AssignRefID { get; set; }
		public int? SortNo { get; set; }
		public DateTime LastUpdate { get; set; }
		public string LastUpdateUser { get; set; } = string.Empty;
		public string LastUpdateLogOnUser { get; set; } = string.Empty;
		#endregion
	}
	public class ContractAssignmentUpdateModel
	{
		#region ViewModelFields
		/// <summary>
		/// The three lists have no initializer, so each is null until set and must be checked
		/// before enumerating.
		/// </summary>
		public List<ContractAssignmentIOModel> contractAssignmentList_Update { get; set; }
		public List<ContractAssignmentIOModel> contractAssignmentList_Add { get; set; }
		public List<int> contractAssignmentList_Delete { get; set; }
		#endregion
	}
}
