namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using System;
using System.Collections.Generic;
using System.Linq;

#if OTHER_COPY // ContractIOModel stands twice; the build uses the copy in ContractIOModel.2.cs
/// <summary>
/// Input/output shape of a contract. Nullable amounts and rates here are stored as 0 by ToContract.
/// </summary>
public class ContractIOModel
{
	public int ContractID { get; set; }

	public int ContractGroupID { get; set; }

	public int PartnerRefType { get; set; }

	public int? PartnerRefID { get; set; }

	public string? PartnerContactName { get; set; }

	public string? PartnerContactPhone { get; set; }

	public int CostCenterID { get; set; }

	public string? InventoryNo { get; set; }

	public string? ContractNo { get; set; }

	public string? BookingNo { get; set; }

	public string? Description { get; set; }

	public int ContractType { get; set; }

	public int RiskClass { get; set; }

	public int ContractStatus { get; set; }

	/// <summary>
	/// Null is stored as 0 on the way in.
	/// </summary>
	public decimal? ContractValue { get; set; }

	public bool IsAutoCalcContractValue { get; set; }

	public decimal PaymentValueCurrentYear { get; set; }

	/// <summary>
	/// Null is stored as 0 on the way in.
	/// </summary>
	public double? TaxRate { get; set; }

	public bool LockAutoTaxRate { get; set; }

	public bool IsAutoCalcPaymentValueCurrentYear { get; set; }

	public DateTime? SignedAt { get; set; }

	public DateTime? ValidFrom { get; set; }

	public int ContractPeriod { get; set; }

	public int PeriodUnit { get; set; }

	public DateTime? ValidTo { get; set; }

	public int ExtContractPeriod { get; set; }

	public int ExtPeriodUnit { get; set; }

	public bool AutoExtPeriod { get; set; }

	public int CurrentExtContractPeriod { get; set; }

	public int CurrentExtPeriodUnit { get; set; }

	public int EndCancelPeriod { get; set; }

	public int EndCancelUnit { get; set; }

	public DateTime? EndCancelPeriodDate { get; set; }

	public bool EndReminding { get; set; }

	public int EndRemindPeriod { get; set; }

	public int EndRemindUnit { get; set; }

	public DateTime? EndRemindDate { get; set; }

	public string? PersonalizedReminding { get; set; }

	public int WarrantyPeriod { get; set; }

	public int WarrantyUnit { get; set; }

	public DateTime? WarrantyTo { get; set; }

	public bool WarrReminding { get; set; }

	public int WarrRemindPeriod { get; set; }

	public int WarrRemindUnit { get; set; }

	public DateTime? WarrRemindDate { get; set; }

	public string? Remark { get; set; }

	public bool CourtJury { get; set; }

	public int? SLAResponseTimes { get; set; }

	public string? FilePlace { get; set; }

	public string? UseLimitation { get; set; }

	public string? LicenseModel { get; set; }

	public string? Licensetype { get; set; }

	public int? LicenseQuantity { get; set; }

	public int? CurrentContractPeriodDays { get; set; }

	public string? CustomerNo { get; set; }

	public string? Product { get; set; }

	public string? Type { get; set; }

	public int? BandWidthUp { get; set; }

	public int? BandWidthDown { get; set; }

	public int? Utilization { get; set; }

	public string? Terminal { get; set; }

	public string? MobileNo { get; set; }

	public string? MobileProvider { get; set; }

	public string? MobileTariff { get; set; }

	public int? MobileContractType { get; set; }

	public bool IsRefreshCashFlow { get; set; }

	public DateTime LastUpdate { get; set; }

	public string? LastUpdateUser { get; set; }

	public string? LastUpdateLogOnUser { get; set; }

	public decimal? ContractValueWithTax { get; set; }

	public decimal? PaymentValueCurrentYearWithTax { get; set; }

	/// <summary>
	/// Filled only when reading a list; it holds the enum name Vendor when PartnerRefType equals
	/// Vendor, and Employee for any other value.
	/// </summary>
	public string? PartnerRefType_Text { get; set; }
}
#endif

