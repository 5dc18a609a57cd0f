/*
 * Holds one budget with its investment number, texts and active flag, optional links to a company
 * code, cost center and cost type, and last-change audit fields.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{

	public class BudgetIOModel
	{
		#region ViewModelFields
		public long BudgetID { get; set; }
		public string InvestmentNumber { get; set; } = string.Empty;
		public string Caption { get; set; } = string.Empty;
		public string Description { get; set; } = string.Empty;
		public bool IsActive { get; set; } = true;
		public int? CompanyCodeID { get; set; }
		public int? CostCenterID { get; set; }
		/// <summary>
		/// BudgetCostTypeID is long? to match the long key in BudgetCostTypeIOModel, while the
		/// other links are int?.
		/// </summary>
		public long? BudgetCostTypeID { get; set; }
		public bool IsWarningExceeding { get; set; }
		public DateTime LastUpdate { get; set; }
		public string LastUpdateUser { get; set; } = string.Empty;
		public string LastUpdateLogOnUser { get; set; } = string.Empty;
		#endregion
	}

}
