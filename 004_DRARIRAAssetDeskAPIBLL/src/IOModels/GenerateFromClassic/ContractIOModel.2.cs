/*
 * Holds one contract as a flat record: identity and texts, partner and cost-center links, int
 * codes for type, risk class and status, value and tax fields, and the validity, extension,
 * cancellation, reminder and warranty periods with their units and dates, plus license, line and
 * mobile details. A second region adds display data: values with tax, names from linked records,
 * duration strings and a _Text string beside each int code. The class has no logic, so nothing
 * here derives dates from periods or display strings from codes; whoever fills an instance must
 * keep them consistent.
 */
using System.Diagnostics.Contracts;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
	#region Requests



	#endregion
	#region Responses

	#endregion

	public class ContractIOModel
	{
		#region ViewModelFields
		/// <summary>
		/// ContractGroupID is a plain int, so a contract always carries a group value, 0 when
		/// unset.
		/// </summary>
		public int ContractID { get; set; }
		public int ContractGroupID { get; set; }
		public string InventoryNo { get; set; } = string.Empty;
		public string ContractNo { get; set; } = string.Empty;
		public string BookingNo { get; set; } = string.Empty;
		public string Description { get; set; } = string.Empty;
		public string Remark { get; set; } = string.Empty;
		public string PartnerContactName { get; set; } = string.Empty;
		public string PartnerContactPhone { get; set; } = string.Empty;
		/// <summary>
		/// PartnerRefType is a plain int while PartnerRefID is int?, so a type code can be present
		/// with no ID.
		/// </summary>
		public int PartnerRefType { get; set; }
		public int? PartnerRefID { get; set; }
		public int? CostCenterID { get; set; }
		public string CourtJury { get; set; } = string.Empty;
		public string SLAResponseTimes { get; set; } = string.Empty;
		public int ContractType { get; set; }
		public int RiskClass { get; set; }
		public int ContractStatus { get; set; }
		public decimal? ContractValue { get; set; }
		public bool IsAutoCalcContractValue { get; set; }
		public decimal? PaymentValueCurrentYear { get; set; }
		public double? TaxRate { get; set; }
		public bool LockAutoTaxRate { get; set; }
		public bool IsAutoCalcPaymentValueCurrentYear { get; set; }
		/// <summary>
		/// SignedAt and ValidFrom are non-nullable and read DateTime.MinValue when unset, whereas
		/// ValidTo and the later dates are nullable.
		/// </summary>
		public DateTime SignedAt { get; set; }
		public DateTime ValidFrom { get; set; }
		/// <summary>
		/// Each period pairs an int? count with a unit code; PeriodUnit, ExtPeriodUnit,
		/// EndRemindUnit, WarrantyUnit and WarrRemindUnit are plain ints, but CurrentExtPeriodUnit
		/// and EndCancelUnit are int?, so only those two units can be null.
		/// </summary>
		public int? ContractPeriod { get; set; }
		public int PeriodUnit { get; set; }
		public DateTime? ValidTo { get; set; }
		public int? ExtContractPeriod { get; set; }
		public int ExtPeriodUnit { get; set; }
		public bool AutoExtPeriod { get; set; }
		public int? CurrentExtContractPeriod { get; set; }
		public int? CurrentExtPeriodUnit { get; set; }
		public int? EndCancelPeriod { get; set; }
		public int? EndCancelUnit { get; set; }
		public DateTime? EndCancelPeriodDate { get; set; }
		/// <summary>
		/// Each reminder block has a plain bool switch, an int? period, a unit and a nullable date;
		/// nothing in this class ties the date to the switch.
		/// </summary>
		public bool EndReminding { get; set; }
		public int? EndRemindPeriod { get; set; }
		public int EndRemindUnit { get; set; }
		public DateTime? EndRemindDate { get; set; }
		public bool PersonalizedReminding { get; set; }
		public int? WarrantyPeriod { get; set; }
		public int WarrantyUnit { get; set; }
		public DateTime? WarrantyTo { get; set; }
		public bool WarrReminding { get; set; }
		public int? WarrRemindPeriod { get; set; }
		public int WarrRemindUnit { get; set; }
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
		/// These additional properties have no initializer, so each is null until set, unlike the
		/// empty-string defaults above.
		/// </summary>
		public decimal? ContractValueWithTax { get; set; }
		public decimal? PaymentValueCurrentYearWithTax { get; set; }
		public string ContractGroupName { get; set; }
		public string ResponsibleEmployee { get; set; }
		public string Partner { get; set; }
		public string Contract_ContractDuration { get; set; }
		public string Contract_CurrentExtDuration { get; set; }
		public string Contract_ExtContract { get; set; }
		public string Contract_EndRemind { get; set; }
		public string Contract_Warranty { get; set; }
		public string Contract_WarrRemind { get; set; }
		public string CostCenterName { get; set; }
		public string CostCenterDescription { get; set; }
		public string CompanyCodeCode { get; set; }
		public int? CompanyCodeID { get; set; }
		public string CompanyCodeName { get; set; }
		public string CompanyCodeDescription { get; set; }
		public int? AbstractRight { get; set; }
		public string CountContractMemo { get; set; }
		/// <summary>
		/// Each _Text string sits beside the int code of the same stem, such as ContractType and
		/// ContractType_Text; the class does not fill one from the other.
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
	}
}