public static partial class Extensions
{
	/// <summary>
	/// Builds one output model per stored contract, in the input order; an empty list gives an
	/// empty list, and a null list throws from Select.
	/// </summary>
	public static List<ContractIOModel> ToContractIOModel(this List<Contract> entity)
	{
		// PartnerRefType_Text is set only by this method; the single-item converters and
		// ToContract never fill or read it, so it exists only on outgoing lists.
		return entity.Select(x => new ContractIOModel
		{
			ContractID = x.ContractID,
			ContractGroupID = x.ContractGroupID,
			PartnerRefType = x.PartnerRefType,
			PartnerRefID = x.PartnerRefID,
			PartnerContactName = x.PartnerContactName,
			PartnerContactPhone = x.PartnerContactPhone,
			CostCenterID = x.CostCenterID,
			InventoryNo = x.InventoryNo,
			ContractNo = x.ContractNo,
			BookingNo = x.BookingNo,
			Description = x.Description,
			ContractType = x.ContractType,
			RiskClass = x.RiskClass,
			ContractStatus = x.ContractStatus,
			ContractValue = x.ContractValue,
			IsAutoCalcContractValue = x.IsAutoCalcContractValue,
			PaymentValueCurrentYear = x.PaymentValueCurrentYear,
			TaxRate = x.TaxRate,
			LockAutoTaxRate = x.LockAutoTaxRate,
			IsAutoCalcPaymentValueCurrentYear = x.IsAutoCalcPaymentValueCurrentYear,
			SignedAt = x.SignedAt,
			ValidFrom = x.ValidFrom,
			ContractPeriod = x.ContractPeriod,
			PeriodUnit = x.PeriodUnit,
			ValidTo = x.ValidTo,
			ExtContractPeriod = x.ExtContractPeriod,
			ExtPeriodUnit = x.ExtPeriodUnit,
			AutoExtPeriod = x.AutoExtPeriod,
			CurrentExtContractPeriod = x.CurrentExtContractPeriod,
			CurrentExtPeriodUnit = x.CurrentExtPeriodUnit,
			EndCancelPeriod = x.EndCancelPeriod,
			EndCancelUnit = x.EndCancelUnit,
			EndCancelPeriodDate = x.EndCancelPeriodDate,
			EndReminding = x.EndReminding,
			EndRemindPeriod = x.EndRemindPeriod,
			EndRemindUnit = x.EndRemindUnit,
			EndRemindDate = x.EndRemindDate,
			PersonalizedReminding = x.PersonalizedReminding,
			WarrantyPeriod = x.WarrantyPeriod,
			WarrantyUnit = x.WarrantyUnit,
			WarrantyTo = x.WarrantyTo,
			WarrReminding = x.WarrReminding,
			WarrRemindPeriod = x.WarrRemindPeriod,
			WarrRemindUnit = x.WarrRemindUnit,
			WarrRemindDate = x.WarrRemindDate,
			Remark = x.Remark,
			CourtJury = x.CourtJury,
			SLAResponseTimes = x.SLAResponseTimes,
			FilePlace = x.FilePlace,
			UseLimitation = x.UseLimitation,
			LicenseModel = x.LicenseModel,
			Licensetype = x.Licensetype,
			LicenseQuantity = x.LicenseQuantity,
			CurrentContractPeriodDays = x.CurrentContractPeriodDays,
			CustomerNo = x.CustomerNo,
			Product = x.Product,
			Type = x.Type,
			BandWidthUp = x.BandWidthUp,
			BandWidthDown = x.BandWidthDown,
			Utilization = x.Utilization,
			Terminal = x.Terminal,
			MobileNo = x.MobileNo,
			MobileProvider = x.MobileProvider,
			MobileTariff = x.MobileTariff,
			MobileContractType = x.MobileContractType,
			IsRefreshCashFlow = x.IsRefreshCashFlow,
			LastUpdate = x.LastUpdate,
			LastUpdateUser = x.LastUpdateUser,
			LastUpdateLogOnUser = x.LastUpdateLogOnUser,
			ContractValueWithTax = x.ContractValueWithTax,
			PaymentValueCurrentYearWithTax = x.PaymentValueCurrentYearWithTax,
			PartnerRefType_Text = x.PartnerRefType == ((int)AssetDesk.API.Core.Enums.TypeOfContractPartner.Vendor) ?
				((AssetDesk.API.Core.Enums.TypeOfContractPartner)AssetDesk.API.Core.Enums.TypeOfContractPartner.Vendor).ToString() : ((AssetDesk.API.Core.Enums.TypeOfContractPartner)AssetDesk.API.Core.Enums.TypeOfContractPartner.Employee).ToString()
		}).ToList();
	}

