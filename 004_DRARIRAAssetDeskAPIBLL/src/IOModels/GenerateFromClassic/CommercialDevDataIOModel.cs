/*
 * Holds the commercial data of one device in a single flat record: identifying numbers, purchase
 * and delivery data, warranty and maintenance end dates with reminder settings, two cost blocks
 * prefixed AFA and Leasing, value figures, contact and order references, and audit fields. It has
 * no methods; every member is an auto-property, the strings start empty, and every number and date
 * except CommercialDevDataID and LastUpdate is nullable, so an unset value stays null instead of 0
 * or DateTime.MinValue.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
	#region Requests

	#endregion
	#region Responses

	#endregion
	public class CommercialDevDataIOModel
	{
		#region ViewModelFields
		public int CommercialDevDataID { get; set; }
		/// <summary>
		/// DeviceID is nullable, so a record can exist with no device linked.
		/// </summary>
		public int? DeviceID { get; set; }
		public string InventoryNo { get; set; } = string.Empty;
		public string AssetNo { get; set; } = string.Empty;
		public string Description { get; set; } = string.Empty;
		public string ArticleNo { get; set; } = string.Empty;
		public string ManuPartNumber { get; set; } = string.Empty;
		public int? VendorID { get; set; }
		public int? ArticleID { get; set; }
		public int? PriceListID { get; set; }
		public int? FinanceTypeID { get; set; }
		public int? ServiceTypeID { get; set; }
		public DateTime? PurchaseDate { get; set; }
		public DateTime? DeliveryDate { get; set; }
		public decimal? PurchasePrice { get; set; }
		/// <summary>
		/// TaxRate is double? while prices are decimal?, so arithmetic between them needs an
		/// explicit cast as well as a null check.
		/// </summary>
		public double? TaxRate { get; set; }
		public bool LockAutoTaxRate { get; set; }
		public DateTime? OutDate { get; set; }
		public DateTime? WarrantyEnd { get; set; }
		public DateTime? WarrantyEndRemindDate { get; set; }
		/// <summary>
		/// The reminder flags are bool? yet start as false, so they are null only when a caller
		/// sets null.
		/// </summary>
		public bool? IsWarrantyEndReminding { get; set; } = false;
		public DateTime? MaintenanceEnd { get; set; }
		public DateTime? MaintenanceEndRemindDate { get; set; }
		public bool? IsMaintenanceEndReminding { get; set; } = false;
		/// <summary>
		/// AFAActiv and LeasingActiv are plain bools defaulting to false, while the fields of each
		/// block stay nullable whatever the flag says; nothing in this class keeps them in step.
		/// </summary>
		public bool AFAActiv { get; set; }
		public decimal? AFABasicprice { get; set; }
		public int? AFAUsingPeriod { get; set; }
		public DateTime? AFAStartDate { get; set; }
		public DateTime? AFAEndDate { get; set; }
		public string AFAAccount { get; set; } = string.Empty;
		public int? AFADifferingCostCenterID { get; set; }
		public int? AFADifferingRefID { get; set; }
		public bool? AFAIsBookDiffering { get; set; } = false;
		public int? AFADifferingRefType { get; set; }
		public bool LeasingActiv { get; set; }
		public int? LeasingVendorID { get; set; }
		public int? LeasingPeriod { get; set; }
		public decimal? LeasingDownPayment { get; set; }
		public decimal? LeasingRate { get; set; }
		public DateTime? LeasingStartDate { get; set; }
		public DateTime? LeasingEndDate { get; set; }
		public double? Leasingfactor { get; set; }
		public decimal? LeasingBasicprice { get; set; }
		public decimal? LeasingRemainValue { get; set; }
		public DateTime? LeasingCalculatedTo { get; set; }
		public string LeasingAccount { get; set; } = string.Empty;
		public decimal? DailyValue { get; set; }
		public decimal? MonthlyValue { get; set; }
		public decimal? ChargedValue { get; set; }
		public decimal? CreditValue { get; set; }
		public int? ContactPersonID { get; set; }
		/// <summary>
		/// The contact person's name, title and phone are held as separate text beside
		/// ContactPersonID; nothing in this class keeps them matched to that link.
		/// </summary>
		public string ContactPersonName { get; set; } = string.Empty;
		public string ContactPersonTitle { get; set; } = string.Empty;
		public string ContactPersonPhone { get; set; } = string.Empty;
		public int? PurchaseOrderID { get; set; }
		public int? PurchaseOrderItemID { get; set; }
		public string OrderNumber { get; set; } = string.Empty;
		public string ExtOrderNumber { get; set; } = string.Empty;
		public int? SaleOrderID { get; set; }
		public string SaleOrderNumber { get; set; } = string.Empty;
		public string DeliveryNote { get; set; } = string.Empty;
		public DateTime? InvoiceDate { get; set; }
		public string InvoiceNo { get; set; } = string.Empty;
		public decimal? MonthlyCosts { get; set; }
		public string ExternalNo { get; set; } = string.Empty;
		public DateTime LastUpdate { get; set; }
		public string LastUpdateUser { get; set; } = string.Empty;
		public string LastUpdateLogOnUser { get; set; } = string.Empty;
		#endregion
	}

}
