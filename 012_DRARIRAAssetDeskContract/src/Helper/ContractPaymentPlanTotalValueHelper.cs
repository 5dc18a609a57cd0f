using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.Contract.Logging;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.CommonFunct.Classes;
using System;

namespace DRARIRA.AssetDesk.Contract.Helper {
    /// <summary>
    /// Payment totals are added in PaymentValue units, and the taxed totals go through
    /// ValueWithTaxHelper with the VAT exemption rate.
    /// </summary>
    public class ContractPaymentPlanTotalValueHelper {

        /// <summary>
        /// Errechnet den Gesamtbetrag der Zahlungsplan-Position, abhängig von der Zahlungsmethode.
        /// </summary>
        /// <param name="contractInfo"></param>
        /// <param name="contractPaymentPlanInfo"></param>
        /// <param name="vatExemptionRate"></param>
        /// <param name="saleTaxClassic"></param>
        /// <param name="countryID"></param>
        public static async Task CalcTotalValue(ContractIOModel contractInfo, ContractPaymentPlanIOModel contractPaymentPlanInfo, double? vatExemptionRate, SaleTaxHelper saleTaxClassic, int? countryID) {
            try {
                #region Total Value per Year
                //Everytime
                if ((TypeOfContractPaymentPlan_PaymentMethod)contractPaymentPlanInfo.PaymentMethod == TypeOfContractPaymentPlan_PaymentMethod.Once) {
                    //Quartal, Year, Month ==> Only firstPayment based on Valid Date (Assume that ValidFrom has been checked to first day of quartal, year or month before).
                    if ((contractPaymentPlanInfo.PaymentTotalValue != contractPaymentPlanInfo.PaymentValue)) {
                        contractPaymentPlanInfo.PaymentTotalValue = contractPaymentPlanInfo.PaymentValue;
                    }
                    decimal? dPaymentTotalValueWithTax = ValueWithTaxHelper.CalcValueWithTaxAndVATExemption(contractPaymentPlanInfo.PaymentValue, contractPaymentPlanInfo.TaxRate, vatExemptionRate, true);
                    if ((contractPaymentPlanInfo.PaymentTotalValueWithTax != dPaymentTotalValueWithTax)) {
                        contractPaymentPlanInfo.PaymentTotalValueWithTax = dPaymentTotalValueWithTax;
                    }
                }
                else {
                    // Start at zero, because the recurring helper adds to these values instead of
                    // assigning them.
                    decimal? dPaymentTotalValue = 0;
                    decimal? dPaymentTotalValueWithTax = 0;
                    (dPaymentTotalValue, dPaymentTotalValueWithTax) = await GetRecurringTotalValueFromDateTo(dPaymentTotalValue, dPaymentTotalValueWithTax, countryID, contractInfo, contractPaymentPlanInfo, vatExemptionRate, saleTaxClassic);

                    if ((contractPaymentPlanInfo.PaymentTotalValue != dPaymentTotalValue)) {
                        // A null result from the helper is stored as 0 in PaymentTotalValue, but
                        // the taxed value is kept as it is, null included.
                        contractPaymentPlanInfo.PaymentTotalValue = dPaymentTotalValue.GetValueOrDefault();
                    }
                    if ((contractPaymentPlanInfo.PaymentTotalValueWithTax != dPaymentTotalValueWithTax)) {
                        contractPaymentPlanInfo.PaymentTotalValueWithTax = dPaymentTotalValueWithTax;
                    }
                }
                #endregion Total value per Year
            }
            catch (Exception ex) {
                LogToFileAssetDeskContract.LOGFILE._LogToFile(ex);
            }
        }

