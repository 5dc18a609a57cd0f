/*
 * Holds one numbering range's settings as settable properties with no logic: prefix and postfix
 * text, optional group and type links, range bounds and step, digit count and flags.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
	public class AssetNumberIOModel
	{
		public int AssetNumberID { get; set; }
		public string Description { get; set; } = string.Empty;
		public string Prefix { get; set; } = string.Empty;
		public string Postfix { get; set; } = string.Empty;
		public int? DeviceGroupID { get; set; }
		public int? DeviceTypeID { get; set; }
		public int? ContractGroupID { get; set; }
		public int? ArticleGroupID { get; set; }
		public int? CurrentNumber { get; set; }
		public int NumberFrom { get; set; }
		public int NumberTo { get; set; }
		public int NumberStep { get; set; }
		public int? Digits { get; set; }
		public bool Rolling { get; set; }
		/// <summary>
		/// IsActive starts true, while Rolling starts false and the range ints start at 0.
		/// </summary>
		public bool IsActive { get; set; } = true;
		public int AssetNumberType { get; set; }
	}

}