	/// <summary>
	/// Builds stored contracts from input models in the same order. Missing PartnerRefID,
	/// ContractValue and TaxRate become 0, so a round trip turns null into 0 and the difference is
	/// lost.
	/// </summary>
	public static List<Contract> ToContract(this List<ContractIOModel> model)
	{
		// PartnerRefType_Text is not copied back, so any text a caller sends is dropped; only the
		// numeric PartnerRefType is stored.
		return model.Select(x => new Contract
		{
			ContractID = x.ContractID,
			ContractGroupID = x.ContractGroupID,
			PartnerRefType = x.PartnerRefType,
			PartnerRefID = x.PartnerRefID == null ? 0 : (int)x.PartnerRefID,
			PartnerContactName = x.PartnerContactName,
			PartnerContactPhone = x.PartnerContactPhone,
			CostCenterID = x.CostCenterID,
			InventoryNo = x.InventoryNo,
			ContractNo = x.ContractNo,
			BookingNo = x.BookingNo,
			Description = x.Description,
			ContractType = x.ContractType,
			RiskClass = x.RiskClass,
			ContractStatus = x.ContractStatus,
			ContractValue = x.ContractValue == null ? 0 : (decimal)x.ContractValue,
			IsAutoCalcContractValue = x.IsAutoCalcContractValue,
			PaymentValueCurrentYear = x.PaymentValueCurrentYear,
			TaxRate = x.TaxRate == null ? 0 : (double)x.TaxRate,
			LockAutoTaxRate = x.LockAutoTaxRate,
			IsAutoCalcPaymentValueCurrentYear = x.IsAutoCalcPaymentValueCurrentYear,
			SignedAt = x.SignedAt,
			ValidFrom = x.ValidFrom,
			ContractPeriod = x.ContractPeriod,
			PeriodUnit = x.PeriodUnit,
			ValidTo = x.ValidTo,
			ExtContractPeriod = x.ExtContractPeriod,
			ExtPeriodUnit = x.ExtPeriodUnit,
			AutoExtPeriod = x.AutoExtPeriod,
			CurrentExtContractPeriod = x.CurrentExtContractPeriod,
			CurrentExtPeriodUnit = x.CurrentExtPeriodUnit,
			EndCancelPeriod = x.EndCancelPeriod,
			EndCancelUnit = x.EndCancelUnit,
			EndCancelPeriodDate = x.EndCancelPeriodDate,
			EndReminding = x.EndReminding,
			EndRemindPeriod = x.EndRemindPeriod,
			EndRemindUnit = x.EndRemindUnit,
			EndRemindDate = x.EndRemindDate,
			PersonalizedReminding = x.PersonalizedReminding,
			WarrantyPeriod = x.WarrantyPeriod,
			WarrantyUnit = x.WarrantyUnit,
			WarrantyTo = x.WarrantyTo,
			WarrReminding = x.WarrReminding,
			WarrRemindPeriod = x.WarrRemindPeriod,
			WarrRemindUnit = x.WarrRemindUnit,
			WarrRemindDate = x.WarrRemindDate,
			Remark = x.Remark,
			CourtJury = x.CourtJury,
			SLAResponseTimes = x.SLAResponseTimes,
			FilePlace = x.FilePlace,
			UseLimitation = x.UseLimitation,
			LicenseModel = x.LicenseModel,
			Licensetype = x.Licensetype,
			LicenseQuantity = x.LicenseQuantity,
			CurrentContractPeriodDays = x.CurrentContractPeriodDays,
			CustomerNo = x.CustomerNo,
			Product = x.Product,
			Type = x.Type,
			BandWidthUp = x.BandWidthUp,
			BandWidthDown = x.BandWidthDown,
			Utilization = x.Utilization,
			Terminal = x.Terminal,
			MobileNo = x.MobileNo,
			MobileProvider = x.MobileProvider,
			MobileTariff = x.MobileTariff,
			MobileContractType = x.MobileContractType,
			IsRefreshCashFlow = x.IsRefreshCashFlow,
			LastUpdate = x.LastUpdate,
			LastUpdateUser = x.LastUpdateUser,
			LastUpdateLogOnUser = x.LastUpdateLogOnUser,
			ContractValueWithTax = x.ContractValueWithTax,
			PaymentValueCurrentYearWithTax = x.PaymentValueCurrentYearWithTax
		}).ToList();
	}