        /// <summary>
        /// Errechnet den Gesamtbetrag der Zahlungsplan-Position, abhängig von der Zahlungsmethode und gibt diese zurück.
        /// </summary>
        /// <param name="contractInfo"></param>
        /// <param name="contractPaymentPlanInfo"></param>
        /// <param name="vatExemptionRate"></param>
        /// <param name="saleTaxClassic"></param>
        /// <param name="countryID"></param>
        /// <returns></returns>
        public static async Task<Dictionary<string, decimal?>?> CalcReturnTotalValue(ContractIOModel contractInfo, ContractPaymentPlanIOModel contractPaymentPlanInfo, double? vatExemptionRate, SaleTaxHelper saleTaxClassic, int? countryID) {
            // Same logic as CalcTotalValue, but also returns both totals under the keys
            // PaymentTotalValue and PaymentTotalValueWithTax, or null on an exception.
            try {
                #region Total Value per Year
                //Everytime
                if ((TypeOfContractPaymentPlan_PaymentMethod)contractPaymentPlanInfo.PaymentMethod == TypeOfContractPaymentPlan_PaymentMethod.Once) {
                    //Quartal, Year, Month ==> Only firstPayment based on Valid Date (Assume that ValidFrom has been checked to first day of quartal, year or month before).
                    if ((contractPaymentPlanInfo.PaymentTotalValue != contractPaymentPlanInfo.PaymentValue)) {
                        contractPaymentPlanInfo.PaymentTotalValue = contractPaymentPlanInfo.PaymentValue;
                    }
                    decimal? dPaymentTotalValueWithTax = ValueWithTaxHelper.CalcValueWithTaxAndVATExemption(contractPaymentPlanInfo.PaymentValue, contractPaymentPlanInfo.TaxRate, vatExemptionRate, true);
                    if ((contractPaymentPlanInfo.PaymentTotalValueWithTax != dPaymentTotalValueWithTax)) {
                        contractPaymentPlanInfo.PaymentTotalValueWithTax = dPaymentTotalValueWithTax;
                    }
                }
                else {
                    decimal? dPaymentTotalValue = 0;
                    decimal? dPaymentTotalValueWithTax = 0;
                    (dPaymentTotalValue, dPaymentTotalValueWithTax) = await GetRecurringTotalValueFromDateTo(dPaymentTotalValue, dPaymentTotalValueWithTax, countryID, contractInfo, contractPaymentPlanInfo, vatExemptionRate, saleTaxClassic);

                    if ((contractPaymentPlanInfo.PaymentTotalValue != dPaymentTotalValue)) {
                        contractPaymentPlanInfo.PaymentTotalValue = dPaymentTotalValue.GetValueOrDefault();
                    }
                    if ((contractPaymentPlanInfo.PaymentTotalValueWithTax != dPaymentTotalValueWithTax)) {
                        contractPaymentPlanInfo.PaymentTotalValueWithTax = dPaymentTotalValueWithTax;
                    }
                }
                #endregion Total value per Year

                return new Dictionary<string, decimal?> { { "PaymentTotalValue", contractPaymentPlanInfo.PaymentTotalValue }, { "PaymentTotalValueWithTax", contractPaymentPlanInfo.PaymentTotalValueWithTax } };
            }
            catch (Exception ex) {
                LogToFileAssetDeskContract.LOGFILE._LogToFile(ex);
                return null;
            }
        }

        /// <summary>
        /// Analog zu <see cref="CalcTotalValue(ContractIOModel, ContractPaymentPlanIOModel, double?, SaleTaxHelper, int?)"/>, nur für das laufende Jahr ohne ContractPaymentPlan-Änderungen.
        /// </summary>
        /// <param name="dPaymentTotalValue"></param>
        /// <param name="dPaymentTotalValueWithTax"></param>
        /// <param name="countryID"></param>
        /// <param name="contractInfo"></param>
        /// <param name="contractPaymentPlanInfo"></param>
        /// <param name="vatExemptionRate"></param>
        /// <param name="saleTaxClassic"></param>
        /// <returns></returns>
        public static async Task<(decimal?, decimal?)> GetTotalValueFromCurrentYear(decimal? dPaymentTotalValue, decimal? dPaymentTotalValueWithTax, int? countryID, ContractIOModel contractInfo, ContractPaymentPlanIOModel contractPaymentPlanInfo, double? vatExemptionRate, SaleTaxHelper saleTaxClassic) {
            // The totals passed in are added to, not reset, so a caller can add up several plan items by
            // passing back the totals returned each time.
            try {
                #region Total Value of current year
                //Once
                if ((TypeOfContractPaymentPlan_PaymentMethod)contractPaymentPlanInfo.PaymentMethod == TypeOfContractPaymentPlan_PaymentMethod.Once) {
                    //Quartal, Year, Month ==> Only firstPayment based on Valid Date (Assume that ValidFrom has been checked to first day of quartal, year or month before).
                    if (contractPaymentPlanInfo.DateFirstPayment != null) {
                        // A one-off payment is counted only if its first payment date falls in the
                        // current calendar year; without a first payment date it is left out.
                        if (contractPaymentPlanInfo.DateFirstPayment.Value.Year == DateTime.Now.Year) {
                            dPaymentTotalValue += contractPaymentPlanInfo.PaymentValue;
                            dPaymentTotalValueWithTax += ValueWithTaxHelper.CalcValueWithTaxAndVATExemption(contractPaymentPlanInfo.PaymentValue, contractPaymentPlanInfo.TaxRate, vatExemptionRate, true);
                        }
                    }
                }
                else {
                    //Every 1 month, 3 months, 6 months or year with one or multiple payments inside period.
                    (dPaymentTotalValue, dPaymentTotalValueWithTax) = await GetRecurringTotalValueFromDateTo(dPaymentTotalValue, dPaymentTotalValueWithTax, countryID, contractInfo, contractPaymentPlanInfo, vatExemptionRate, saleTaxClassic, bCalcForCurrentYear: true);
                }
                #endregion Total value of current year
            }
            catch (Exception ex) {
                LogToFileAssetDeskContract.LOGFILE._LogToFile(ex);
            }
            return (dPaymentTotalValue, dPaymentTotalValueWithTax);
        }

