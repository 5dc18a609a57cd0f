/*
 * Holds one row keyed by MASTERKEY, with a nullable PARENTKEY, caption, group and contract IDs,
 * numbers, AbstractRight and a CSS class; MASTERKEY alone starts empty, the other strings null.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
	public class ContractTreeData
	{
		#region properties
		public string MASTERKEY { get; set; } = string.Empty;
		public string? PARENTKEY { get; set; }
		public string? Caption { get; set; }
		public int ContractGroupID { get; set; }
		public int ContractID { get; set; }
		public string? InventoryNo { get; set; }
		public string? ContractNo { get; set; }
		public int? AbstractRight { get; set; }
		public string? CssClass { get; set; }
		#endregion

	}
}
