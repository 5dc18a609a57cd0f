/*
 * Renders and edits the period data of one contract: signing date, court, validity range,
 * duration, extensions, cancellation deadline and reminder. Each edit handler writes the changed
 * value into the shared ContractInfo and then recomputes the dependent dates through
 * ContractDateHelper, usually in the chain ValidTo → CalcEndCancelPeriodDate → CalcRemindDate.
 * OnParametersSetAsync deep-clones each new contract instance as a snapshot, fills defaults for a
 * fresh contract, and checks rights once per load, guarded by DetailDataInfo.LstNotReload. Cancel
 * compares the edited contract with that snapshot. The markup is built by hand in BuildRenderTree,
 * with small static helpers that wrap each control in its own render region.
 */
using System.Linq.Expressions;
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.Contract.Helper;
using DRARIRA.AssetDesk.Contract.Resources;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;


namespace DRARIRA.AssetDesk.Contract.Components.ContractManagement.Detail.Tab
{
    /// <summary>
    /// The hosting form drives this tab through IFormDetail, calling CheckRights, Cancel and Store
    /// on it.
    /// </summary>
    public class Contract_Overview_Period : ComponentBase, IFormDetail
    {

        /// <summary>
        /// Shared with the hosting form; its LstNotReload list holds type names of tabs whose
        /// parameter pass has already run for the current load.
        /// </summary>
        [Parameter] public FormDetailBaseData DetailDataInfo { get; set; }

        /// <summary>
        /// Must be supplied, because ChangeDate_ValidFrom invokes it without a null check so the
        /// parent re-renders after a new start date.
        /// </summary>
        [Parameter] public Action RaiseMainStateHasChanged { get; set; }

