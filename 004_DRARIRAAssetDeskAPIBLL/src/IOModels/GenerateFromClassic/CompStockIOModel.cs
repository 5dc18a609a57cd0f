/*
 * Holds one stock entry for a required article and room, with an optional vendor, amounts, last
 * purchase price and date, bin location and audit fields.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
	#region Requests

	#endregion
	public class CompStockIOModel
	{
		#region ViewModelFields
		public int CompStockID { get; set; }
		public int ArticleID { get; set; }
		public int RoomID { get; set; }
		public int? VendorID { get; set; }
		/// <summary>
		/// Amount and ReservedAmount are double? and can hold fractional quantities; nothing here
		/// bounds ReservedAmount by Amount.
		/// </summary>
		public double? Amount { get; set; }
		public decimal? LastUnitPrice { get; set; }
		public DateTime? LastPurchaseDate { get; set; }
		public DateTime LastUpdate { get; set; }
		public string BinLocation { get; set; } = string.Empty;
		public double? ReservedAmount { get; set; }
		public bool? IsUsed { get; set; } = false;
		public string ArticleNoExt { get; set; } = string.Empty;
		public string LastUpdateUser { get; set; } = string.Empty;
		public string LastUpdateLogOnUser { get; set; } = string.Empty;
		#endregion
	}

}
