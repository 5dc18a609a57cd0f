/*
 * Converts between a contract's start and end dates and a period count with a unit code, where the
 * shown branches use 1 = years, 2 = quarters, 3 = months, 4 = weeks and 5 = days.
 * CalcContractPeriod and CalcPeriod derive count and unit from two dates, and CalcValidTo and
 * CalcDate go back from a count and unit to a date. CalcContractPeriod and CalcValidTo treat the
 * end date as inclusive by adding or subtracting one day. CalcPeriod and CalcDate use the end date
 * as given. Every method except CalcToDateTime logs exceptions to the common log file and returns
 * a fallback value instead of throwing.
 */
using DRARIRA.CommonFunct.Logging;

namespace DRARIRA.AssetDesk.Contract.Helper {
    public class ContractDateHelper {

        /// <summary>
        /// Die Funktion ermittelt die Zeit-Auswahl für den Vertragszeitraum anhand des Zeitbereiches. (Monat, Quartal, Jahr bzw. Tag, Woche)
        /// </summary>
        /// <param name="dValidFrom"></param>
        /// <param name="dValidTo"></param>
        /// <param name="iContractPeriod"></param>
        /// <param name="oPeriodUnit"></param>
        /// <returns></returns>
        public static bool CalcContractPeriod(DateTime dValidFrom, DateTime dValidTo, out int iContractPeriod, out int oPeriodUnit) {
            // Returns false only if an exception is caught. In that case the out values keep
            // whatever had been assigned before the failure.
            bool bRetVal = false;
            iContractPeriod = 0;
            oPeriodUnit = 5;
            try {
                bool bPeriodUnitFound = false;
                //Datum um 1 Tag erhöhen, da Berechnung vom Startdatum bis zum Enddatum des Vortags auf 0:00 Uhr berechnet werden muss.
                dValidTo = dValidTo.AddDays(1);
                //Auf 0:00 setzen
                dValidFrom = new DateTime(dValidFrom.Year, dValidFrom.Month, dValidFrom.Day);
                // Dropping the time part means the day difference below counts only whole calendar
                // days.
                dValidTo = new DateTime(dValidTo.Year, dValidTo.Month, dValidTo.Day);

                // Starts as a plain day count with unit 5. The checks below replace it with the
                // largest unit that fits exactly.
                iContractPeriod = (dValidTo - dValidFrom).Days;
                oPeriodUnit = 5;
                // Rounding only guesses the count, and the AddYears comparison confirms it.
                // Example: 1.1.2023 to 31.12.2023 becomes 365 days after the extra day, 365 /
                // 365.25 rounds to 1, and 1.1.2023 plus one year equals 1.1.2024, so the result is
                // 1 year.
                int iTempYears = Convert.ToInt32(Math.Round((Convert.ToDouble(dValidTo.Subtract(dValidFrom).Days) / Convert.ToDouble(365.25))));
                // 30.4375 is 365.25 / 12, the average month length. The exact AddMonths check
                // below decides whether the guess is used.
                int iTempMonths = Convert.ToInt32(Math.Round((Convert.ToDouble(dValidTo.Subtract(dValidFrom).Days) / Convert.ToDouble(30.4375))));
                // Years are tested first, so an exact 12-month span is reported as 1 year and not
                // as 4 quarters.
                if (iTempYears > 0 && dValidFrom.AddYears(iTempYears) == dValidTo) {
                    bPeriodUnitFound = true;
                    iContractPeriod = iTempYears;
                    oPeriodUnit = 1;
                }
                if (!bPeriodUnitFound && iTempMonths > 0 && dValidFrom.AddMonths(iTempMonths) == dValidTo) {
                    bPeriodUnitFound = true;
                    // A whole number of months divisible by 3 is reported in quarters. For
                    // example, 6 months gives 2 with unit 2.
                    if ((iTempMonths % 3) == 0) {
                        iContractPeriod = Convert.ToInt32(Convert.ToDouble(iTempMonths) / 3);
                        oPeriodUnit = 2;
                    }
                    else {
                        iContractPeriod = iTempMonths;
                        oPeriodUnit = 3;
                    } 
                }
                // A span that is neither whole years nor whole months falls back to weeks when the
                // days divide by 7, so 14 days gives 2 weeks. Otherwise it stays in days. A
                // reversed range gives negative days and no year or month match.
                if (!bPeriodUnitFound && (iContractPeriod % 7) == 0) {
                    iContractPeriod = Convert.ToInt32(Math.Round(Convert.ToDouble(iContractPeriod) / 7));
                    oPeriodUnit = 4;
                }

                bRetVal = true;
            }
            catch (Exception ex) {
                LogToFileCommonFunct.LOGFILE._LogToFile(ex);
            }
            return bRetVal;
        }

