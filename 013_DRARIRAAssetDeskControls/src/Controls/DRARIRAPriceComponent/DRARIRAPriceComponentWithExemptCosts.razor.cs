/*
 * Keeps a deductible net price and a not-deductible net price in step with their parent bindings,
 * and derives a with-tax value from them. When either net value is edited, it is stored in the
 * matching internal field and reported through the matching Changed callback. When auto
 * calculation is on, OnParametersSet recomputes ValueWithTax every time parameters arrive. A
 * with-tax edit runs the same calculation in reverse to produce a new net price, but only while
 * exempt costs are disabled. CalcValueWithTaxAndVATExemption holds all the arithmetic and reads
 * EnableVATExemptCosts to choose its branch.
 */
using System;
using DRARIRA.AssetDesk.Controls.Resources;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Http;
using Microsoft.JSInterop;

namespace DRARIRA.AssetDesk.Controls.Controls.DRARIRAPriceComponent
{
    public partial class DRARIRAPriceComponentWithExemptCosts
    {

        /// <summary>
        /// NetPriceInternal
        /// </summary>
        private decimal? NetPriceInternal = null;

        /// <summary>
        /// Backs NetPriceNotDeductible; the calculation treats null here as zero.
        /// </summary>
        private decimal? NetPriceNotDeductibleInternal = null;



        /// <summary>
        /// nettó ár bind
        /// </summary>
        [Parameter]
        public decimal? NetPrice
        {
            get { return NetPriceInternal; }
            set { if (NetPriceInternal != value) { NetPriceInternal = value; } }
        }

        [Parameter]
        public decimal? NetPriceNotDeductible
        {
            get { return NetPriceNotDeductibleInternal; }
            set { if (NetPriceNotDeductibleInternal != value) { NetPriceNotDeductibleInternal = value; } }
        }

        /// <summary>
        /// NetPrice változás
        /// </summary>
        [Parameter]
        public EventCallback<decimal?> NetPriceChanged { get; set; }

        [Parameter]
        public EventCallback<decimal?> NetPriceNotDeductibleChanged { get; set; }

        /// <summary>
        /// A percentage, so 27 means 27%; the calculation multiplies it by 0.01 and treats null as
        /// 0.
        /// </summary>
        [Parameter]
        public double? TaxPercent { get; set; }

        /// <summary>
        /// When this is true and a non-zero not-deductible amount is present, the calculation takes
        /// its exempt-cost branch, and with-tax edits no longer rewrite the net price.
        /// </summary>
        [Parameter]
        public bool EnableVATExemptCosts { get; set; } = false;

        private decimal? ValueWithTax { get; set; } = null;

        /// <summary>
        /// VAT tax alanyiság mértéke
        /// </summary>
        [Parameter]
        public double? VATExemptionRate { get; set; } = 0;

        /// <summary>
        /// Autómatikus ÁFÁ-val számolás be van kapcsolva
        /// </summary>
        [Parameter]
        public bool EnableAutoCalcValueWithTax { get; set; } = true;

        [Parameter]
        public bool ReadOnly { get; set; } = false;

        /// <summary>
        /// Pénznem kód
        /// </summary>
        [Parameter]
        public string CurrencyCode { get; set; } = string.Empty;

        /// <summary>
        /// DictionaryHelper 
        /// </summary>
        [Inject]
        private DictionaryHelper? DBDictionary { get; set; }

        /// <summary>
        /// DBLocalizationData helper
        /// </summary>
        [Inject]
        LocalizationDataHelper? DBLocalizationData { get; set; }

        /// <summary>
        /// Navigation manager
        /// </summary>
        [Inject]
        NavigationManager Navigation { get; set; }

        [Inject]
        DRARIRA.AssetDesk.Controls.Controllers.ApiHttpClientFactory apiHttpClient { get; set; }

        /// <summary>
        /// JS interop
        /// </summary>
        [Inject]
        IJSRuntime JsRuntime { get; set; }



        /// <summary>
        /// Paraméterek beállítása utáni  override
        /// </summary>
        protected override void OnParametersSet()
        {

            // Runs on every parameter set so the with-tax value follows the parent's values; when
            // auto calculation is off, ValueWithTax keeps its last value, which starts as null.
            if (EnableAutoCalcValueWithTax)
            {
                ValueWithTax = CalcValueWithTaxAndVATExemption(NetPriceInternal, NetPriceNotDeductible, TaxPercent, VATExemptionRate, true);
            }


            base.OnParametersSet();
        }


        /// <summary>
        /// The edit is written to the backing field before the callback is raised, so the
        /// component's own state already holds the new value.
        /// </summary>
        private void NetPriceValueChanged(decimal? value)
        {
            this.NetPriceInternal = value;
            NetPriceChanged.InvokeAsync(value);
        }

        private void NetPriceNotDeductibleValueChanged(decimal? value)
        {
            NetPriceNotDeductible = value;
            NetPriceNotDeductibleChanged.InvokeAsync(value);
        }


