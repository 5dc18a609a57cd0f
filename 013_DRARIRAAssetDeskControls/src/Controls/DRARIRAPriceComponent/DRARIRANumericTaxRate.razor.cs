/*
 * Code-behind for a Blazor tax-rate input whose percentage is either typed by the user or filled
 * from a tax lookup by country and date. Value with ValueChanged, and LockAutoTaxRate with
 * LockAutoTaxRateChanged, form two-way bindings with the parent. Parameter updates and the lock
 * toggle both lead to SetTaxRateByDateTime. That method asks the injected helper for the service
 * tax rate and pushes the result out only while automatic filling is unlocked. Lookup failures are
 * logged, and the shown rate stays as it was.
 */
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.Controls.Logging;
using DRARIRA.Controls.Resources;
using Microsoft.AspNetCore.Components;

namespace DRARIRA.AssetDesk.Controls.Controls.DRARIRAPriceComponent
{
    public partial class DRARIRANumericTaxRate
    {

        [Parameter]
        public bool DisplayBtnLockUnlockTaxRate { get; set; } = true;
        private double? TaxPercentInternal = null;
        [Parameter]
        public double? Value
        {
            get { return TaxPercentInternal; }
            set
            {
                // The value is only stored here, so a parent assigning it never raises
                // ValueChanged back.
                if (TaxPercentInternal != value)
                {
                    TaxPercentInternal = value;
                }
            }
        }
        [Parameter]
        public EventCallback<double?> ValueChanged { get; set; }
        [Parameter]
        public bool LockAutoTaxRate { get; set; }
        [Parameter]
        public EventCallback<bool> LockAutoTaxRateChanged { get; set; }
        [Parameter]
        public bool ReadOnly { get; set; }

        [Parameter]
        public int? CountryID { get; set; }
        [Parameter]
        public DateTime? DateForTax { get; set; }

        [Inject]
        private SaleTaxHelper? SaleTaxClassic { get; set; }




        //methods
        protected override async Task OnParametersSetAsync()
        {
            // Recomputes on every parameter set while the lock button shows, so a changed country
            // or date refreshes the rate. Without the button it only fills a value that is still
            // empty when the lookup answers (a loaded record's rate stays).
            if (TaxPercentInternal == null || DisplayBtnLockUnlockTaxRate)
            {
                await SetTaxRateByDateTime();
            }
        }

        /// <summary>
        /// Keeps the user's entry locally and forwards it to the parent without awaiting the
        /// callback.
        /// </summary>
        private void TaxPercentValueChanged(double? value)
        {
            TaxPercentInternal = value;
            ValueChanged.InvokeAsync(value);
        }

        /// <summary>
        /// The argument means "automatic on", so the lock is its negation. Passing true unlocks and
        /// fetches a fresh rate at once; passing false locks, and the lookup call that follows then
        /// does nothing.
        /// </summary>
        private async Task IsAutoTaxRateChanged(bool value)
        {
            LockAutoTaxRate = !value;
            await LockAutoTaxRateChanged.InvokeAsync(LockAutoTaxRate);
            await SetTaxRateByDateTime();
        }

        private async Task SetTaxRateByDateTime()
        {
            try
            {
                // Without an injected helper, no rate is ever looked up.
                if (!LockAutoTaxRate && SaleTaxClassic != null)
                {
                    var taxPercent = await SaleTaxClassic.GetTaxByCountryID(CountryID, DateForTax, TypeOfSaleTaxKey.Service);
                    // Locked while the lookup was pending: the user's rate stays.
                    if (!LockAutoTaxRate && TaxPercentInternal != taxPercent && (DisplayBtnLockUnlockTaxRate || TaxPercentInternal == null))
                    {
                        TaxPercentInternal = taxPercent;
                        await ValueChanged.InvokeAsync(TaxPercentInternal);
                    }

                }
            }
            catch (Exception ex)
            {
                // Errors from the lookup or from the parent callback are logged and not rethrown.
                LogToFileAssetDeskControls.LOGFILE._LogToFile(ex);
            }
        }


    }
}