        [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject] private LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject] private SaleTaxHelper SaleTaxClassic { get; set; }
        [Inject] private NavigationManager Navigation { get; set; }
        [Inject] private Microsoft.JSInterop.IJSRuntime JsRuntime { get; set; }
        [Inject] HttpClient httpClient { get; set; }
        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }
        /// <summary>
        /// Explicitly implemented interface members, so this class reads them through a cast to
        /// IFormDetail; until RightsList cascades in, OnParametersSetAsync does nothing.
        /// </summary>
        [CascadingParameter] List<int>? IFormDetail.RightsList { get; set; }
        bool IFormDetail.Right_Readable { get; set; }
        bool IFormDetail.Right_Editable { get; set; }

        /// <summary>
        /// Starts as true so every control is locked until the first full parameter pass has
        /// evaluated the rights.
        /// </summary>
        bool IsReadOnly { get; set; } = true;

        /// <summary>
        /// Decides whether the computed deadline is stored in ContractInfo.EndCancelPeriodDate or
        /// null there, and whether the reminder counts back from the deadline or from ValidTo.
        /// </summary>
        bool EndCancelPeriodDate_IsChecked { get; set; } = false;

        /// <summary>
        /// Combo item; value is the unit code that the handlers store in PeriodUnit, ExtPeriodUnit,
        /// EndCancelUnit and EndRemindUnit and pass to ContractDateHelper.
        /// </summary>
        public record TypeOfContractUnitCombo(int? value, string displayText);
        List<TypeOfContractUnitCombo> TypeOfContractUnitComboData = new List<TypeOfContractUnitCombo>();
        /// <summary>
        /// Same five units plus code 6 (Unit_Unlimited); only the contract-duration unit combo uses
        /// this list.
        /// </summary>
        List<TypeOfContractUnitCombo> TypeOfContractExtUnitComboData = new List<TypeOfContractUnitCombo>();


        [Parameter] public ContractIOModel ContractInfo { get; set; }

        /// <summary>
        /// Deep copy taken before any defaults are applied; Cancel compares ContractInfo against it
        /// to detect edits.
        /// </summary>
        public ContractIOModel ContractInfoOriginal { get; set; }

        /// <summary>
        /// Holds the reference of the contract last snapshotted, so a new instance can be told
        /// apart from a re-render with the same one.
        /// </summary>
        private ContractIOModel? snapshotSource;

        [CascadingParameter] private EventCallback<DRARIRALoadingPanelArguments> ShowLoadingPanel { get; set; }
        [CascadingParameter] private DRARIRAPopupMessageBox? PopupMessageBox { get; set; }
        /// <summary>
        /// Computed deadline kept apart from the contract so the date picker still shows a value
        /// while the checkbox is off and ContractInfo.EndCancelPeriodDate is null.
        /// </summary>
        DateTime? endCancelPeriodDate;


        protected override Task OnInitializedAsync()
        {
            // Removing this tab's name makes the next OnParametersSetAsync run the rights check
            // again for a freshly created instance.
            if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(this.GetType().Name)) { DetailDataInfo.LstNotReload.Remove(this.GetType().Name); }


            TypeOfContractUnitComboData.Add(new TypeOfContractUnitCombo(1, ADContractRESX.Unit_Years));
            TypeOfContractUnitComboData.Add(new TypeOfContractUnitCombo(2, ADContractRESX.Unit_Quarters));
            TypeOfContractUnitComboData.Add(new TypeOfContractUnitCombo(3, ADContractRESX.Unit_Months));
            TypeOfContractUnitComboData.Add(new TypeOfContractUnitCombo(4, ADContractRESX.Unit_Weeks));
            TypeOfContractUnitComboData.Add(new TypeOfContractUnitCombo(5, ADContractRESX.Unit_Days));

            // The copy constructor gives a separate list, so adding the unlimited entry leaves
            // TypeOfContractUnitComboData at five entries.
            TypeOfContractExtUnitComboData = new List<TypeOfContractUnitCombo>(TypeOfContractUnitComboData);
            TypeOfContractExtUnitComboData.Add(new TypeOfContractUnitCombo(6, ADContractRESX.Unit_Unlimited));  // zusätzlich unbegernzt


            return base.OnInitializedAsync();
        }

        protected async override Task OnParametersSetAsync()
        {
            // Without DetailDataInfo or rights nothing is set up, not even the snapshot, and
            // IsReadOnly keeps its value (true on the first pass).
            if (DetailDataInfo == null)
                return;

            if (((IFormDetail)this).RightsList == null)
                return;

            // The snapshot is taken when a contract is first passed in, before any defaults below are applied.
            // Cancel compares against it, so a new contract's filled-in dates count as changes.
            if (!ReferenceEquals(ContractInfo, snapshotSource))
            {
                // Compared by reference: a re-render that passes the same object keeps the first
                // snapshot, so edits made in this tab still count as changes.
                snapshotSource = ContractInfo;
                ContractInfoOriginal = DataHelper.DeepClone(ContractInfo);
            }

            // Befüllung der Informationen für die Zeitdauer
            if (ContractInfo is not null)
            {
                // Für eine neu Erstellung des Vertrages die Dates ausfüllen
                if (ContractInfo.ValidFrom == DateTime.Parse("1/1/0001 12:00:00 AM"))
                {
                    // A ValidFrom equal to the default DateTime marks a contract that was never
                    // filled; all four dates get the same current timestamp, time of day included.
                    ContractInfo.ValidFrom = DateTime.Now;
                    ContractInfo.SignedAt = DateTime.Now;
                    ContractInfo.EndCancelPeriodDate = DateTime.Now;
                    ContractInfo.EndRemindDate = DateTime.Now;
                }

                // The checkbox state comes from whether a deadline is currently stored, the
                // defaults above included.
                EndCancelPeriodDate_IsChecked = ContractInfo.EndCancelPeriodDate != null;

                if (ContractInfo.EndCancelPeriod is not null &&
                    ContractInfo.EndCancelUnit is not null &&
                    ContractInfo.ValidTo is not null)
                {
                    // Derives the deadline on every pass; the period is negated to step back from
                    // ValidTo, e.g. EndCancelPeriod 3 with unit 3 (months) becomes -3 months from
                    // ValidTo.
                    endCancelPeriodDate = DRARIRA.AssetDesk.Contract.Helper.ContractDateHelper.CalcDate(ContractInfo.ValidTo.Value,  -ContractInfo.EndCancelPeriod.GetValueOrDefault(),  ContractInfo.EndCancelUnit);
                }
            }

            // Everything below runs once per load; later parameter passes stop here after
            // refreshing the date fields above.
            if (DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
                return;

            // Registered before the await so a parameter pass that starts while CheckRights is
            // pending returns at the guard.
            DetailDataInfo.LstNotReload.Add(this.GetType().Name);

            await ((IFormDetail)this).CheckRights();



            // Read-only when the edit right is missing, in demo mode, or when the form only has
            // read rights.
            IsReadOnly = !((IFormDetail)this).Right_Editable || DetailDataInfo.DemoMode
                                       || DetailDataInfo.OnlyRightRead;      // Im SharedMode zusätzlich lesen
        }

        /// <summary>
        /// Only stores the count; nothing is recalculated until the Extend-now button applies it. A
        /// cleared (null) input is ignored and the old count stays.
        /// </summary>
        void Change_ExtContractPeriod(int? value)
        {
            if (value is not null && ContractInfo is not null)
            {
                ContractInfo.ExtContractPeriod = value;
            }
        }

        /// <summary>
        /// Stores the unit without recomputing; OnClick_ExtendNow reads it when the extension is
        /// applied.
        /// </summary>
        void OnValueExtPeriodUnitChanged(int value)
        {
            if (ContractInfo is not null)
            {
                ContractInfo.ExtPeriodUnit = value;
            }
        }


        /// <summary>
        /// Stored only; it also drives rendering, since the Extend-now button is disabled while
        /// automatic extension is on.
        /// </summary>
        void OnCheckChanged_AutoExtend(bool value)
        {
            if (ContractInfo is not null)
            {
                ContractInfo.AutoExtPeriod = value;
            }
        }

        /// <summary>
        /// Applies one extension step per click and accumulates the total. E.g. ExtContractPeriod
        /// 2: first click sets CurrentExtContractPeriod to 2, the second to 4, and ValidTo moves 2
        /// units each time. A null ExtContractPeriod fails the &gt; 0 test, so nothing happens.
        /// </summary>
        void OnClick_ExtendNow()
        {
            // hier das neue Datum ausrechnen
            if (ContractInfo is not null)
            {
                if (ContractInfo.ExtContractPeriod > 0)
                {
                    // erst mal speichern, dass wegen Muliplikation
                    ContractInfo.CurrentExtPeriodUnit = ContractInfo.ExtPeriodUnit;
                    // The first click copies the count, later clicks add to it; the unit recorded
                    // is always the one of the latest click.
                    ContractInfo.CurrentExtContractPeriod = ContractInfo.CurrentExtContractPeriod == null ? ContractInfo.ExtContractPeriod :
                        ContractInfo.CurrentExtContractPeriod + ContractInfo.ExtContractPeriod.Value;


                    // Without a ValidTo the counts still accumulate but no dates move. Once
                    // CurrentExtContractPeriod has a value, BuildRenderTree locks ValidTo, the
                    // duration and the extension unit.
                    if (ContractInfo.ValidTo is not null)
                    {
                        // Gültigkeitsende und Kündigung neu berechnen
                        ContractInfo.ValidTo = DRARIRA.AssetDesk.Contract.Helper.ContractDateHelper.CalcDate(ContractInfo.ValidTo.Value, (int)ContractInfo.ExtContractPeriod, ContractInfo.ExtPeriodUnit);
                        // Both derived dates depend on ValidTo, so they have to be recomputed
                        // after it moves or they would refer to the old end.
                        CalcEndCancelPeriodDate();
                        CalcRemindDate();

                    }
                }
            }
        }

        /// <summary>
        /// A new start rebuilds ValidTo from the base duration, which drops any earlier extensions,
        /// so the accumulated extension is reset to none in unit 1 (years in the combo list).
        /// </summary>
        void ChangeDate_ValidFrom(DateTime value)
        {
            if (ContractInfo is not null)
            {
                ContractInfo.ValidFrom = value;

                // Gültigkeitsende neu berechnen
                if (ContractInfo.ContractPeriod is not null && ContractInfo.ContractPeriod > 0)
                {
                    // Recomputes only when a positive duration exists and CalcValidTo reports
                    // success; otherwise ValidTo and the derived dates stay as they were, though
                    // the parent is still notified.
                    if (DRARIRA.AssetDesk.Contract.Helper.ContractDateHelper.CalcValidTo(ContractInfo.ValidFrom, out DateTime? validTo, (int)ContractInfo.ContractPeriod, ContractInfo.PeriodUnit))
                    {
                        {
                            ContractInfo.ValidTo = validTo;

                            ContractInfo.CurrentExtContractPeriod = null;
                            ContractInfo.CurrentExtPeriodUnit = 1;  // Years

                            CalcEndCancelPeriodDate();

                            CalcRemindDate();
                        }
                    }
                }

                RaiseMainStateHasChanged();
            }
        }

        /// <summary>
        /// Reverse direction: a new end date yields a new duration and unit from ValidFrom.
        /// Clearing the picker (null) is ignored, and nothing downstream changes if
        /// CalcContractPeriod returns false.
        /// </summary>
        void ChangeDate_ValidTo(DateTime? value)
        {
            if (value is not null && ContractInfo is not null)
            {
                ContractInfo.ValidTo = value;

                // Vertragsdauer neu berechnen

                if (value is not null && DRARIRA.AssetDesk.Contract.Helper.ContractDateHelper.CalcContractPeriod(ContractInfo.ValidFrom, value.Value, out int period, out int unit))
                {

                    // Period and unit both come from the helper, so a chosen end date can change
                    // the unit shown in the duration combo.
                    ContractInfo.ContractPeriod = period;
                    ContractInfo.PeriodUnit = unit;

                    CalcEndCancelPeriodDate();

                    CalcRemindDate();
                }
            }
        }


        /// <summary>
        /// Rebuilds ValidTo from ValidFrom plus the new count in the current PeriodUnit; a null
        /// count is ignored.
        /// </summary>
        void Change_ContractPeriod(int? value)
        {
            if (value is not null && ContractInfo is not null)
            {
                ContractInfo.ContractPeriod = value;


                // Gültigkeitsende neu berechnen
                if (DRARIRA.AssetDesk.Contract.Helper.ContractDateHelper.CalcValidTo(ContractInfo.ValidFrom, out DateTime? validTo, value.Value, ContractInfo.PeriodUnit))
                {
                    ContractInfo.ValidTo = validTo;

                    CalcEndCancelPeriodDate();

                    CalcRemindDate();
                }
            }
        }

        /// <summary>
        /// Also refreshes the display text for the new unit. A null duration counts as 0 when
        /// ValidTo is rebuilt.
        /// </summary>
        void OnValueContractUnitChanged(int value)
        {
            if (ContractInfo is not null)
            {
                ContractInfo.PeriodUnit = value;

                ContractInfo.PeriodUnit_Text = ColumnEntryDic.Current.CorrectDisplayText("ContractUnit", ContractInfo.PeriodUnit);

                // Gültigkeitsende neu berechnen
                if (DRARIRA.AssetDesk.Contract.Helper.ContractDateHelper.CalcValidTo(ContractInfo.ValidFrom, out DateTime? validTo, ContractInfo.ContractPeriod.GetValueOrDefault(), value))
                {
                    ContractInfo.ValidTo = validTo;

                    CalcEndCancelPeriodDate();

                    CalcRemindDate();
                }

            }
        }

        /// <summary>
        /// Toggling re-runs both calculations, so switching on writes the deadline into the
        /// contract and moves the reminder base to it, while switching off clears the stored
        /// deadline.
        /// </summary>
        void OnCheckChanged_EndCancelPeriodDate(bool value)
        {
            EndCancelPeriodDate_IsChecked = value;

            if (ContractInfo is not null)
            {
                // hier das Datum ausrechnen
                if (ContractInfo.ValidTo is null)
                {
                    // A missing end date is first rebuilt from start and duration (null duration
                    // counts as 0) so the deadline has a base.
                    DRARIRA.AssetDesk.Contract.Helper.ContractDateHelper.CalcValidTo(ContractInfo.ValidFrom, out DateTime? validTo, ContractInfo.ContractPeriod.GetValueOrDefault(), ContractInfo.PeriodUnit);
                    ContractInfo.ValidTo = validTo;
                }

                CalcEndCancelPeriodDate();

                CalcRemindDate();
            }
        }


        /// <summary>
        /// Reverse direction: the picked deadline yields a new period before ValidTo. The helper's
        /// return value becomes EndCancelPeriod and its out value becomes EndCancelUnit. Without
        /// ValidTo nothing changes and the picker keeps its old value.
        /// </summary>
        void ChangeDate_EndCancelPeriodDate(DateTime? value)
        {
            if (value is not null && ContractInfo is not null)
            {
                // Kündigungszeitraum neu berechnen

                if (ContractInfo.ValidTo is not null)
                {
                    ContractInfo.EndCancelPeriod = DRARIRA.AssetDesk.Contract.Helper.ContractDateHelper.CalcPeriod(value.Value, ContractInfo.ValidTo.Value, out int period);
                    ContractInfo.EndCancelUnit = period;
                    endCancelPeriodDate = value;
                    // The picker field always takes the chosen date; the contract only keeps it
                    // while the checkbox is set.
                    ContractInfo.EndCancelPeriodDate = EndCancelPeriodDate_IsChecked ? value : null;


                    CalcRemindDate();
                }
            }
        }

        /// <summary>
        /// Recalculates only when ValidTo and a unit are both present; otherwise only the count is
        /// stored.
        /// </summary>
        void Change_EndCancelPeriod(int? value)
        {
            if (value is not null && ContractInfo is not null)
            {
                ContractInfo.EndCancelPeriod = value;

                if (ContractInfo.ValidTo is not null)
                {
                    if (ContractInfo.EndCancelUnit is not null)
                    {
                        CalcEndCancelPeriodDate();
                        CalcRemindDate();
                    }
                }
            }
        }

        /// <summary>
        /// A null unit is ignored; the display text is refreshed before the dates are recalculated.
        /// </summary>
        void OnValueEndCancelUnitChanged(int? value)
        {
            if (value is not null && ContractInfo is not null)
            {
                ContractInfo.EndCancelUnit = value;

                ContractInfo.EndCancelUnit_Text = ColumnEntryDic.Current.CorrectDisplayText("ContractUnit", ContractInfo.EndCancelUnit);

                if (ContractInfo.ValidTo is not null)
                {

                    CalcEndCancelPeriodDate();
                    CalcRemindDate();
                }

            }
        }

        /// <summary>
        /// Any change to the reminder lead time moves only the reminder date, never the deadline.
        /// </summary>
        void Change_EndRemindPeriod(int? value)
        {
            if (value is not null && ContractInfo is not null)
            {
                ContractInfo.EndRemindPeriod = value;
                CalcRemindDate();
            }
        }

        /// <summary>
        /// The unit choice matters to CalcRemindDate: equal to EndCancelUnit it takes the
        /// single-step path, otherwise the two-step one.
        /// </summary>
        void OnValueEndRemindUnitChanged(int value)
        {
            if (ContractInfo is not null)
            {
                ContractInfo.EndRemindUnit = value;

                ContractInfo.EndRemindUnit_Text = ColumnEntryDic.Current.CorrectDisplayText("ContractUnit", ContractInfo.EndRemindUnit);
                CalcRemindDate();
            }
        }



        /// <summary>
        /// Always refreshes the picker field, even when the checkbox is off; a null EndCancelPeriod
        /// counts as 0, so the deadline then falls on ValidTo itself.
        /// </summary>
        void CalcEndCancelPeriodDate()
        {
            if (ContractInfo is not null)
            {
                endCancelPeriodDate = DRARIRA.AssetDesk.Contract.Helper.ContractDateHelper.CalcDate(ContractInfo.ValidTo, -ContractInfo.EndCancelPeriod.GetValueOrDefault(), ContractInfo.EndCancelUnit);
                ContractInfo.EndCancelPeriodDate =  EndCancelPeriodDate_IsChecked ? endCancelPeriodDate : null;
            }
        }

        /// <summary>
        /// Reminder date counted back from the deadline (checkbox on) or from ValidTo (off). Counts
        /// can only be added when both use one unit, which is why mixed units take two separate
        /// steps.
        /// </summary>
        void CalcRemindDate()
        {
            if (ContractInfo is not null)
            {
                // Wenn die Units gleich sind, einfach den gleichen ZeitRaum verwenden
                if ((ContractInfo.EndCancelUnit == ContractInfo.EndRemindUnit))
                {
                    // E.g. deadline 3 months, reminder 1 month, checkbox on: period = -3 - 1 = -4,
                    // i.e. 4 months before ValidTo; with the checkbox off it is -1.
                    int period = EndCancelPeriodDate_IsChecked ? (-ContractInfo.EndCancelPeriod.GetValueOrDefault()) - (ContractInfo.EndRemindPeriod.GetValueOrDefault()) :
                                                                    -(ContractInfo.EndRemindPeriod.GetValueOrDefault());

                    ContractInfo.EndRemindDate = DRARIRA.AssetDesk.Contract.Helper.ContractDateHelper.CalcDate(ContractInfo.ValidTo, period, ContractInfo.EndCancelUnit);
                    return;
                }


                // Unterschiedliche Units
                DateTime? tempTime = ContractInfo.ValidTo;

                // 1. Erinnerungszeitraum ausrechnen
                if (EndCancelPeriodDate_IsChecked)
                {
                    // First step: go back by the cancellation period in its own unit; if ValidTo
                    // is null, tempTime stays null.
                    if (ContractInfo.ValidTo is not null)
                        tempTime = DRARIRA.AssetDesk.Contract.Helper.ContractDateHelper.CalcDate(ContractInfo.ValidTo, -ContractInfo.EndCancelPeriod.GetValueOrDefault(), ContractInfo.EndCancelUnit);
                }


                // Second step: go back from that point by the reminder period in the reminder
                // unit; a null period counts as 0.
                ContractInfo.EndRemindDate = DRARIRA.AssetDesk.Contract.Helper.ContractDateHelper.CalcDate(tempTime, -ContractInfo.EndRemindPeriod.GetValueOrDefault(), ContractInfo.EndRemindUnit);
            }
        }


        #region Rights-Check


        /// <summary>
        /// Both flags are taken from the same entry in the cascaded rights list; a null list leaves
        /// them unchanged.
        /// </summary>
        public Task CheckRights()
        {
            if (((IFormDetail)this).RightsList == null)
                return Task.CompletedTask;

            ((IFormDetail)this).Right_Editable = ((IFormDetail)this).RightsList.Contains(13);   // Bearbeitungsrecht
            ((IFormDetail)this).Right_Readable = ((IFormDetail)this).RightsList.Contains(13);    // Leserecht

            return Task.CompletedTask;
        }
        #endregion


        #region Save and Cancel

        /// <summary>
        /// Diese Methode wird aufgerufen, wenn der Anwender in der Form auf Cancel klickt
        /// </summary>
        /// <returns>TypeOfCancelResult</returns>


		[CascadingParameter] private DRARIRAEditFormWarningDataChanged? EditFormWarningDataChanged { get; set; }
		
		/// <summary>
		/// Returns the cascaded warning component's verdict on ContractInfo versus the snapshot.
		/// The cascade must be present, because it is dereferenced without a null check.
		/// </summary>
		public async Task<TypeOfCancelResult> Cancel()
        {

            return await EditFormWarningDataChanged.CheckForDataChangedAsync(ContractInfo, ContractInfoOriginal);
        }


        /// <summary>
        /// Diese Methode wird beim Speichervorgang aufgerufen: D.h. in der DRARIRAPanelTab-Methode 'StoreData' wird für jedes UC welches IFormDetail implementiert die Methode 'Store()' aufgerufen
        /// </summary>
        /// <returns>TypeOfStoreResult</returns>
        public Task<TypeOfStoreResult> Store()
        {
            throw new NotSupportedException();
        }
        #endregion


        #region Layout

        /// <summary>
        /// Sequence numbers are fixed per source position so Blazor's diffing can match frames
        /// between renders; new markup needs its own unused numbers. Nothing but the style block is
        /// rendered while ContractInfo is null.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (ContractInfo is not null)
            {
                // Also locked once an extension has been applied, which freezes the end date, the
                // duration with its unit and the extension unit.
                bool periodLocked = IsReadOnly || ContractInfo.CurrentExtContractPeriod.HasValue;

                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "style", "overflow:auto;  height: calc((90vh - 20rem)/2) !important;");
                builder.AddAttribute(2, "class", "grid grid-cols-14rem1fr14rem1fr p-2 pt-8 py-4 px-10 gap-y-4 gap-x-8 w-full border ronded-xl text-xl align-content-start");

                // Unterschrieben am
                AddLabel(builder, 3, "contract-SignedAt", ADContractRESX.SignedAt);
                builder.OpenElement(4, "div");
                builder.AddAttribute(5, "class", "text-3xl");
                AddDatePicker(builder, 6, "contract-SignedAt", IsReadOnly, ContractInfo.SignedAt, () => ContractInfo.SignedAt,
                    EventCallback.Factory.Create<DateTime>(this, value => ContractInfo.SignedAt = value));
                builder.CloseElement();

                // Gerichtsstand
                AddLabel(builder, 7, "contract-CourtJury", ADContractRESX.CourtJury);
                builder.OpenElement(8, "div");
                builder.AddAttribute(9, "class", "text-lg");
                builder.OpenComponent<DRARIRATextBox>(10);
                builder.AddAttribute(11, "Id", "contract-CourtJury");
                builder.AddAttribute(12, "ReadOnly", IsReadOnly);
                builder.AddAttribute(13, "Text", ContractInfo.CourtJury);
                builder.AddAttribute(14, "TextChanged", EventCallback.Factory.Create<string>(this, value => ContractInfo.CourtJury = value));
                builder.AddAttribute(15, "TextExpression", (Expression<Func<string>>)(() => ContractInfo.CourtJury));
                builder.CloseComponent();
                builder.CloseElement();

                // Gültig ab
                AddLabel(builder, 16, "contract-ValidFrom", ADContractRESX.ValidFrom);
                builder.OpenElement(17, "div");
                builder.AddAttribute(18, "class", "text-3xl");
                AddDatePicker(builder, 19, "contract-ValidFrom", IsReadOnly, ContractInfo.ValidFrom, () => ContractInfo.ValidFrom,
                    EventCallback.Factory.Create<DateTime>(this, ChangeDate_ValidFrom));
                builder.CloseElement();

                // Gültig bis (nicht bei unbegrenzt)
                if (ContractInfo.PeriodUnit != 6)
                {
                    AddLabel(builder, 20, "contract-ValidTo", ADContractRESX.ValidTo);
                    builder.OpenElement(21, "div");
                    builder.AddAttribute(22, "class", "text-3xl");
                    AddDatePicker(builder, 23, "contract-ValidTo", periodLocked, ContractInfo.ValidTo, () => ContractInfo.ValidTo,
                        EventCallback.Factory.Create<DateTime?>(this, ChangeDate_ValidTo));
                    builder.CloseElement();
                }
                else
                {
                    builder.AddMarkupContent(24, "<div></div>\r\n            <div></div>");
                }

                // Vertragsdauer
                AddLabel(builder, 25, "Contract_ContractDuration", ADContractRESX.Contract_ContractDuration);
                builder.OpenElement(26, "div");
                builder.AddAttribute(27, "class", "text-3xl grid gap-x-4");
                builder.AddAttribute(28, "style", "grid-template-columns:40% 56% !important;");
                if (ContractInfo.PeriodUnit != 6)
                {
                    // Bound to Change_ContractPeriod, so a typed duration immediately moves
                    // ValidTo and the derived dates.
                    AddNumeric(builder, 29, ContractInfo.ContractPeriod, periodLocked, () => ContractInfo.ContractPeriod,
                        EventCallback.Factory.Create<int?>(this, Change_ContractPeriod));
                }
                else
                {
                    builder.AddMarkupContent(30, "<div></div>");
                }
                // Only this combo offers the unlimited entry; choosing it hides the end date,
                // duration input and whole extension and expiration block on the next render.
                AddUnitCombo(builder, 31, TypeOfContractExtUnitComboData, ContractInfo.PeriodUnit, () => ContractInfo.PeriodUnit,
                    EventCallback.Factory.Create<int>(this, OnValueContractUnitChanged), periodLocked);
                builder.CloseElement();

                if (ContractInfo.PeriodUnit != 6)
                {
                    // Aktuelle Verlängerung
                    AddLabel(builder, 32, "CurrentExtContractPeriod", ADContractRESX.Contract_CurrentExtDuration);
                    builder.OpenElement(33, "div");
                    builder.AddAttribute(34, "class", "text-3xl grid gap-x-4");
                    builder.AddAttribute(35, "style", "grid-template-columns:40% 56% !important;");
                    // Always read-only; only the Extend-now button changes the accumulated
                    // extension.
                    AddNumeric(builder, 36, ContractInfo.CurrentExtContractPeriod, true, () => ContractInfo.CurrentExtContractPeriod,
                        EventCallback.Factory.Create<int?>(this, value => ContractInfo.CurrentExtContractPeriod = value));
                    AddUnitCombo(builder, 37, TypeOfContractUnitComboData, ContractInfo.CurrentExtPeriodUnit, () => ContractInfo.CurrentExtPeriodUnit,
                        EventCallback.Factory.Create<int?>(this, value => ContractInfo.CurrentExtPeriodUnit = value), true);
                    builder.CloseElement();

                    // Verlängerungszeitraum
                    AddLabel(builder, 38, "Contract_CurrentExtDuration", ADContractRESX.ExtContractPeriod);
                    builder.OpenElement(39, "div");
                    builder.AddAttribute(40, "class", "text-3xl grid gap-x-4");
                    builder.AddAttribute(41, "style", "grid-template-columns:40% 56% !important;");
                    // The count stays editable after an extension (only IsReadOnly applies), while
                    // its unit is locked by periodLocked.
                    AddNumeric(builder, 42, ContractInfo.ExtContractPeriod, IsReadOnly, () => ContractInfo.ExtContractPeriod,
                        EventCallback.Factory.Create<int?>(this, Change_ExtContractPeriod));
                    AddUnitCombo(builder, 43, TypeOfContractUnitComboData, ContractInfo.ExtPeriodUnit, () => ContractInfo.ExtPeriodUnit,
                        EventCallback.Factory.Create<int>(this, OnValueExtPeriodUnitChanged), periodLocked);
                    builder.CloseElement();

                    // Automatische Verlängerung
                    AddLabel(builder, 44, "Contract_CurrentExtDuration", ADContractRESX.AutoExtPeriod);
                    builder.OpenElement(45, "div");
                    builder.AddAttribute(46, "class", "text-3xl flex items-center justify-between ");
                    AddCheckBox(builder, 47, IsReadOnly, ContractInfo.AutoExtPeriod, () => ContractInfo.AutoExtPeriod,
                        EventCallback.Factory.Create<bool>(this, OnCheckChanged_AutoExtend),
                        childContent: content => content.AddContent(0, ADContractRESX.AutoExtPeriod));
                    builder.OpenComponent<DRARIRAButton>(48);
                    builder.AddAttribute(49, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, OnClick_ExtendNow));
                    // Manual extension is offered only when automatic extension is off and the form is editable.
                    builder.AddAttribute(50, "Enabled", !ContractInfo.AutoExtPeriod && !IsReadOnly);
                    builder.AddAttribute(51, "CssClass", ContractInfo.AutoExtPeriod ? "fcsbtn-deactive" : "fcsbtn-white");
                    builder.AddAttribute(52, "style", "justify-self:end; font-size:1.1rem !important");
                    builder.AddAttribute(53, "ChildContent", (RenderFragment)(content => content.AddContent(0, ADContractRESX.ExtendNow)));
                    builder.CloseComponent();
                    builder.CloseElement();

                    // Ablauf / Kündigung
                    builder.OpenElement(54, "div");
                    builder.AddAttribute(55, "class", "col-span-4 card");
                    builder.OpenElement(56, "div");
                    builder.AddAttribute(57, "class", "card-header");
                    builder.AddContent(58, ADContractRESX.Expiration);
                    builder.CloseElement();
                    builder.OpenElement(59, "div");
                    builder.AddAttribute(60, "class", "card-body grid grid-cols-14rem1fr14rem1fr gap-y-4 gap-x-8 w-full ronded-xl text-xl align-content-start");
                    AddLabel(builder, 61, "Contract_CurrentExtDuration", ADContractRESX.BeforeValidTo);
                    builder.OpenElement(62, "div");
                    builder.AddAttribute(63, "class", "text-3xl grid gap-x-4");
                    builder.AddAttribute(64, "style", "grid-template-columns:40% 56% !important;");
                    AddNumeric(builder, 65, ContractInfo.EndCancelPeriod, IsReadOnly, () => ContractInfo.EndCancelPeriod,
                        EventCallback.Factory.Create<int?>(this, Change_EndCancelPeriod));
                    AddUnitCombo(builder, 66, TypeOfContractUnitComboData, ContractInfo.EndCancelUnit, () => ContractInfo.EndCancelUnit,
                        EventCallback.Factory.Create<int?>(this, OnValueEndCancelUnitChanged), IsReadOnly);
                    builder.CloseElement();
                    // Empty label that fills a grid cell so the checkbox and date picker land in
                    // the right column.
                    builder.AddMarkupContent(67, "<label class=\"font-medium my-auto\" for=\"Contract_CurrentExtDuration\"></label>");
                    builder.OpenElement(68, "div");
                    builder.AddAttribute(69, "class", "text-3xl drarira-CheckableDatePicker");
                    // Bound to the component field, not the contract, since the contract only
                    // reflects it indirectly through EndCancelPeriodDate.
                    AddCheckBox(builder, 70, IsReadOnly, EndCancelPeriodDate_IsChecked, () => EndCancelPeriodDate_IsChecked,
                        EventCallback.Factory.Create<bool>(this, OnCheckChanged_EndCancelPeriodDate));
                    // Shows the computed field, so the deadline stays visible while unchecked;
                    // editing it runs the reverse calculation.
                    AddDatePicker(builder, 71, "contract-EndCancelPeriodDate", IsReadOnly, endCancelPeriodDate, () => endCancelPeriodDate,
                        EventCallback.Factory.Create<DateTime?>(this, ChangeDate_EndCancelPeriodDate), "borderless");
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.CloseElement();
                }

                // Erinnerung
                builder.OpenElement(72, "div");
                builder.AddAttribute(73, "class", "col-span-4 card");
                builder.OpenElement(74, "div");
                builder.AddAttribute(75, "class", "card-header");
                builder.AddContent(76, ADContractRESX.Reminding);
                builder.CloseElement();
                builder.OpenElement(77, "div");
                builder.AddAttribute(78, "class", "card-body grid grid-cols-14rem1fr14rem1fr gap-y-4 gap-x-8 w-full ronded-xl text-xl align-content-start");
                builder.OpenComponent<DRARIRATooltip>(79);
                builder.AddAttribute(80, "Title", ADContractRESX.RemindingToolTip);
                // The label is rendered inside the tooltip's child content so the hint shows when
                // hovering over it.
                builder.AddAttribute(81, "ChildContent", (RenderFragment)(tooltip => AddLabel(tooltip, 0, "Contract_CurrentExtDuration", ADContractRESX.Reminding)));
                builder.CloseComponent();
                AddCheckBox(builder, 82, IsReadOnly, ContractInfo.EndReminding, () => ContractInfo.EndReminding,
                    EventCallback.Factory.Create<bool>(this, value => ContractInfo.EndReminding = value));
                builder.AddMarkupContent(83, "<label class=\"font-medium my-auto\" for=\"Contract_CurrentExtDuration\"></label>\r\n                <label class=\"font-medium my-auto\" for=\"Contract_CurrentExtDuration\"></label>");

                AddLabel(builder, 84, "Contract_CurrentExtDuration", ADContractRESX.HowLongBefore);
                builder.OpenElement(85, "div");
                builder.AddAttribute(86, "class", "text-3xl grid gap-x-4");
                builder.AddAttribute(87, "style", "grid-template-columns:40% 56% !important;");
                AddNumeric(builder, 88, ContractInfo.EndRemindPeriod, IsReadOnly, () => ContractInfo.EndRemindPeriod,
                    EventCallback.Factory.Create<int?>(this, Change_EndRemindPeriod));
                AddUnitCombo(builder, 89, TypeOfContractUnitComboData, ContractInfo.EndRemindUnit, () => ContractInfo.EndRemindUnit,
                    EventCallback.Factory.Create<int>(this, OnValueEndRemindUnitChanged), IsReadOnly);
                builder.CloseElement();

                AddLabel(builder, 90, "Contract_CurrentExtDuration", ADContractRESX.ReminderDate, ": ");
                builder.OpenElement(91, "div");
                builder.AddAttribute(92, "class", "text-3xl");
                // Read-only for limited contracts, where the date is computed; it can only be
                // typed in when the unit is 6 (unlimited).
                AddDatePicker(builder, 93, "contract-ValidTo", !(ContractInfo.PeriodUnit == 6), ContractInfo.EndRemindDate, () => ContractInfo.EndRemindDate,
                    EventCallback.Factory.Create<DateTime?>(this, value => ContractInfo.EndRemindDate = value));
                builder.CloseElement();

                builder.OpenComponent<DRARIRATooltip>(94);
                builder.AddAttribute(95, "Title", ADContractRESX.PersonalizedToolTip);
                builder.AddAttribute(96, "ChildContent", (RenderFragment)(tooltip => AddLabel(tooltip, 0, "Contract_CurrentExtDuration", ADContractRESX.Personalized)));
                builder.CloseComponent();
                // Enabled only while reminding is switched on; the checked value itself is kept
                // when reminding is turned off.
                AddCheckBox(builder, 97, IsReadOnly, ContractInfo.PersonalizedReminding, () => ContractInfo.PersonalizedReminding,
                    EventCallback.Factory.Create<bool>(this, value => ContractInfo.PersonalizedReminding = value),
                    enabled: ContractInfo.EndReminding);
                builder.AddMarkupContent(98, "<label class=\"font-medium my-auto\" for=\"Contract_CurrentExtDuration\"></label>\r\n                <label class=\"font-medium my-auto\" for=\"Contract_CurrentExtDuration\"></label>");
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }

            // Emitted even without a contract; it styles the combined checkbox-and-date box and
            // the borderless, right-aligned deadline input.
            builder.AddMarkupContent(99, "<style>\r\n    .drarira-CheckableDatePicker {\r\n        display: flex;\r\n        border: solid 1px #d2d2d2;\r\n        padding: 2px;\r\n        align-items: center;\r\n        gap: 5px;\r\n        border-radius: 2px;\r\n    }\r\n\r\n    .borderless {\r\n        border: none !important;\r\n    }\r\n\r\n        .borderless > .dxbl-text-edit-input {\r\n            text-align: right;\r\n        }\r\n</style>");
        }

        /// <summary>
        /// The region gives the inner elements their own sequence numbering, so calls can reuse 0–4
        /// without clashing; the suffix defaults to ":" and the reminder-date label passes ": ".
        /// </summary>
        static void AddLabel(RenderTreeBuilder builder, int sequence, string forId, string text, string suffix = ":")
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "label");
            builder.AddAttribute(1, "class", "font-medium my-auto");
            builder.AddAttribute(2, "for", forId);
            builder.AddContent(3, text);
            builder.AddContent(4, suffix);
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Generic so one helper serves DateTime and DateTime? bindings; CssClass is added only
        /// when given, and the skipped number 1 is harmless within the region.
        /// </summary>
        static void AddDatePicker<TValue>(RenderTreeBuilder builder, int sequence, string id, bool readOnly, TValue date,
            Expression<Func<TValue>> dateExpression, EventCallback<TValue> dateChanged, string? cssClass = null)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<DRARIRADatePicker<TValue>>(0);
            if (cssClass is not null)
                builder.AddAttribute(1, "CssClass", cssClass);
            builder.AddAttribute(2, "Id", id);
            builder.AddAttribute(3, "ReadOnly", readOnly);
            builder.AddAttribute(4, "Date", date);
            builder.AddAttribute(5, "DateExpression", dateExpression);
            builder.AddAttribute(6, "DateChanged", dateChanged);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Always an int? numeric box; ValueExpression ties the input to its field for form
        /// validation.
        /// </summary>
        static void AddNumeric(RenderTreeBuilder builder, int sequence, int? value, bool readOnly,
            Expression<Func<int?>> valueExpression, EventCallback<int?> valueChanged)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<DRARIRANumeric<int?>>(0);
            builder.AddAttribute(1, "Value", value);
            builder.AddAttribute(2, "ReadOnly", readOnly);
            builder.AddAttribute(3, "ValueExpression", valueExpression);
            builder.AddAttribute(4, "ValueChanged", valueChanged);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// ValueFieldName and TextFieldName must match the record's parameter names value and
        /// displayText; AllowUserInput false limits the choice to the list.
        /// </summary>
        static void AddUnitCombo<TValue>(RenderTreeBuilder builder, int sequence, List<TypeOfContractUnitCombo> data, TValue value,
            Expression<Func<TValue>> valueExpression, EventCallback<TValue> valueChanged, bool readOnly)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<DRARIRAComboBox<TypeOfContractUnitCombo, TValue>>(0);
            builder.AddAttribute(1, "Data", data);
            builder.AddAttribute(2, "Value", value);
            builder.AddAttribute(3, "ValueFieldName", "value");
            builder.AddAttribute(4, "TextFieldName", "displayText");
            builder.AddAttribute(5, "ValueExpression", valueExpression);
            builder.AddAttribute(6, "ValueChanged", valueChanged);
            builder.AddAttribute(7, "AllowUserInput", false);
            builder.AddAttribute(8, "ReadOnly", readOnly);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Enabled and ChildContent are added only when passed, so otherwise the checkbox keeps its
        /// own defaults.
        /// </summary>
        static void AddCheckBox(RenderTreeBuilder builder, int sequence, bool readOnly, bool isChecked,
            Expression<Func<bool>> checkedExpression, EventCallback<bool> checkedChanged, bool? enabled = null, RenderFragment? childContent = null)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<DRARIRACheckBox<bool>>(0);
            builder.AddAttribute(1, "ReadOnly", readOnly);
            builder.AddAttribute(2, "CssClass", "text-xl gap-x-2");
            if (enabled is not null)
                builder.AddAttribute(3, "Enabled", enabled.Value);
            builder.AddAttribute(4, "Checked", isChecked);
            builder.AddAttribute(5, "CheckedChanged", checkedChanged);
            builder.AddAttribute(6, "CheckedExpression", checkedExpression);
            if (childContent is not null)
                builder.AddAttribute(7, "ChildContent", childContent);
            builder.CloseComponent();
            builder.CloseRegion();
        }
        #endregion
    }




}
