/*
 * Blazor price editor that keeps a net price and a gross price in step, converting between them
 * through ValueWithTaxHelper using TaxPercent and VATExemptionRate. The gross value is recomputed
 * whenever parameters are set. An edit on either side stores a new net price internally and
 * reports it through NetPriceChanged for two-way binding.
 */
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.CommonFunct.Classes;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.JSInterop;

namespace DRARIRA.AssetDesk.Controls.Controls.DRARIRAPriceComponent
{
    public partial class DRARIRAPriceComponent
    {
        /// <summary>
        /// Edits write here directly, so the new net value is held before the parent passes it back
        /// in.
        /// </summary>
        private decimal? NetPriceInternal;
        [Parameter]
        public decimal? NetPrice
        {
            get
            {
                return NetPriceInternal;
            }
            set
            {
                if (NetPriceInternal != value)
                {                    
                    NetPriceInternal = value;
                }
            }
        }

        [Parameter]
        public EventCallback<decimal?> NetPriceChanged { get; set; }

        [Parameter]
        public double? TaxPercent { get; set; }


        private decimal? ValueWithTax { get; set; }

        [Parameter]
        public double? VATExemptionRate { get; set; } = 0;

        [Parameter]
        public bool ReadOnly { get; set; }

        [Parameter]
        public string CurrencyCode { get; set; } = string.Empty; 

        [Inject] private DictionaryHelper DBDictionary { get; set; }
        [Inject] private LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject] private NavigationManager Navigation { get; set; }

        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }

        [Inject] private IJSRuntime JsRuntime { get; set; }
        

        protected override void OnParametersSet()
        {
            // The last argument true converts net to gross. ValueWithTax is only recalculated
            // here, so the gross display changes once parameters are set again.
            ValueWithTax = ValueWithTaxHelper.CalcValueWithTaxAndVATExemption(NetPriceInternal, TaxPercent, VATExemptionRate, true);
            base.OnParametersSet();
        }

        private void NetPriceValueChanged(decimal? value)
        {
            NetPriceInternal = value;
            // The callback is started but not awaited.
            NetPriceChanged.InvokeAsync(value);

        }

        private void WithTaxPriceValueChanged(decimal? value)
        {
            // Passing false turns the edited gross amount back into a net price; ValueWithTax
            // itself is left untouched.
            NetPriceInternal = ValueWithTaxHelper.CalcValueWithTaxAndVATExemption(value, TaxPercent, VATExemptionRate, false);
            NetPriceChanged.InvokeAsync(NetPriceInternal);
        }

    }
}