        /// <summary>
        /// Treats the entered value as a gross amount with no not-deductible part and derives the
        /// net amount by removing tax; when exempt costs are enabled, the edit changes nothing.
        /// </summary>
        private void WithTaxPriceValueChanged(decimal? value)
        {
            //nem számolja ki automatikusan az ÁFÁ-val való értéket csak az EnableVATExemptCosts értéke false akkor hívódik
            if (!EnableVATExemptCosts)
            {
                NetPriceInternal = CalcValueWithTaxAndVATExemption(value, 0m ,TaxPercent, VATExemptionRate, false);
                NetPriceChanged.InvokeAsync(NetPriceInternal);
            }

        }

        /// <summary>
        /// Adóval és ÁFA alanyiság mértékével számolt érték
        /// </summary>
        /// <param name="dValueDeductible">Levonható nettó költségek</param>
        /// <param name="dValueNotDeductible">le nem vonható nettó költségek</param>
        /// <param name="dTaxPercent">ÁFA-kulcs százalékban</param>
        /// <param name="dVATExemptionPercent">ÁFA alanyiság mértéke</param>
        /// <param name="bAddTaxToValue">Adó hozzáadása (true) vagy levonása (false)</param>
        /// <returns></returns>
        public decimal? CalcValueWithTaxAndVATExemption(decimal? dValueDeductible, decimal? dValueNotDeductible, double? dTaxPercent, double? dVATExemptionPercent, bool bAddTaxToValue = true)
        {
            decimal? dResult = null;

            // A missing amount gives a null result, whatever the rates are.
            if (dValueDeductible == null) return null;
            // A zero amount short-circuits to 0 in both directions, whatever the rates are, unless
            // exempt costs are enabled and a not-deductible amount is present.
            if (dValueDeductible == 0 && (!EnableVATExemptCosts || (dValueNotDeductible ?? Decimal.Zero) == Decimal.Zero)) return 0;


            if (dValueNotDeductible == null)
                dValueNotDeductible = Decimal.Zero;

            if (dTaxPercent == null)
                dTaxPercent = 0;

            if (dVATExemptionPercent == null)
                dVATExemptionPercent = 0;

            // The result starts as the input amount, and the catch below swallows exceptions such
            // as decimal overflow. A failure therefore returns the last value held here: the input
            // amount, or a partly computed sum in the exempt branch.
            dResult = dValueDeductible;

            try
            {
                if (!EnableVATExemptCosts || dValueNotDeductible == Decimal.Zero)
                {
                    // The taxable share of the deductible amount: an exemption of 50 gives 0.5,
                    // and 0 gives 1.
                    decimal? dVal = Convert.ToDecimal((100 - dVATExemptionPercent) * 0.01);
                    if (bAddTaxToValue)
                    {
                        // Only the taxable share is taxed. With 1000 at 27% and 0% exemption the
                        // result is 1000 + 270 = 1270. With 50% exemption it is 1000 + 500 × 0.27
                        // = 1135.
                        decimal? dDeductiblePriceVAT = dValueDeductible * dVal;
                        decimal? dTaxPercentShort = Convert.ToDecimal(dTaxPercent * 0.01);
                        decimal? dValueTax = dDeductiblePriceVAT * dTaxPercentShort;
                        dResult = dValueDeductible + dValueTax;
                    }
                    else
                    {
                        // Removing tax divides by 1 plus the effective rate, where the effective
                        // rate is the tax rate times the taxable share. For 1270 at 27% with 0%
                        // exemption, 1270 / 1.27 gives 1000.
                        double? dValueTax = dTaxPercent * (100 - dVATExemptionPercent) * 0.01;
                        dVal = Convert.ToDecimal((100 + dValueTax) * 0.01);
                        dResult = dValueDeductible / dVal;
                    }

                }
                else // van le nem vonható költség
                {
                    // This branch ignores bAddTaxToValue and always adds tax. It grosses up the
                    // taxable share of the deductible amount, then adds the exemption share of the
                    // not-deductible amount. For 1000 and 200 at 27% tax and 50% exemption: 500 ×
                    // 1.27 = 635, plus 200 × 0.5 = 100, gives 735.
                    decimal? dVal = Convert.ToDecimal((100 - dVATExemptionPercent) * 0.01);
                    decimal? dDeductiblePriceVAT = dValueDeductible * dVal;
                    decimal? dValTax = decimal.One + Convert.ToDecimal(dTaxPercent * 0.01);
                    dResult = dDeductiblePriceVAT * dValTax;

                    //levonhatatlan ÁFA
                    if (dValueNotDeductible != Decimal.Zero)
                    {
                        decimal? dNotDeductiblePriceValue = dValueNotDeductible * Convert.ToDecimal(dVATExemptionPercent * 0.01);
                        dResult = dResult + dNotDeductiblePriceValue;
                    }
                }
            }
            catch { }

            return dResult;

        }
    }
}
