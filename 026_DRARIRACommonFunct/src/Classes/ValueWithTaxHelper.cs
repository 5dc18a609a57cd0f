namespace DRARIRA.CommonFunct.Classes;

public static class ValueWithTaxHelper
{
    /// <summary>
    /// Net to gross (bAddTaxToValue) or back. Rates are percentages; the VAT exemption rate is the share of the tax
    /// that is not charged: net 100, tax 27, exemption 20 gives 100 + 100 * 0.27 * 0.8 = 121.6, and 121.6 back gives 100.
    /// </summary>
    public static decimal? CalcValueWithTaxAndVATExemption(decimal? value, double? dTaxPercent, double? dVATExemptionPercent, bool bAddTaxToValue = true)
    {
        if (value == null || value == decimal.Zero)
            return value;
        decimal tax = (decimal)(dTaxPercent ?? 0) * (100m - (decimal)(dVATExemptionPercent ?? 0)) / 10000m;
        return bAddTaxToValue ? value * (1m + tax) : value / (1m + tax);
    }
}
