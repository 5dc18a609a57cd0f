/*
 * Describes one payment schedule line of a contract: its period, first payment date, due day or
 * last-of-month flag, method, amounts and tax, with an optional budget link.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class ContractPaymentPlan : IEntity
    {
        [Key]
        public int ContractPaymentPlanID { get; set; }
        public int ContractID { get; set; }
        public long? BudgetID { get; set; }
        public bool BudgetIsCostsReserved { get; set; }
        public int SortNo { get; set; }
        public string Description { get; set; }
        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }
        public DateTime? DateFirstPayment { get; set; }
        /// <summary>
        /// PaymentDueDay is a plain int with no range check here, and PaymentLastOfMonth is a
        /// separate flag. The class does not decide which one applies when both are set.
        /// </summary>
        public int PaymentDueDay { get; set; }
        public bool PaymentLastOfMonth { get; set; }
        public int PaymentMethod { get; set; }
        public decimal PaymentValue { get; set; }
        public decimal PaymentTotalValue { get; set; }
        public double TaxRate { get; set; }
        public bool LockAutoTaxRate { get; set; }
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }
        /// <summary>
        /// A nullable gross total sits beside a non-nullable net total; nothing here computes one
        /// from the other.
        /// </summary>
        public decimal? PaymentTotalValueWithTax { get; set; }

        public virtual Budget Budget { get; set; }
        public virtual Contract Contract { get; set; }
    }
}
