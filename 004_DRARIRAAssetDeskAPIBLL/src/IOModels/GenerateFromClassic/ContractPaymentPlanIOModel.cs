/*
 * Carries one contract payment plan line, mapped to and from ContractPaymentPlan by the Extensions
 * methods.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using System;

public class ContractPaymentPlanIOModel
{
	public int ContractPaymentPlanID { get; set; }

	public int ContractID { get; set; }

	public int BudgetID { get; set; }

	public bool BudgetIsCostsReserved { get; set; }

	public int SortNo { get; set; }

	public string? Description { get; set; }

	public DateTime? DateFrom { get; set; }

	public DateTime? DateTo { get; set; }

	public DateTime? DateFirstPayment { get; set; }

	public int PaymentDueDay { get; set; }

	public bool PaymentLastOfMonth { get; set; }

	public int PaymentMethod { get; set; }

	/// <summary>
	/// A null here, like a null PaymentTotalValue or TaxRate, is saved as 0, so it reads back as 0
	/// rather than null.
	/// </summary>
	public decimal? PaymentValue { get; set; }

	public decimal? PaymentTotalValue { get; set; }

	public double? TaxRate { get; set; }

	public bool LockAutoTaxRate { get; set; }

	public DateTime LastUpdate { get; set; }

	public string? LastUpdateUser { get; set; }

	public string? LastUpdateLogOnUser { get; set; }

	/// <summary>
	/// Kept null on save, unlike the other amounts.
	/// </summary>
	public decimal? PaymentTotalValueWithTax { get; set; }
}
