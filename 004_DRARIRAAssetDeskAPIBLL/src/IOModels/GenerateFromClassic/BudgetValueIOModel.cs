/*
 * Holds one amount recorded against a budget through the required BudgetID, with an optional cost
 * center and an open-ended validity window.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{

	public class BudgetValueIOModel
	{
		#region ViewModelFields
		public long BudgetValueID { get; set; }
		public long BudgetID { get; set; }
		public string OrderNumber { get; set; } = string.Empty;
		public int? CostCenterID { get; set; }
		public DateTime? ValidFrom { get; set; }
		public DateTime? ValidTo { get; set; }
		/// <summary>
		/// Value is decimal but TaxRate is double, so combining them needs an explicit cast in C#.
		/// </summary>
		public decimal Value { get; set; }
		public double TaxRate { get; set; }
		public DateTime LastUpdate { get; set; }
		public string LastUpdateUser { get; set; } = string.Empty;
		public string LastUpdateLogOnUser { get; set; } = string.Empty;
		#endregion
	}

}
