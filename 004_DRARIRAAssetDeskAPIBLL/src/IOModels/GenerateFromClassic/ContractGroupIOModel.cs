/*
 * Holds one contract group with short name, description, optional type link, a SystemEntry flag
 * starting false and audit fields, plus an AbstractRight value in a separate region.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
	public class ContractGroupIOModel
	{
		#region ViewModelFields
		public int ContractGroupID { get; set; }
		public string ShortName { get; set; } = string.Empty;
		public string Description { get; set; } = string.Empty;
		public int? ContractGroupTypeID { get; set; }
		public bool? SystemEntry { get; set; } = false;
		public DateTime LastUpdate { get; set; }
		public string LastUpdateUser { get; set; } = string.Empty;
		public string LastUpdateLogOnUser { get; set; } = string.Empty;
		#endregion
		#region Additional Properties
		public int? AbstractRight { get; set; }
		#endregion
	}

}