        /// <summary>
        /// Berechnet den Wert bis inkl. dem eingegebenen "DateTo" für wiederkehrende Positionen.
        /// </summary>
        /// <param name="dPaymentTotalValue"></param>
        /// <param name="dPaymentTotalValueWithTax"></param>
        /// <param name="countryID"></param>
        /// <param name="contractInfo"></param>
        /// <param name="contractPaymentPlanInfo"></param>
        /// <param name="vatExemptionRate"></param>
        /// <param name="saleTaxClassic"></param>
        /// <param name="bCalcForCurrentYear">Soll nur bis zum aktuellen Jahr gerechnet werden.</param>
        private static async Task<(decimal?, decimal?)> GetRecurringTotalValueFromDateTo(decimal? dPaymentTotalValue, decimal? dPaymentTotalValueWithTax, int? countryID, ContractIOModel contractInfo, ContractPaymentPlanIOModel contractPaymentPlanInfo, double? vatExemptionRate, SaleTaxHelper saleTaxClassic, bool bCalcForCurrentYear = false) {
            try {
                // Monthly and any other non-listed method step one month at a time.
                int iMonthIncreaser = 1;

                switch ((TypeOfContractPaymentPlan_PaymentMethod)contractPaymentPlanInfo.PaymentMethod) {
                    case TypeOfContractPaymentPlan_PaymentMethod.Quarterly:
                        iMonthIncreaser = 3;
                        break;
                    case TypeOfContractPaymentPlan_PaymentMethod.HalfYearly:
                        iMonthIncreaser = 6;
                        break;
                    case TypeOfContractPaymentPlan_PaymentMethod.Yearly:
                        iMonthIncreaser = 12;
                        break;
                }

                DateTime dDateTo;
                DateTime dtValidFrom = contractInfo.ValidFrom;
                DateTime? dtValidTo = contractInfo.ValidTo;
                // Dates on the plan item take precedence over the contract's own dates.
                if (contractPaymentPlanInfo.DateFrom != null) { dtValidFrom = contractPaymentPlanInfo.DateFrom.Value; }
                if (contractPaymentPlanInfo.DateTo != null) { dtValidTo = contractPaymentPlanInfo.DateTo.Value; }

                //If called only for current year. Modify dtValidFrom and dtValidTo to year of the dtValidFrom and the dtValidTo.
                if (bCalcForCurrentYear) {
                    //Modify Payment begin from contractInfo.ValidFrom to current year.
                    while (new DateTime(DateTime.Now.Year, 1, 1) > dtValidFrom) {
                        dtValidFrom = dtValidFrom.AddMonths(iMonthIncreaser);
                    }
                    //If payment plan start is after the 31.12. ==> Break.
                    if (dtValidFrom.Year > DateTime.Now.Year) {
                        return (dPaymentTotalValue, dPaymentTotalValueWithTax);
                    }
                    //If payment plan ends before 1.1. ==> Break.
                    if (dtValidTo != null && dtValidTo < new DateTime(DateTime.Now.Year, 1, 1)) {
                        return (dPaymentTotalValue, dPaymentTotalValueWithTax);
                    }
                    //Set Valid To to 31.12. of current year, if the payment plan has no end, contractInfo.AutoExtPeriod is true and the contract status is running.
                    if ((contractPaymentPlanInfo.DateTo == null) && (contractInfo.AutoExtPeriod) && ((TypeOfContractStatus?)contractInfo.ContractStatus == TypeOfContractStatus.Running)) {
                        dtValidTo = new DateTime(DateTime.Now.Year, 12, 31);
                    }
                    //Check, if ValidTo > current year 31.12, if so, set ValidTo to 31.12. of current year
                    if ((dtValidTo == null) || (dtValidTo > new DateTime(DateTime.Now.Year, 12, 31))) { dtValidTo = new DateTime(DateTime.Now.Year, 12, 31); }
                }
                else {
                    // Over the whole term an open-ended plan has no finite total, so the totals
                    // are left untouched.
                    if (dtValidTo == null) { return (dPaymentTotalValue, dPaymentTotalValueWithTax); }
                }

                // Moved to 23:59:59 so that a due date on the last day still counts under the <=
                // comparison.
                dtValidTo = ContractDateHelper.CalcToDateTime(dtValidTo);

                //Valid From = Initial Payment Date without year and month from contractInfo.ValidFrom and PaymentDueDay or LastDateOfMonth if so based on initial monthpart from contractInfo.ValidFrom.
                dDateTo = new DateTime(dtValidFrom.Year, dtValidFrom.Month, ((contractPaymentPlanInfo.PaymentLastOfMonth || DateTime.DaysInMonth(dtValidFrom.Year, dtValidFrom.Month) < contractPaymentPlanInfo.PaymentDueDay) ? DateTime.DaysInMonth(dtValidFrom.Year, dtValidFrom.Month) : contractPaymentPlanInfo.PaymentDueDay));

                //First Pay takes place first at the beginning of the contract and not beginning from the payment date.
                while (dDateTo <= dtValidTo) {
                    #region Total Value per Year
                    // In current-year mode a due date before 1 Jan is skipped; this can happen
                    // when the loop above moved the start month but the due day falls earlier in
                    // it.
                    if (!bCalcForCurrentYear || dDateTo >= new DateTime(DateTime.Now.Year, 1, 1)) {
                        dPaymentTotalValue += contractPaymentPlanInfo.PaymentValue;
                        //Calc Total Value per Year
                        double dTaxRate = (contractPaymentPlanInfo.TaxRate ?? 0);
                        if (!contractPaymentPlanInfo.LockAutoTaxRate) {
                            // Unless the tax rate is locked, the rate is looked up per due date,
                            // so a change in the statutory rate splits the total correctly.
                            dTaxRate = (await saleTaxClassic.GetTaxByCountryID(countryID, dDateTo, TypeOfSaleTaxKey.CountryDefault) ?? 0);
                        }
                        dPaymentTotalValueWithTax += ValueWithTaxHelper.CalcValueWithTaxAndVATExemption(contractPaymentPlanInfo.PaymentValue, dTaxRate, vatExemptionRate, true);
                    }
                    #endregion Total value per Year
                    // The due date is rebuilt from the stepped start month each time, not from the
                    // previous due date, so a day cut short in a short month does not carry over
                    // to later months.
                    dtValidFrom = dtValidFrom.AddMonths(iMonthIncreaser);
                    //Valid From = Initial Payment Date without year and month from contractInfo.ValidFrom and PaymentDueDay or LastDateOfMonth if so based on initial monthpart from contractInfo.ValidFrom.
                    dDateTo = new DateTime(dtValidFrom.Year, dtValidFrom.Month, ((contractPaymentPlanInfo.PaymentLastOfMonth || DateTime.DaysInMonth(dtValidFrom.Year, dtValidFrom.Month) < contractPaymentPlanInfo.PaymentDueDay) ? DateTime.DaysInMonth(dtValidFrom.Year, dtValidFrom.Month) : contractPaymentPlanInfo.PaymentDueDay));
                    if (dDateTo > dtValidTo) { break; }
                    if (dtValidFrom > dtValidTo) { break; }
                }
            }
            catch (Exception ex) {
                LogToFileAssetDeskContract.LOGFILE._LogToFile(ex);
            }
            return (dPaymentTotalValue, dPaymentTotalValueWithTax);
        }

    }
}
