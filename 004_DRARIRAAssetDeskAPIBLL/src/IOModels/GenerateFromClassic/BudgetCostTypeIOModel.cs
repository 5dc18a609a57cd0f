/*
 * Holds one budget cost type: number, caption, description, an active flag that starts true, and
 * last-change audit fields, with every string starting empty rather than null.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{

	public class BudgetCostTypeIOModel
	{
		#region ViewModelFields
		public long BudgetCostTypeID { get; set; }
		public string Number { get; set; } = string.Empty;
		public string Caption { get; set; } = string.Empty;
		public string Description { get; set; } = string.Empty;
		public bool IsActive { get; set; } = true;
		public DateTime LastUpdate { get; set; }
		public string LastUpdateUser { get; set; } = string.Empty;
		public string LastUpdateLogOnUser { get; set; } = string.Empty;
		#endregion
	}

}
