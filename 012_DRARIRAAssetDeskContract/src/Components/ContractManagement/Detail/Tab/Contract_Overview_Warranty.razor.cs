/*
 * Warranty part of a contract overview tab; it edits the ContractIOModel passed in by the parent
 * directly, so every change lands in the caller's instance. OnInitializedAsync builds the
 * five-entry time-unit list, and OnParametersSet seeds dates on a new contract and derives the
 * cancel-period state. Each change handler writes its value into the model, then recomputes the
 * warranty end date and, from that, the reminder date, so the end date must be computed first.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
using DRARIRA.AssetDesk.Contract.Helper;
using DRARIRA.AssetDesk.Contract.Resources;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.CommonFunct;
using DRARIRA.License;
using MudBlazor;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace DRARIRA.AssetDesk.Contract.Components.ContractManagement.Detail.Tab
{
    public partial class Contract_Overview_Warranty
    {
        [Parameter]  public ContractIOModel ContractInfo { get; set; } //Hier kommt die Vertragsinstance von BLLContract

        /// <summary>
        /// Defaults to true, so the tab stays read-only unless the parent passes false.
        /// </summary>
        [Parameter] public bool IsReadOnly { get; set; } = true;
        [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject] private LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject] private SaleTaxHelper SaleTaxClassic { get; set; }
        [Inject] private NavigationManager Navigation { get; set; }
        [Inject] private IJSRuntime JsRuntime { get; set; }
        [Inject] private HttpClient httpClient { get; set; }
        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }

        // Vertragsverlängerung
        private DateTime? endCancelPeriodDate;
        private bool EndCancelPeriodDate_IsChecked { get; set; }

        private List<TypeOfContractUnitCombo> TypeOfContractUnitComboData = [];
        /// <summary>
        /// Pairs a numeric unit code with its localized label; the code is what the unit handlers
        /// store in the model.
        /// </summary>
        record TypeOfContractUnitCombo(int? value, string displayText);

        #region
        // Initialisiren
        protected override Task OnInitializedAsync()
        {
            // Appended on each initialization, which Blazor runs once per component instance, so
            // the list holds five entries.
            TypeOfContractUnitComboData.Add(new(1, ADContractRESX.Unit_Years));
            TypeOfContractUnitComboData.Add(new(2, ADContractRESX.Unit_Quarters));
            TypeOfContractUnitComboData.Add(new(3, ADContractRESX.Unit_Months));
            TypeOfContractUnitComboData.Add(new(4, ADContractRESX.Unit_Weeks));
            TypeOfContractUnitComboData.Add(new(5, ADContractRESX.Unit_Days));
            return base.OnInitializedAsync();
        }

        protected override void OnParametersSet()
        {
            // Verträgsverlängerung
            if (ContractInfo != null)
            {
                // A ValidFrom equal to the parsed year-1 midnight value, DateTime's default, marks
                // a contract whose dates were never filled in.
                if (ContractInfo.ValidFrom == DateTime.Parse("1/1/0001 12:00:00 AM"))
                {
                    // All four dates get the current time, so the date pickers start from today
                    // instead of year 1.
                    ContractInfo.ValidFrom = DateTime.Now;
                    ContractInfo.SignedAt = DateTime.Now;
                    ContractInfo.EndCancelPeriodDate = DateTime.Now;
                    ContractInfo.EndRemindDate = DateTime.Now;
                }

                // Rebuilt from the model on every parameter set, after the defaults above, so the
                // checkbox follows whether a cancel-period date exists.
                EndCancelPeriodDate_IsChecked = ContractInfo.EndCancelPeriodDate != null ? true : false;

                // Recomputed only when period, unit and ValidTo are all set; otherwise the field
                // keeps its previous value.
                if (ContractInfo.EndCancelPeriod != null && ContractInfo.EndCancelUnit != null && ContractInfo.ValidTo != null)
                {
                    // The period is negated so CalcDate counts back from ValidTo; a period of 3 is
                    // passed as -3.
                    endCancelPeriodDate = ContractDateHelper.CalcDate((DateTime)ContractInfo.ValidTo, -(int)ContractInfo.EndCancelPeriod, (int)ContractInfo.EndCancelUnit);
                }
            }
        }
        #endregion

        #region Warranty
        // Warantiezeitraum
        private void Change_WarrantyPeriod(int? value)
        {
            // A null value is ignored, so clearing the field leaves the previous period in the
            // model.
            if (value != null && ContractInfo != null)
            {
                ContractInfo.WarrantyPeriod = value;
                CalcWarrantyTo();
                CalcWarrRemindDate();
            }
        }

        private void OnValueWarrantyUnitChanged(int value)
        {
            if (ContractInfo != null)
            {
                ContractInfo.WarrantyUnit = value;
                // The display text is refreshed from the ContractUnit entries so it matches the
                // new code.
                ContractInfo.WarrantyUnit_Text = ColumnEntryDic.Current.CorrectDisplayText("ContractUnit", ContractInfo.WarrantyUnit);

                CalcWarrantyTo();
                CalcWarrRemindDate();
            }
        }

        private void Change_WarrRemindPeriod(int? value)
        {
            if (value != null && ContractInfo != null)
            {
                ContractInfo.WarrRemindPeriod = value;
                CalcWarrRemindDate();
            }
        }

        private void OnValueWarrRemindUnitChanged(int value)
        {
            if (ContractInfo != null)
            {
                ContractInfo.WarrRemindUnit = value;
                ContractInfo.WarrRemindUnit_Text = ColumnEntryDic.Current.CorrectDisplayText("ContractUnit", ContractInfo.WarrRemindUnit);

                CalcWarrRemindDate();
            }
        }

        private void CalcWarrantyTo()
        {
            if (ContractInfo != null)
            {
                // A missing period counts as 0, so WarrantyTo is ValidFrom shifted by zero units.
                ContractInfo.WarrantyTo = ContractDateHelper.CalcDate((DateTime?)ContractInfo.ValidFrom, ContractInfo.WarrantyPeriod.GetValueOrDefault(), ContractInfo.WarrantyUnit);
            }
        }

        private void CalcWarrRemindDate()
        {
            if (ContractInfo != null)
            {
                // With no warranty end there is nothing to count back from, so the reminder falls
                // back to now.
                if (ContractInfo.WarrantyTo == null)
                {
                    ContractInfo.WarrRemindDate = DateTime.Now;
                }
                else
                {
                    // The reminder period is negated to count back from WarrantyTo; a missing
                    // period gives 0, making the reminder equal WarrantyTo.
                    ContractInfo.WarrRemindDate = ContractDateHelper.CalcDate(ContractInfo.WarrantyTo, -ContractInfo.WarrRemindPeriod.GetValueOrDefault(), ContractInfo.WarrRemindUnit);
                }
            }
        }
        #endregion
    }
}