	/// <summary>
	/// Copies a single memo field by field; the result shares no object with the entity, but
	/// strings are the same references.
	/// </summary>
	public static ContractMemoIOModel ToContractMemoIOModel(this ContractMemo entity)
	{
		return new ContractMemoIOModel
		{
			ContractMemoID = entity.ContractMemoID,
			ContractID = entity.ContractID,
			Title = entity.Title,
			Notice = entity.Notice,
			LastUpdate = entity.LastUpdate,
			LastUpdateUser = entity.LastUpdateUser,
			LastUpdateLogOnUser = entity.LastUpdateLogOnUser
		};
	}

	/// <summary>
	/// Builds a memo from input without checking Title; ContractMemoIOModel declares it non-null
	/// but nothing stops a caller from sending null.
	/// </summary>
	public static ContractMemo ToContractMemo(this ContractMemoIOModel model)
	{
		return new ContractMemo
		{
			ContractMemoID = model.ContractMemoID,
			ContractID = model.ContractID,
			Title = model.Title,
			Notice = model.Notice,
			LastUpdate = model.LastUpdate,
			LastUpdateUser = model.LastUpdateUser,
			LastUpdateLogOnUser = model.LastUpdateLogOnUser
		};
	}

	/// <summary>
	/// List form of the memo mapping; it keeps the input order, and an empty list gives an empty
	/// list.
	/// </summary>
	public static List<ContractMemoIOModel> ToContractMemoIOModel(this List<ContractMemo> entity)
	{
		return entity.Select(x => new ContractMemoIOModel
		{
			ContractMemoID = x.ContractMemoID,
			ContractID = x.ContractID,
			Title = x.Title,
			Notice = x.Notice,
			LastUpdate = x.LastUpdate,
			LastUpdateUser = x.LastUpdateUser,
			LastUpdateLogOnUser = x.LastUpdateLogOnUser
		}).ToList();
	}

	/// <summary>
	/// List form of the reverse memo mapping, field for field the same as the single-item version.
	/// </summary>
	public static List<ContractMemo> ToContractMemo(this List<ContractMemoIOModel> model)
	{
		return model.Select(x => new ContractMemo
		{
			ContractMemoID = x.ContractMemoID,
			ContractID = x.ContractID,
			Title = x.Title,
			Notice = x.Notice,
			LastUpdate = x.LastUpdate,
			LastUpdateUser = x.LastUpdateUser,
			LastUpdateLogOnUser = x.LastUpdateLogOnUser
		}).ToList();
	}

	/// <summary>
	/// Employee_FullName is derived only when the Employee navigation is loaded; if it is not
	/// loaded the name stays null even when EmployeeID is set. Example: Name "Smith" with Prename
	/// "Anna" gives "Smith, Anna", and with an empty Prename just "Smith".
	/// </summary>
	public static ContractMobileIOModel ToContractMobileIOModel(this ContractMobile entity)
	{
		return new ContractMobileIOModel
		{
			ContractMobileID = entity.ContractMobileID,
			ContractID = entity.ContractID,
			EmployeeID = entity.EmployeeID,
			CardNo = entity.CardNo,
			MobileNo = entity.MobileNo,
			Tariff = entity.Tariff,
			Provider = entity.Provider,
			ContractType = entity.ContractType,
			PIN = entity.PIN,
			PUK = entity.PUK,
			PIN2 = entity.PIN2,
			PUK2 = entity.PUK2,
			ApplicationArea = entity.ApplicationArea,
			MasterCard = entity.MasterCard,
			LastUpdate = entity.LastUpdate,
			LastUpdateUser = entity.LastUpdateUser,
			LastUpdateLogonUser = entity.LastUpdateLogonUser,
			Employee_FullName = entity.Employee == null ? null : entity.Employee.Name + (string.IsNullOrEmpty(entity.Employee.Prename) ? "" : ", " + entity.Employee.Prename)
		};
	}