        /// <summary>
        /// Errechnet das <see cref="DateTime"/> für das Vertragsende bei gegebenem "Vertragszeitraum" und dessen "Einheit".
        /// </summary>
        /// <param name="dValidFrom"></param>
        /// <param name="dValidTo"></param>
        /// <param name="iContractPeriod"></param>
        /// <param name="oPeriodUnit"></param>
        /// <returns></returns>
        public static bool CalcValidTo(DateTime dValidFrom, out DateTime? dValidTo, int iContractPeriod, int? oPeriodUnit) {
            // Returns false with a null end date when the unit is 6 or the period is not positive.
            bool bRetVal = false;
            try {
                dValidTo = null;
                if (oPeriodUnit != 6 && iContractPeriod > 0) {
                    // If the unit is null or not 1 to 5, this stays DateTime.MinValue. Subtracting
                    // a day below then throws, and the catch returns false and null.
                    DateTime dTempDateTime = new();

                    if (oPeriodUnit != null) {
                        switch (oPeriodUnit) {
                            case 1: dTempDateTime = dValidFrom.AddYears(iContractPeriod); break;
                            case 2: dTempDateTime = dValidFrom.AddMonths(iContractPeriod * 3); break;
                            case 3: dTempDateTime = dValidFrom.AddMonths((iContractPeriod)); break;
                            case 4: dTempDateTime = dValidFrom.AddDays((iContractPeriod * 7)); break;
                            case 5: dTempDateTime = dValidFrom.AddDays((iContractPeriod)); break;
                        }
                    }

                    // Removing one day makes the end date inclusive, mirroring the extra day in
                    // CalcContractPeriod. For example, 1.1.2023 plus 1 year gives 31.12.2023.
                    dValidTo = dTempDateTime.AddDays(-1);
                    bRetVal = true;
                }
            }
            catch (Exception ex) {
                LogToFileCommonFunct.LOGFILE._LogToFile(ex);
                dValidTo = null;
            }
            return bRetVal;
        }

        /// <summary>
        /// Analog zu <see cref="CalcValidTo(DateTime, out DateTime?, int, int?)"/>, liefert jedoch das Datum ohne Abzug eines Tages.
        /// </summary>
        /// <param name="date"></param>
        /// <param name="period"></param>
        /// <param name="unit"></param>
        /// <returns></returns>
        public static DateTime? CalcDate(DateTime? date, int period, int? unit) {
            // A null date is returned unchanged, and an unknown unit leaves the date as passed in.
            // Zero or negative periods are applied as given.
            try {
                if (date != null) {
                    DateTime date2 = date.Value;
                    if (unit != null) {
                        switch (unit) {
                            case 1: date = date2.AddYears(period); break;
                            case 2: date = date2.AddMonths(period * 3); break;
                            case 3: date = date2.AddMonths((period)); break;
                            case 4: date = date2.AddDays((period * 7)); break;
                            case 5: date = date2.AddDays((period)); break;
                        }
                    }
                }
                return date;
            }
            catch (Exception ex) {
                LogToFileCommonFunct.LOGFILE._LogToFile(ex);
                date = null;
                return date;
            }
        }

        /// <summary>
        /// Errechnet den "Vertragszeitraum" und dessen "Einheit" bei gegebenen Vertragsbeginn und Vertragsende.
        /// </summary>
        /// <param name="date"></param>
        /// <param name="dValidTo"></param>
        /// <param name="unit"></param>
        /// <returns></returns>
        public static int CalcPeriod(DateTime date, DateTime dValidTo, out int unit) {
            // Works like CalcContractPeriod but without the added day, so the end date counts as
            // exclusive. It returns the count directly, or 0 if an exception occurs. Example:
            // 1.1.2023 to 1.4.2023 is 90 days, and 90 / 30.4375 rounds to 3 months. Because 3 is
            // divisible by 3, this yields 1 quarter with unit 2.
            int contractPeriod = 0;
            unit = 5;
            try {
                bool bPeriodUnitFound = false;
                //Auf 0:00 setzen
                date = new DateTime(date.Year, date.Month, date.Day);
                dValidTo = new DateTime(dValidTo.Year, dValidTo.Month, dValidTo.Day);

                contractPeriod = (dValidTo - date).Days;
                unit = 5;
                int iTempYears = Convert.ToInt32(Math.Round((Convert.ToDouble(dValidTo.Subtract(date).Days) / Convert.ToDouble(365.25))));
                int iTempMonths = Convert.ToInt32(Math.Round((Convert.ToDouble(dValidTo.Subtract(date).Days) / Convert.ToDouble(30.4375))));
                if (iTempYears > 0 && date.AddYears(iTempYears) == dValidTo) {
                    bPeriodUnitFound = true;
                    contractPeriod = iTempYears;
                    unit = 1;
                }
                if (!bPeriodUnitFound && iTempMonths > 0 && date.AddMonths(iTempMonths) == dValidTo) {
                    bPeriodUnitFound = true;
                    if ((iTempMonths % 3) == 0) {
                        contractPeriod = Convert.ToInt32(Convert.ToDouble(iTempMonths) / 3);
                        unit = 2;
                    }
                    else {
                        contractPeriod = iTempMonths;
                        unit = 3;
                    }
                }
                if (!bPeriodUnitFound && (contractPeriod % 7) == 0) {
                    contractPeriod = Convert.ToInt32(Math.Round(Convert.ToDouble(contractPeriod) / 7));
                    unit = 4;
                }
            }
            catch (Exception ex) {
                LogToFileCommonFunct.LOGFILE._LogToFile(ex);
            }
            return contractPeriod;
        }

        /// <summary>
        /// Convertiert die Uhrzeit am ValidTo Datum zu 23:59:59 Uhr.
        /// </summary>
        /// <param name="dtDateTime"></param>
        /// <returns></returns>
        public static DateTime? CalcToDateTime(DateTime? dtDateTime) {
            if (dtDateTime == null) { return dtDateTime; }
            // The date is formatted and parsed back with the current culture, which replaces any
            // time of day with 23:59:59.
            return Convert.ToDateTime(dtDateTime.Value.ToShortDateString() + " 23:59:59");
        }

    }
}
