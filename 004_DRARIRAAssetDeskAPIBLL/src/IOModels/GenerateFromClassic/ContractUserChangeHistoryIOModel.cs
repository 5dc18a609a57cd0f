/*
 * Holds a contract's fields in the same names and types as ContractIOModel, but without
 * ContractGroupID, PartnerRefType, PartnerRefID, CostCenterID, ContractType, RiskClass,
 * ContractStatus, any of the unit fields or the display names from linked records. The _Text
 * counterparts of those codes remain, so here the codes appear only as text. Like ContractIOModel,
 * it is a plain property bag with no logic.
 */
using System;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
	public class ContractUserChangeHistoryIOModel
	{
		#region fields
		#region ViewModelFields
		/// <summary>
		/// ContractID is the only ID kept, so a row can be matched to its contract but not, by ID
		/// alone, to its group, partner or cost center.
		/// </summary>
		public int ContractID { get; set; }
		public string InventoryNo { get; set; } = string.Empty;
		public string ContractNo { get; set; } = string.Empty;
		public string BookingNo { get; set; } = string.Empty;
		public string Description { get; set; } = string.Empty;
		public string Remark { get; set; } = string.Empty;
		public string PartnerContactName { get; set; } = string.Empty;
		public string PartnerContactPhone { get; set; } = string.Empty;
		public string CourtJury { get; set; } = string.Empty;
		public string SLAResponseTimes { get; set; } = string.Empty;
		public decimal? ContractValue { get; set; }
		public bool IsAutoCalcContractValue { get; set; }
		public decimal? PaymentValueCurrentYear { get; set; }
		public double? TaxRate { get; set; }
		public bool LockAutoTaxRate { get; set; }
		public bool IsAutoCalcPaymentValueCurrentYear { get; set; }
		/// <summary>
		/// SignedAt, ValidFrom and LastUpdate are the only non-nullable dates and read
		/// DateTime.MinValue when unset.
		/// </summary>
		public DateTime SignedAt { get; set; }
		public DateTime ValidFrom { get; set; }
		/// <summary>
		/// Period counts are kept without their units, so a value such as 12 cannot be read as
		/// months or years from this class alone; the unit survives only in PeriodUnit_Text and its
		/// siblings below.
		/// </summary>
		public int? ContractPeriod { get; set; }
		public DateTime? ValidTo { get; set; }
		public int? ExtContractPeriod { get; set; }
		public bool AutoExtPeriod { get; set; }
		public int? CurrentExtContractPeriod { get; set; }
		public int? EndCancelPeriod { get; set; }
		public DateTime? EndCancelPeriodDate { get; set; }
		public bool EndReminding { get; set; }
		public int? EndRemindPeriod { get; set; }
		public DateTime? EndRemindDate { get; set; }
		public bool PersonalizedReminding { get; set; }
		public int? WarrantyPeriod { get; set; }
		public DateTime? WarrantyTo { get; set; }
		public bool WarrReminding { get; set; }
		public int? WarrRemindPeriod { get; set; }
		public DateTime? WarrRemindDate { get; set; }
		public string FilePlace { get; set; } = string.Empty;
		public string UseLimitation { get; set; } = string.Empty;
		public string LicenseModel { get; set; } = string.Empty;
		public int? Licensetype { get; set; }
		public int? LicenseQuantity { get; set; }
		public string CustomerNo { get; set; } = string.Empty;
		public string Product { get; set; } = string.Empty;
		public string Type { get; set; } = string.Empty;
		public string BandWidthUp { get; set; } = string.Empty;
		public string BandWidthDown { get; set; } = string.Empty;
		public string Utilization { get; set; } = string.Empty;
		public string Terminal { get; set; } = string.Empty;
		public string MobileNo { get; set; } = string.Empty;
		public string MobileProvider { get; set; } = string.Empty;
		public string MobileTariff { get; set; } = string.Empty;
		public string MobileContractType { get; set; } = string.Empty;
		public int? CurrentContractPeriodDays { get; set; }
		public bool IsRefreshCashFlow { get; set; }
		public DateTime LastUpdate { get; set; }
		public string LastUpdateUser { get; set; } = string.Empty;
		public string LastUpdateLogOnUser { get; set; } = string.Empty;
		#endregion
		#region Additional Properties
		/// <summary>
		/// Unlike the strings above, which start empty, these have no initializer and are null
		/// until set.
		/// </summary>
		public decimal? ContractValueWithTax { get; set; }
		public decimal? PaymentValueCurrentYearWithTax { get; set; }
		/// <summary>
		/// ContractType_Text through PartnerRefType_Text keep their names from ContractIOModel but
		/// have no int code beside them here.
		/// </summary>
		public string ContractType_Text { get; set; }
		public string RiskClass_Text { get; set; }
		public string ContractStatus_Text { get; set; }
		public string PeriodUnit_Text { get; set; }
		public string EndCancelUnit_Text { get; set; }
		public string EndRemindUnit_Text { get; set; }
		public string WarrantyUnit_Text { get; set; }
		public string WarrRemindUnit_Text { get; set; }
		public string Partner_Text { get; set; }
		public string PartnerRefType_Text { get; set; }
		#endregion
		#endregion
	}
}