	/// <summary>
	/// Employee_FullName is output only and is not written back. PIN, PUK, PIN2 and PUK2 pass
	/// through unchanged in both directions.
	/// </summary>
	public static ContractMobile ToContractMobile(this ContractMobileIOModel model)
	{
		return new ContractMobile
		{
			ContractMobileID = model.ContractMobileID,
			ContractID = model.ContractID,
			EmployeeID = model.EmployeeID,
			CardNo = model.CardNo,
			MobileNo = model.MobileNo,
			Tariff = model.Tariff,
			Provider = model.Provider,
			ContractType = model.ContractType,
			PIN = model.PIN,
			PUK = model.PUK,
			PIN2 = model.PIN2,
			PUK2 = model.PUK2,
			ApplicationArea = model.ApplicationArea,
			MasterCard = model.MasterCard,
			LastUpdate = model.LastUpdate,
			LastUpdateUser = model.LastUpdateUser,
			LastUpdateLogonUser = model.LastUpdateLogonUser
		};
	}

	/// <summary>
	/// Applies the same full-name rule as the single-item mapping, per element.
	/// </summary>
	public static List<ContractMobileIOModel> ToContractMobileIOModel(this List<ContractMobile> entity)
	{
		return entity.Select(x => new ContractMobileIOModel
		{
			ContractMobileID = x.ContractMobileID,
			ContractID = x.ContractID,
			EmployeeID = x.EmployeeID,
			CardNo = x.CardNo,
			MobileNo = x.MobileNo,
			Tariff = x.Tariff,
			Provider = x.Provider,
			ContractType = x.ContractType,
			PIN = x.PIN,
			PUK = x.PUK,
			PIN2 = x.PIN2,
			PUK2 = x.PUK2,
			ApplicationArea = x.ApplicationArea,
			MasterCard = x.MasterCard,
			LastUpdate = x.LastUpdate,
			LastUpdateUser = x.LastUpdateUser,
			LastUpdateLogonUser = x.LastUpdateLogonUser,
			Employee_FullName = x.Employee == null ? null : x.Employee.Name + (string.IsNullOrEmpty(x.Employee.Prename) ? "" : ", " + x.Employee.Prename)
		}).ToList();
	}

	/// <summary>
	/// List form of the reverse mobile mapping; the employee name is ignored here too.
	/// </summary>
	public static List<ContractMobile> ToContractMobile(this List<ContractMobileIOModel> model)
	{
		return model.Select(x => new ContractMobile
		{
			ContractMobileID = x.ContractMobileID,
			ContractID = x.ContractID,
			EmployeeID = x.EmployeeID,
			CardNo = x.CardNo,
			MobileNo = x.MobileNo,
			Tariff = x.Tariff,
			Provider = x.Provider,
			ContractType = x.ContractType,
			PIN = x.PIN,
			PUK = x.PUK,
			PIN2 = x.PIN2,
			PUK2 = x.PUK2,
			ApplicationArea = x.ApplicationArea,
			MasterCard = x.MasterCard,
			LastUpdate = x.LastUpdate,
			LastUpdateUser = x.LastUpdateUser,
			LastUpdateLogonUser = x.LastUpdateLogonUser
		}).ToList();
	}

	/// <summary>
	/// Copies nullable payment amounts and tax rate as they are stored, with no defaulting on the
	/// way out.
	/// </summary>
	public static ContractPaymentPlanIOModel ToContractPaymentPlanIOModel (this ContractPaymentPlan entity)
	{
		return new ContractPaymentPlanIOModel
		{
			ContractPaymentPlanID = entity.ContractPaymentPlanID,
			ContractID = entity.ContractID,
			BudgetID = entity.BudgetID,
			BudgetIsCostsReserved = entity.BudgetIsCostsReserved,
			SortNo = entity.SortNo,
			Description = entity.Description,
			DateFrom = entity.DateFrom,
			DateTo = entity.DateTo,
			DateFirstPayment = entity.DateFirstPayment,
			PaymentDueDay = entity.PaymentDueDay,
			PaymentLastOfMonth = entity.PaymentLastOfMonth,
			PaymentMethod = entity.PaymentMethod,
			PaymentValue = entity.PaymentValue,
			PaymentTotalValue = entity.PaymentTotalValue,
			TaxRate = entity.TaxRate,
			LockAutoTaxRate = entity.LockAutoTaxRate,
			LastUpdate = entity.LastUpdate,
			LastUpdateUser = entity.LastUpdateUser,
			LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
			PaymentTotalValueWithTax = entity.PaymentTotalValueWithTax
		};
	}

