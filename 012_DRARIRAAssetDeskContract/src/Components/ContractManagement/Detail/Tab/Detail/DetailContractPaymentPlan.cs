using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Contract.Helper;
using DRARIRA.AssetDesk.Contract.Logging;
using DRARIRA.AssetDesk.Contract.Resources;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAPriceComponent;
using DRARIRA.AssetDesk.Controls.Helper;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;
using DRARIRA.CommonFunct.Classes;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.Contract.Components.ContractManagement.Detail.Tab.Detail
{
    public partial class DetailContractPaymentPlan : DRARIRAEditFormTemplateAPI, IFormDetailBase
    {
        [Parameter]
        public FormDetailBaseData DetailDataInfo { get; set; } = null!;

        [CascadingParameter]
        private DRARIRAPopupMessageBox PopupMessageBox { get; set; } = null!;

        [CascadingParameter]
        public List<int>? RightsList { get; set; }
        public Boolean Right_Readable { get; set; }
        public Boolean Right_Editable { get; set; }

        [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; } = null!;
        [Inject] private LocalizationDataHelper DBLocalizationData { get; set; } = null!;
        [Inject] private SaleTaxHelper SaleTaxClassic { get; set; } = null!;
        [Inject] private NavigationManager Navigation { get; set; } = null!;
        [Inject] private IJSRuntime JsRuntime { get; set; } = null!;
        [Inject] HttpClient httpClient { get; set; } = null!;
        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; } = null!;

        ContractPaymentPlanIOModel? paymentPlanInfo;
        ContractPaymentPlanIOModel? paymentPlanOriginalInfo;

        #region Fields
        ContractPaymentPlan_ContractData? contractPaymentPlan_Contract;

        List<PaymentMethodCombo> PaymentMethods = new List<PaymentMethodCombo>();

        bool IsReadOnly { get; set; } = true;
        int number = 0;
        DateTime? DateOfPayment;

        // css-Klassen für die Standardfehler
        string css_Description = "text-black";
        string css_PaymentValue = "text-black";
        string css_DateFirst = "text-black";

        #endregion

        #region Initialisierung

        protected override void OnInitialized()
        {
            // These codes are the stored PaymentMethod values. Code 1 (one-off) is checked by
            // number here, in Store and in the markup, so the codes must not be renumbered.
            PaymentMethods.Add(new PaymentMethodCombo(1, ADContractRESX.PaymentMethod_Unique));
            PaymentMethods.Add(new PaymentMethodCombo(2, ADContractRESX.PaymentMethod_Monthly));
            PaymentMethods.Add(new PaymentMethodCombo(3, ADContractRESX.PaymentMethod_Quarterly));
            PaymentMethods.Add(new PaymentMethodCombo(4, ADContractRESX.PaymentMethod_HalfYearly));
            PaymentMethods.Add(new PaymentMethodCombo(5, ADContractRESX.PaymentMethod_Yearly));

        }

        protected override async Task OnParametersSetAsync()
        {
            // Vermeiden, dass OnParameterSetAsync mehrfach durchlaufen werden kann
            if (DetailDataInfo != null)
            {
                // The type name stays in LstNotReload after the first load, so later parameter
                // updates skip this block and do not overwrite edits already made in the form.
                if (!DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
                {
                    //z.b. aus dem WFBuilder gelööscht werden, so bleibt dies drin, wenn für die gleiche Bearbeitungsmaske ein weitere Eintrag geöffnet wird, d.h. auch mehrfache Einträge, weil das letzte immer aktuell sein muss.
                    DetailDataInfo.LstNotReload.Add(this.GetType().Name);

                    if (DetailDataInfo.LstDataSource != null)
                    {
                        var lstPaymentPlanInfo = DetailDataInfo.LstDataSource as List<ContractPaymentPlanIOModel>;
                        if (lstPaymentPlanInfo is not null)
                        {
                            // The count of the in-memory list sets the default sort number of a
                            // new entry, so with 3 entries the new one gets SortNo 4.
                            number = lstPaymentPlanInfo.Count;
                        }
                    }

                    // pprüfen, ob die aktuallisierte Version des HTTPClients genutzt, bzw. geholt wird
                    var client = await GetAuthenticatedClient(apiHttpClient);

                    //*** CheckRights - must be called from every FormDetailExtend/FormDetailTemplate
                    await CheckRights(); // first

                    // The following statement depends on CheckRights() !!

                    IsReadOnly = !Right_Editable | DetailDataInfo.DemoMode | DetailDataInfo.OnlyRightRead; // third

                    // DetailDataInfo.PKID - ID of the selected Table. If PKID is null, it is a new Entry
                    // DetailDataInfo.FKID - Foreign key for referencing to a Data-Element of the Parent


                    contractPaymentPlan_Contract = DetailDataInfo.ParentDataInfo as ContractPaymentPlan_ContractData;


                    if (DetailDataInfo.PKID == null)
                    {
                        // First Create-New-Entry
                        // Store the unstored data until user presses "Save".
                        // This is important, because maybe the instance data must be passed!!
                        // (CurrentDataSource allready contains a cached version to create a new entry)
                        if (!DetailDataInfo.StoreDataToAPI && DetailDataInfo.CurrentDataSourceItem != null)
                        {
                            // Edits a copy of the cached list item; Store puts it back into the
                            // parent list. The cast throws if the item has another type.
                            paymentPlanInfo = ((ContractPaymentPlanIOModel)((ContractPaymentPlanIOModel)DetailDataInfo.CurrentDataSourceItem).DeepClone()) ?? new();
                            paymentPlanInfo.PaymentValueWithTax = ValueWithTaxHelper.CalcValueWithTaxAndVATExemption(paymentPlanInfo.PaymentValue, paymentPlanInfo.TaxRate, contractPaymentPlan_Contract?.CostCenterSelectedItem?.VATExemptionRate);
                            // The clone is taken after the gross value is recalculated, so the
                            // derived amount is not reported as a user change by Cancel or Store.
                            paymentPlanOriginalInfo = ((ContractPaymentPlanIOModel) paymentPlanInfo.DeepClone()) ?? new();
                            SetDateOfPayment();
                            return;
                        }

                        // Create New Entry if No Data has Stored allready
                        paymentPlanInfo = new ContractPaymentPlanIOModel
                        {
                            // default values
                            SortNo = number + 1,
                            PaymentDueDay = 1,
                            PaymentMethod = 1,
                            DateFirstPayment = DateTime.Now
                        };
                        SetDateOfPayment();
                    }
                    else
                    {
                        // Read Data from API
                        Task<HttpResponseMessage>? response;

                        // API - Contract-PaymentPlan ID
                        response = client.GetAsync($"ContractPaymentPlan/{DetailDataInfo.PKID}");
                        var res = await apiHttpClient.GetFromJsonAsync<JsonResponse<ContractPaymentPlanIOModel>>(response);
                        if (res?.Data != null && res?.IsSuccess == true)
                        {
                            paymentPlanInfo = res.Data;
                            SetDateOfPayment();
                            paymentPlanInfo.PaymentValueWithTax = ValueWithTaxHelper.CalcValueWithTaxAndVATExemption(paymentPlanInfo.PaymentValue, paymentPlanInfo.TaxRate, contractPaymentPlan_Contract?.CostCenterSelectedItem?.VATExemptionRate);
                            await CalcPaymentTotalValue();
                            // Cloned last, after the gross value and totals are derived, so only
                            // the user's own edits count as changes.
                            paymentPlanOriginalInfo = ((ContractPaymentPlanIOModel)paymentPlanInfo.DeepClone()) ?? new();
                        }
                        else
                        {
                            // Not a not authorized error
                            if (res == null || res.ErrorCode != HttpStatusCode.Unauthorized)
                            {
                                await PopupMessageBox.ShowError(response, res?.Message);
                            }
                            else // Not authorized -> Redirect to login
                            {
                                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                                // forceLoad makes a full page reload, so no component state
                                // survives the logout.
                                Navigation.NavigateTo("/redirectToLogin", true);
                            }
                        }
                    }

                }
            }
        }
        #endregion

        #region Event und Methoden
        /// <summary>
        /// Event after changing a Checkbox value lastOfMonth
        /// </summary>
        private void OnCheckChanged_lastOfMonth(bool value)
        {
            // Without contract data there is no ValidFrom to derive the first payment date from,
            // so the checkbox change is ignored entirely.
            if (contractPaymentPlan_Contract?.ContractInfo == null)
                return;

            if (paymentPlanInfo == null)
                return;

            paymentPlanInfo.PaymentLastOfMonth = value;
            // With "last of month" the first payment goes to the end of the ValidFrom month.
            // Otherwise the due day is used, clamped to that month, so a due day of 31 in a 30-day
            // month gives the 30th.
            paymentPlanInfo.DateFirstPayment = (value) ? EndOfMonth(contractPaymentPlan_Contract.ContractInfo.ValidFrom) : DayOfMonth(contractPaymentPlan_Contract.ContractInfo.ValidFrom, paymentPlanInfo.PaymentDueDay);

            return;
        }

        /// <summary>
        /// Event after changing the Date DateFrom
        /// </summary>
        /// <param name="value"></param>
        private async Task OnDateChanged_DateFrom(DateTime? value)
        {
            if (paymentPlanInfo == null)
                 return;

            paymentPlanInfo.DateFrom = value;
            // DateFrom is the tax date for recurring payments, so it is refreshed before the
            // totals are recalculated.
            SetDateOfPayment();
            await CalcPaymentTotalValue();
        }

        /// <summary>
        /// Event after changing the Date DateTo
        /// </summary>
        /// <param name="value"></param>
        private async Task OnDateChanged_DateTo(DateTime? value)
        {
            if (paymentPlanInfo == null)
                return;

            paymentPlanInfo.DateTo = value;
            await CalcPaymentTotalValue();
        }

        /// <summary>
        /// Event after changing the TaxRate in the numeric
        /// </summary>
        private async Task OnValueChanged_TaxRate(double? value)
        {
            if (paymentPlanInfo == null)
                return;

            paymentPlanInfo.TaxRate = value;
            // Calc Value with Tax
            paymentPlanInfo.PaymentValueWithTax = ValueWithTaxHelper.CalcValueWithTaxAndVATExemption(paymentPlanInfo.PaymentValue, paymentPlanInfo.TaxRate, contractPaymentPlan_Contract?.CostCenterSelectedItem?.VATExemptionRate);
            await CalcPaymentTotalValue();
        }

        /// <summary>
        /// Event after changing the Date from DateFirstPayment
        /// </summary>
        /// <param name="value"></param>
        private void OnDateChanged_DateFirstPayment(DateTime? value)
        {
            if (paymentPlanInfo == null)
                return;

            paymentPlanInfo.DateFirstPayment = value;
            SetDateOfPayment();
        }

        private async Task OnPaymentMethodChanged(int value)
        {
            if (paymentPlanInfo == null)
                return;

            paymentPlanInfo.PaymentMethod = value;
            // Only the one-off method uses a first payment date. The markup hides it for other
            // methods and Store does not require it, so it is cleared here rather than kept as a
            // stale value.
            if (paymentPlanInfo.PaymentMethod != 1)
            {
                paymentPlanInfo.DateFirstPayment = null;
            }
            SetDateOfPayment();
            await CalcPaymentTotalValue();
        }

        /// <summary>
        /// Event after changing the value from the PaymentValue-Numeric
        /// </summary>
        /// <param name="value"></param>
        private async Task OnValueChanged_PaymentValue(decimal? value)
        {
            if (paymentPlanInfo == null)
                return;

            paymentPlanInfo.PaymentValue = value;
            // Calc Value with Tax
            paymentPlanInfo.PaymentValueWithTax = ValueWithTaxHelper.CalcValueWithTaxAndVATExemption(value, paymentPlanInfo.TaxRate, contractPaymentPlan_Contract?.CostCenterSelectedItem?.VATExemptionRate);
            await CalcPaymentTotalValue();
        }

        /// <summary>
        /// Event after changing the value from the PaymentValueWithTax-Numeric
        /// </summary>
        /// <param name="value"></param>
        private async Task OnValueChanged_PaymentValueWithTax(decimal? value)
        {
            if (paymentPlanInfo == null)
                return;

            paymentPlanInfo.PaymentValueWithTax = value;
            // The final false runs the helper in reverse: the net value is derived from the
            // entered gross, keeping the gross as typed.
            paymentPlanInfo.PaymentValue = ValueWithTaxHelper.CalcValueWithTaxAndVATExemption(value, paymentPlanInfo.TaxRate, contractPaymentPlan_Contract?.CostCenterSelectedItem?.VATExemptionRate, false);
            await CalcPaymentTotalValue();
        }

        #endregion

        #region Detail-Fenster Schliessen, abbrechen
        [CascadingParameter] private DRARIRAEditFormWarningDataChanged EditFormWarningDataChanged { get; set; } = null!; // OptinalParameter - no notation i Detail-Parent

        public async Task<TypeOfCancelResult> Cancel()
        {
            TypeOfCancelResult result = await EditFormWarningDataChanged.CheckForDataChangedAsync(paymentPlanInfo, paymentPlanOriginalInfo!); // not possible with nested classes
            return result;
        }

        #endregion

        #region Store - necessary only if data must be saved
        /// <summary>
        /// Save Data Edited in the Window
        /// </summary>
        [CascadingParameter] private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }

        public async Task<TypeOfStoreResult> Store()
        {
            // Returns before validation, so an untouched entry with empty required fields closes
            // without an error.
            if (!DataIsChangedHelper.HasPropItemChanged(paymentPlanInfo, paymentPlanOriginalInfo))
            {
                return TypeOfStoreResult.NoChanges;
            }

            var message = new StringBuilder();
            ValidateFieldHelper.ValidateField(string.IsNullOrWhiteSpace(paymentPlanInfo?.Description), ADContractRESX.Description, ref css_Description, message);
            // Zero is rejected as well as null, so an entry must carry a real amount.
            ValidateFieldHelper.ValidateField(paymentPlanInfo?.PaymentValue == null || paymentPlanInfo?.PaymentValue == 0, ADContractRESX.PaymentPlanPaymentValue, ref css_PaymentValue, message);
            if (paymentPlanInfo?.PaymentMethod == 1)
                ValidateFieldHelper.ValidateField(paymentPlanInfo?.DateFirstPayment == null, ADContractRESX.PaymentPlanDateFirstPayment, ref css_DateFirst, message);
            else
                css_DateFirst = "text-black";

            if (message.Length > 0)
            {
                await PopupMessageBox.Show("Asset.Desk WEB", message.ToString(), new[] { DRARIRAPopupMessageBox.ButtonOk });
                return TypeOfStoreResult.ErrorTakePopup;
            }

            // In memory only: a new entry is appended to the list, an edited copy replaces the
            // cached item in the list.
            if (DetailDataInfo?.StoreDataToAPI == false) // only edit list in memory
            {
                if (DetailDataInfo.CurrentDataSourceItem == null) // new entry
                {
                    if (DetailDataInfo?.LstDataSource != null)
                    {
                        DetailDataInfo.AddItemToLstDataSource<ContractPaymentPlanIOModel>(paymentPlanInfo!);
                    }
                }
                else if (DetailDataInfo.LstDataSource is List<ContractPaymentPlanIOModel> lstPaymentPlans)
                {
                    var index = lstPaymentPlans.FindIndex(x => ReferenceEquals(x, DetailDataInfo.CurrentDataSourceItem));
                    if (index >= 0)
                    {
                        lstPaymentPlans[index] = paymentPlanInfo!;
                    }
                }
                return TypeOfStoreResult.OkCloseDetails;
            }

            // A new entry takes its contract from the parent FKID. Convert.ToInt32(null) yields 0,
            // so a missing FKID stops the save before any API call.
            if (paymentPlanInfo?.ContractID == 0) //New => insert Logged => must insert parent Data (base/head/fkid)
            {
                paymentPlanInfo.ContractID = Convert.ToInt32(DetailDataInfo?.FKID);
            }

            if (paymentPlanInfo?.ContractID == 0)
            {
                return TypeOfStoreResult.ErrorTakePopup;
            }

            // pprüfen, ob die aktuallisierte Version des HTTPClients genutzt, bzw. geholt wird
            var client = await GetAuthenticatedClient(apiHttpClient);

            var response = client.PutAsJsonAsync("ContractPaymentPlan", paymentPlanInfo);
            var resultAPI = await apiHttpClient.GetFromJsonAsync<JsonResponse>(response);

            if (resultAPI?.IsSuccess == true)
            {
                await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments { ShowSavedDataSuccess = true });
                return TypeOfStoreResult.OkCloseDetails;
            }
            else
            {
                // Not a not authorized error
                if (resultAPI == null || resultAPI.ErrorCode != HttpStatusCode.Unauthorized)
                {
                    await PopupMessageBox.ShowError(response, resultAPI?.Message);
                    return TypeOfStoreResult.ErrorTakePopup;
                }
                else // Not authorized -> Redirect to login
                {
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", true);

                    // The form stays open with this result, so no save toast or close runs while
                    // the redirect is in progress.
                    return TypeOfStoreResult.ErrorTakePopup; // Redirect confilicts with the displayed popup
                }

            }
        }

        #endregion

        #region Pruefungen auf Rechte
        public Task CheckRights()
        {
            if (RightsList is null)
            {
                return Task.CompletedTask;
            }

            // Right code 102 grants editing and 101 grants reading. With no list, both flags keep
            // their previous values, which are false on the first load, so the form opens
            // read-only.
            Right_Editable = RightsList.Contains(102);
            Right_Readable = RightsList.Contains(101);

            return Task.CompletedTask;
        }

        #endregion

        #region Hilfsmethoden
        public static DateTime EndOfMonth(DateTime date)
        {
            var year = date.Year;
            var month = date.Month;
            var day = DateTime.DaysInMonth(year, month);
            // Keeps the time of day down to seconds. Milliseconds are dropped and the Kind becomes
            // Unspecified.
            return new DateTime(year, month, day, date.Hour, date.Minute, date.Second);
        }

        public static DateTime DayOfMonth(DateTime date, int day)
        {
            var year = date.Year;
            var month = date.Month;
            // Clamps the day to 1 through the days of the month, so 0 or a negative day gives the
            // 1st and 31 in February gives the 28th or 29th. Without this the DateTime constructor
            // would throw.
            day = Math.Max(1, Math.Min(day, DateTime.DaysInMonth(year, month)));
            return new DateTime(year, month, day, date.Hour, date.Minute, date.Second);
        }

        private Task calcPaymentTotalValue = Task.CompletedTask;

        /// <summary>
        /// Berechnet den Zahlungsgesamtwert
        /// </summary>
        /// <remarks>After the calculation of the change before: the rates are looked up with awaits, and the totals of
        /// the last change are the ones that stay.</remarks>
        private Task CalcPaymentTotalValue() => calcPaymentTotalValue = CalcPaymentTotalValueAfter(calcPaymentTotalValue);

        private async Task CalcPaymentTotalValueAfter(Task previous)
        {
            await previous;
            // Any failure in the total calculation is logged and swallowed, so an edit handler
            // never breaks the form. The totals then keep their previous values.
            try
            {
                if (contractPaymentPlan_Contract?.ContractInfo == null)
                    return;

                if (paymentPlanInfo == null)
                    return;

                // Die Liste sollte ein Standardwert für den Zahlungstag liefern und wenn doch 0 übergeben wird, dann 1
                if (paymentPlanInfo.PaymentDueDay == 0)
                {
                    paymentPlanInfo.PaymentDueDay = 1;
                }

                await ContractPaymentPlanTotalValueHelper.CalcTotalValue(contractPaymentPlan_Contract.ContractInfo, paymentPlanInfo,
                    contractPaymentPlan_Contract.CostCenterSelectedItem?.VATExemptionRate, SaleTaxClassic, contractPaymentPlan_Contract.CountryID);
            }
            catch (Exception e)
            {
                LogToFileAssetDeskContract.LOGFILE._LogToFile(e);
            }

            return;
        }

        /// <summary>
        /// Setzt die DateFrom oder DateFirstPayment als Datum der Zahlung, zur Ermittlung des Steuersatzes
        /// </summary>
        private void SetDateOfPayment()
        {
            if(paymentPlanInfo == null)
                return;

            // The contract's ValidFrom is the fallback. A one-off payment uses DateFirstPayment
            // and a recurring one uses DateFrom. The result is passed to the tax-rate control as
            // the date for looking up the rate, and it stays null if no date is set.
            DateOfPayment = contractPaymentPlan_Contract?.ContractInfo?.ValidFrom;

            if (paymentPlanInfo.PaymentMethod == 1)
            {
                if (paymentPlanInfo.DateFirstPayment != null)
                {
                    DateOfPayment = paymentPlanInfo.DateFirstPayment.Value;
                }
            }
            else
            {
                if (paymentPlanInfo.DateFrom != null)
                {
                    DateOfPayment = paymentPlanInfo.DateFrom.Value;
                }
            }
        }

        #endregion
        /// <summary>
        /// The combo box binds by the property names "value" and "displayText" given as strings in
        /// the markup, so renaming these record members breaks the list without a compile error.
        /// </summary>
        private record PaymentMethodCombo(int? value, string displayText);
    }
}
