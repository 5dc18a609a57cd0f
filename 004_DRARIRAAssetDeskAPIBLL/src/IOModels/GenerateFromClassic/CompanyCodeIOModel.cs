/*
 * Holds two shapes of a company code: a full record with identity, payment and bank details, role
 * flags, last run dates, invoicing settings and location, and a short list form with only the ID,
 * code and name. Neither has logic; both are plain settable properties.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
	#region Responses
	#endregion
	public class CompanyCodeIOModel
	{
		#region ViewModelFields
		public int CompanyCodeID { get; set; }
		public string CompanyCodeCode { get; set; } = string.Empty;
		public string CompanyCodeName { get; set; } = string.Empty;
		public string CompanyCodeDescription { get; set; } = string.Empty;
		public int? RegionID { get; set; }
		public string CurrencyCode { get; set; } = string.Empty;
		public int? TermsOfPaymentID { get; set; }
		public string ExternalNo { get; set; } = string.Empty;
		public string DebitorNumber { get; set; } = string.Empty;
		/// <summary>
		/// The role flags are bool? starting at false, while SystemEntry and HasSaleTax are plain
		/// bools.
		/// </summary>
		public bool? IsAssetManagement { get; set; } = false;
		public bool? IsSeller { get; set; } = false;
		public bool? IsAgent { get; set; } = false;
		public bool SystemEntry { get; set; } = false;
		public bool? IsDirectDebit { get; set; } = false;
		public string Remittee { get; set; } = string.Empty;
		public string IBAN { get; set; } = string.Empty;
		public string BIC { get; set; } = string.Empty;
		public string Institute { get; set; } = string.Empty;
		public string MandateReferenceNo { get; set; } = string.Empty;
		public string CreditorNo { get; set; } = string.Empty;
		public string Notice { get; set; } = string.Empty;
		public DateTime? LastAFARunDate { get; set; }
		public DateTime? LastLeasingRunDate { get; set; }
		public DateTime? LastCostCalculationRunDate { get; set; }
		public double? CostCalculationPriceMarkup { get; set; }
		/// <summary>
		/// DebitorTaxID has no initializer, so unlike its neighbours it is null until set.
		/// </summary>
		public string DebitorTaxID { get; set; }
		/// <summary>
		/// These three type fields are plain int codes starting at 0; their meanings are not
		/// defined in this class.
		/// </summary>
		public int DebitorType { get; set; } = 0;
		public int InvoicingType { get; set; } = 0;
		public int BillingOfServiceType { get; set; } = 0;
		public int? CostCenterID { get; set; }
		public DateTime LastUpdate { get; set; }
		public string LastUpdateUser { get; set; } = string.Empty;
		public string LastUpdateLogOnUser { get; set; } = string.Empty;
		public int? CountryID { get; set; }
		public bool HasSaleTax { get; set; }
		public string City { get; set; } = string.Empty;
		public string CountryName { get; set; } = string.Empty;
		#endregion
	}
	/// <summary>
	/// List form carrying just the three fields that also head CompanyCodeIOModel, with the same
	/// types and empty-string defaults.
	/// </summary>
	public class CompanyCodeListIOModel
	{
		#region ViewModelFields
		public int CompanyCodeID { get; set; }
		public string CompanyCodeCode { get; set; } = string.Empty;
		public string CompanyCodeName { get; set; } = string.Empty;
		#endregion
	}

}