	/// <summary>
	/// A null PaymentValue, PaymentTotalValue or TaxRate is stored as 0. PaymentTotalValueWithTax
	/// is not defaulted and stays null if missing.
	/// </summary>
	public static ContractPaymentPlan ToContractPaymentPlan(this ContractPaymentPlanIOModel model)
	{
		return new ContractPaymentPlan
		{
			ContractPaymentPlanID = model.ContractPaymentPlanID,
			ContractID = model.ContractID,
			BudgetID = model.BudgetID,
			BudgetIsCostsReserved = model.BudgetIsCostsReserved,
			SortNo = model.SortNo,
			Description = model.Description,
			DateFrom = model.DateFrom,
			DateTo = model.DateTo,
			DateFirstPayment = model.DateFirstPayment,
			PaymentDueDay = model.PaymentDueDay,
			PaymentLastOfMonth = model.PaymentLastOfMonth,
			PaymentMethod = model.PaymentMethod,
			PaymentValue = model.PaymentValue == null ? 0 : (decimal)model.PaymentValue,
			PaymentTotalValue = model.PaymentTotalValue == null ? 0 : (decimal)model.PaymentTotalValue,
			TaxRate = model.TaxRate == null ? 0 : (double)model.TaxRate,
			LockAutoTaxRate = model.LockAutoTaxRate,
			LastUpdate = model.LastUpdate,
			LastUpdateUser = model.LastUpdateUser,
			LastUpdateLogOnUser = model.LastUpdateLogOnUser,
			PaymentTotalValueWithTax = model.PaymentTotalValueWithTax
		};
	}

	/// <summary>
	/// List form of the payment plan output mapping, in input order.
	/// </summary>
	public static List<ContractPaymentPlanIOModel> ToContractPaymentPlanIOModel(this List<ContractPaymentPlan> entity)
	{
		return entity.Select(x => new ContractPaymentPlanIOModel
		{
			ContractPaymentPlanID = x.ContractPaymentPlanID,
			ContractID = x.ContractID,
			BudgetID = x.BudgetID,
			BudgetIsCostsReserved = x.BudgetIsCostsReserved,
			SortNo = x.SortNo,
			Description = x.Description,
			DateFrom = x.DateFrom,
			DateTo = x.DateTo,
			DateFirstPayment = x.DateFirstPayment,
			PaymentDueDay = x.PaymentDueDay,
			PaymentLastOfMonth = x.PaymentLastOfMonth,
			PaymentMethod = x.PaymentMethod,
			PaymentValue = x.PaymentValue,
			PaymentTotalValue = x.PaymentTotalValue,
			TaxRate = x.TaxRate,
			LockAutoTaxRate = x.LockAutoTaxRate,
			LastUpdate = x.LastUpdate,
			LastUpdateUser = x.LastUpdateUser,
			LastUpdateLogOnUser = x.LastUpdateLogOnUser,
			PaymentTotalValueWithTax = x.PaymentTotalValueWithTax
		}).ToList();
	}

