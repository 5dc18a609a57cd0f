/*
 * Holds one contract record: partner reference, value and tax, validity, extension, cancellation,
 * reminder and warranty periods, license and mobile details, and audit fields. The constructor
 * gives each of the six child collections an empty set, while the ContractGroup and CostCenter
 * references stay null until assigned. Nothing in the class derives one value from another, so the
 * flags and the computed-looking fields are plain storage.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class Contract : IEntity
    {
        public Contract()
        {
            // Each collection is created empty and uses reference equality. Adding the same child
            // instance twice keeps one entry, but two separate objects with equal IDs are both
            // kept.
            ContractAppointments = new HashSet<ContractAppointment>();
            ContractAssignments = new HashSet<ContractAssignment>();
            ContractMemos = new HashSet<ContractMemo>();
            ContractMobiles = new HashSet<ContractMobile>();
            ContractPaymentPlans = new HashSet<ContractPaymentPlan>();
            UserDefInfosContracts = new HashSet<UserDefInfosContract>();
        }

        [Key]
        public int ContractID { get; set; }
        public int ContractGroupID { get; set; }
        public int PartnerRefType { get; set; }
        public int PartnerRefID { get; set; }
        public string PartnerContactName { get; set; }
        public string PartnerContactPhone { get; set; }
        /// <summary>
        /// Nullable, unlike ContractGroupID, so a contract can be stored with no cost center; the
        /// CostCenter navigation is then null.
        /// </summary>
        public int? CostCenterID { get; set; }
        public string InventoryNo { get; set; }
        public string ContractNo { get; set; }
        public string BookingNo { get; set; }
        public string Description { get; set; }
        public int ContractType { get; set; }
        public int RiskClass { get; set; }
        public int ContractStatus { get; set; }
        /// <summary>
        /// ContractValue is decimal but TaxRate is double, so code that multiplies them must
        /// convert one side explicitly, because C# does not mix decimal and double implicitly.
        /// </summary>
        public decimal ContractValue { get; set; }
        /// <summary>
        /// Only a flag; this class does not compute ContractValue from it.
        /// </summary>
        public bool IsAutoCalcContractValue { get; set; }
        public decimal? PaymentValueCurrentYear { get; set; }
        public double TaxRate { get; set; }
        public bool LockAutoTaxRate { get; set; }
        public bool IsAutoCalcPaymentValueCurrentYear { get; set; }
        /// <summary>
        /// Non-nullable dates are DateTime.MinValue when never set, unlike ValidTo and the other
        /// DateTime? fields, which are null.
        /// </summary>
        public DateTime SignedAt { get; set; }
        public DateTime ValidFrom { get; set; }
        /// <summary>
        /// ContractPeriod is nullable but PeriodUnit is not, so an unset record has a null
        /// ContractPeriod and a PeriodUnit of 0. ExtContractPeriod, EndRemindPeriod, WarrantyPeriod
        /// and WarrRemindPeriod pair with their units the same way, while CurrentExtPeriodUnit and
        /// EndCancelUnit are nullable as well.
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
        public string Remark { get; set; }
        public string CourtJury { get; set; }
        public string SLAResponseTimes { get; set; }
        public string FilePlace { get; set; }
        public string UseLimitation { get; set; }
        public string LicenseModel { get; set; }
        public int? Licensetype { get; set; }
        public int? LicenseQuantity { get; set; }
        public int? CurrentContractPeriodDays { get; set; }
        public string CustomerNo { get; set; }
        public string Product { get; set; }
        public string Type { get; set; }
        public string BandWidthUp { get; set; }
        public string BandWidthDown { get; set; }
        public string Utilization { get; set; }
        public string Terminal { get; set; }
        public string MobileNo { get; set; }
        public string MobileProvider { get; set; }
        public string MobileTariff { get; set; }
        public string MobileContractType { get; set; }
        public bool IsRefreshCashFlow { get; set; }
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }
        /// <summary>
        /// The with-tax totals are nullable while ContractValue is not, so a contract can hold a
        /// net value and no gross value. Nothing here keeps the two in step.
        /// </summary>
        public decimal? ContractValueWithTax { get; set; }
        public decimal? PaymentValueCurrentYearWithTax { get; set; }

        public virtual ContractGroup ContractGroup { get; set; }
        public virtual CostCenter CostCenter { get; set; }
        public virtual ICollection<ContractAppointment> ContractAppointments { get; set; }
        public virtual ICollection<ContractAssignment> ContractAssignments { get; set; }
        public virtual ICollection<ContractMemo> ContractMemos { get; set; }
        public virtual ICollection<ContractMobile> ContractMobiles { get; set; }
        public virtual ICollection<ContractPaymentPlan> ContractPaymentPlans { get; set; }
        public virtual ICollection<UserDefInfosContract> UserDefInfosContracts { get; set; }
    }
}
