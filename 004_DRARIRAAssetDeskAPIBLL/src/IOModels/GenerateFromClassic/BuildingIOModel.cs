/*
 * Holds one building with an optional location link, name, description, optional area and audit
 * fields.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{

	public class BuildingIOModel
	{
		#region ViewModelFields
		public int BuildingID { get; set; }
		public int? LocationID { get; set; }
		public string BuildingName { get; set; } = string.Empty;
		public string Description { get; set; } = string.Empty;
		public double? Space { get; set; }
		/// <summary>
		/// Unlike the other strings, StoreMovementReason has no initializer and is null until set.
		/// </summary>
		public string StoreMovementReason { get; set; }
		public DateTime LastUpdate { get; set; }
		public string LastUpdateUser { get; set; } = string.Empty;
		public string LastUpdateLogOnUser { get; set; } = string.Empty;
		#endregion
	}

}