	/// <summary>
	/// List form of the reverse mapping, with the same zero defaults for null amounts and rate.
	/// </summary>
	public static List<ContractPaymentPlan> ToContractPaymentPlan(this List<ContractPaymentPlanIOModel> model)
	{
		return model.Select(x => new ContractPaymentPlan
		{
			ContractPaymentPlanID = x.ContractPaymentPlanID,
			ContractID = x.ContractID,
			BudgetID = x.BudgetID,
			BudgetIsCostsReserved = x.BudgetIsCostsReserved,
			SortNo = x.SortNo,
			Description = x.Description,
			DateFrom = x.DateFrom,
			DateTo = x.DateTo,
			DateFirstPayment = x.DateFirstPayment,
			PaymentDueDay = x.PaymentDueDay,
			PaymentLastOfMonth = x.PaymentLastOfMonth,
			PaymentMethod = x.PaymentMethod,
			PaymentValue = x.PaymentValue == null ? 0 : (decimal)x.PaymentValue,
			PaymentTotalValue = x.PaymentTotalValue == null ? 0 : (decimal)x.PaymentTotalValue,
			TaxRate = x.TaxRate == null ? 0 : (double)x.TaxRate,
			LockAutoTaxRate = x.LockAutoTaxRate,
			LastUpdate = x.LastUpdate,
			LastUpdateUser = x.LastUpdateUser,
			LastUpdateLogOnUser = x.LastUpdateLogOnUser,
			PaymentTotalValueWithTax = x.PaymentTotalValueWithTax
		}).ToList();
	}

	/// <summary>
	/// The entity's Description becomes CostCenterDescription in the model; keep both directions in
	/// step if either name changes.
	/// </summary>
	public static CostCenterIOModel ToCostCenterIOModel(this CostCenter entity)
	{
		return new CostCenterIOModel
		{
			CostCenterID = entity.CostCenterID,
			CompanyCodeID = entity.CompanyCodeID,
			EmployeeID = entity.EmployeeID,
			CostCenterName = entity.CostCenterName,
			CostCenterDescription = entity.Description,
			VATExemptionRate = entity.VATExemptionRate,
			UserDefDKHMNo = entity.UserDefDKHMNo,
			UserDefDKHMBez = entity.UserDefDKHMBez,
			LastUpdate = entity.LastUpdate,
			LastUpdateUser = entity.LastUpdateUser,
			LastUpdateLogOnUser = entity.LastUpdateLogOnUser
		};
	}

	/// <summary>
	/// CostCenterDescription maps back to Description; the other fields copy one to one.
	/// </summary>
	public static CostCenter ToCostCenter(this CostCenterIOModel model)
	{
		return new CostCenter
		{
			CostCenterID = model.CostCenterID,
			CompanyCodeID = model.CompanyCodeID,
			EmployeeID = model.EmployeeID,
			CostCenterName = model.CostCenterName,
			Description = model.CostCenterDescription,
			VATExemptionRate = model.VATExemptionRate,
			UserDefDKHMNo = model.UserDefDKHMNo,
			UserDefDKHMBez = model.UserDefDKHMBez,
			LastUpdate = model.LastUpdate,
			LastUpdateUser = model.LastUpdateUser,
			LastUpdateLogOnUser = model.LastUpdateLogOnUser
		};
	}

	/// <summary>
	/// List form of the cost center output mapping, using the same renamed description field.
	/// </summary>
	public static List<CostCenterIOModel> ToCostCenterIOModel(this List<CostCenter> entity)
	{
		return entity.Select(x => new CostCenterIOModel
		{
			CostCenterID = x.CostCenterID,
			CompanyCodeID = x.CompanyCodeID,
			EmployeeID = x.EmployeeID,
			CostCenterName = x.CostCenterName,
			CostCenterDescription = x.Description,
			VATExemptionRate = x.VATExemptionRate,
			UserDefDKHMNo = x.UserDefDKHMNo,
			UserDefDKHMBez = x.UserDefDKHMBez,
			LastUpdate = x.LastUpdate,
			LastUpdateUser = x.LastUpdateUser,
			LastUpdateLogOnUser = x.LastUpdateLogOnUser
		}).ToList();
	}

	/// <summary>
	/// List form of the reverse cost center mapping.
	/// </summary>
	public static List<CostCenter> ToCostCenter(this List<CostCenterIOModel> model)
	{
		return model.Select(x => new CostCenter
		{
			CostCenterID = x.CostCenterID,
			CompanyCodeID = x.CompanyCodeID,
			EmployeeID = x.EmployeeID,
			CostCenterName = x.CostCenterName,
			Description = x.CostCenterDescription,
			VATExemptionRate = x.VATExemptionRate,
			UserDefDKHMNo = x.UserDefDKHMNo,
			UserDefDKHMBez = x.UserDefDKHMBez,
			LastUpdate = x.LastUpdate,
			LastUpdateUser = x.LastUpdateUser,
			LastUpdateLogOnUser = x.LastUpdateLogOnUser
		}).ToList();
	}

	/// <summary>
	/// Every field is a straight copy with no defaults or derived values; the two directions must
	/// list the same fields.
	/// </summary>
	public static CostTemplateIOModel ToCostTemplateIOModel(this CostTemplate entity)
	{
		return new CostTemplateIOModel
		{
			CostTemplateID = entity.CostTemplateID,
			RefID = entity.RefID,
			RefType = entity.RefType,
			ServiceTypeID = entity.ServiceTypeID,
			VendorID = entity.VendorID,
			UnitID = entity.UnitID,
			CurrentNumber = entity.CurrentNumber,
			Description = entity.Description,
			Costs = entity.Costs,
			CostsNotDeductible = entity.CostsNotDeductible,
			TaxRate = entity.TaxRate,
			LockAutoTaxRate = entity.LockAutoTaxRate,
			InvoiceNo = entity.InvoiceNo,
			Notice = entity.Notice,
			IsCostCenterFromRefID = entity.IsCostCenterFromRefID,
			QuantityCostTemp = entity.QuantityCostTemp,
			DueType = entity.DueType,
			CalculationType = entity.CalculationType,
			DueDay = entity.DueDay,
			LastOfMonth = entity.LastOfMonth,
			DueDateNext = entity.DueDateNext,
			StartMonth = entity.StartMonth,
			EndMonth = entity.EndMonth,
			StartService = entity.StartService,
			EndService = entity.EndService,
			IsCounterEntryActive = entity.IsCounterEntryActive,
			CounterEntryCostCenterID = entity.CounterEntryCostCenterID,
			CounterEntryBudgetID = entity.CounterEntryBudgetID,
			CounterEntryDeviceID = entity.CounterEntryDeviceID,
			OutDate = entity.OutDate,
			LastUpdate = entity.LastUpdate,
			LastUpdateUser = entity.LastUpdateUser,
			LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
			SWCatalogToObjectID = entity.SWCatalogToObjectID
		};
	}

	/// <summary>
	/// Reverse of ToCostTemplateIOModel; a field added to one side must be added to the other, or
	/// it will be silently lost on save.
	/// </summary>
	public static CostTemplate ToCostTemplate(this CostTemplateIOModel model)
	{
		return new CostTemplate
		{
			CostTemplateID = model.CostTemplateID,
			RefID = model.RefID,
			RefType = model.RefType,
			ServiceTypeID = model.ServiceTypeID,
			VendorID = model.VendorID,
			UnitID = model.UnitID,
			CurrentNumber = model.CurrentNumber,
			Description = model.Description,
			Costs = model.Costs,
			CostsNotDeductible = model.CostsNotDeductible,
			TaxRate = model.TaxRate,
			LockAutoTaxRate = model.LockAutoTaxRate,
			InvoiceNo = model.InvoiceNo,
			Notice = model.Notice,
			IsCostCenterFromRefID = model.IsCostCenterFromRefID,
			QuantityCostTemp = model.QuantityCostTemp,
			DueType = model.DueType,
			CalculationType = model.CalculationType,
			DueDay = model.DueDay,
			LastOfMonth = model.LastOfMonth,
			DueDateNext = model.DueDateNext,
			StartMonth = model.StartMonth,
			EndMonth = model.EndMonth,
			StartService = model.StartService,
			EndService = model.EndService,
			IsCounterEntryActive = model.IsCounterEntryActive,
			CounterEntryCostCenterID = model.CounterEntryCostCenterID,
			CounterEntryBudgetID = model.CounterEntryBudgetID,
			CounterEntryDeviceID = model.CounterEntryDeviceID,
			OutDate = model.OutDate,
			LastUpdate = model.LastUpdate,
			LastUpdateUser = model.LastUpdateUser,
			LastUpdateLogOnUser = model.LastUpdateLogOnUser,
			SWCatalogToObjectID = model.SWCatalogToObjectID
		};
	}
}
