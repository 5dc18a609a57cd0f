/*
 * Shows a vendor master-data record as an edit form and saves it through the Vendor API.
 * BuildRenderTree draws the form by hand, using the AddLabel, AddTextBox and AddComboBox helpers.
 * OnParametersSetAsync runs once per reload cycle. It checks rights, sets read-only mode and
 * fetches the record by PKID. A deep-cloned snapshot of the fetched record lets Store and Cancel
 * detect edits. Store validates the required fields and sends a PUT. On success it refreshes the
 * snapshot and the PKID. A 401 from either call removes the stored access token and forces a full
 * reload to the login route.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.MasterData;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;
using DRARIRA.AssetDesk.MasterData.Resources;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.JSInterop;
using System.Linq.Expressions;
using System.Net.Http.Json;
using System.Text;
using static System.Net.Mime.MediaTypeNames;

namespace DRARIRA.AssetDesk.MasterData.Detail
{
    /// <summary>
    /// Acts as one detail pane behind IFormDetail; the host form drives it through Store, Cancel
    /// and CheckRights.
    /// </summary>
    public class DetailVendor : DRARIRAEditFormTemplateAPI, IFormDetail
    {
        [Parameter]
        public FormDetailBaseData? DetailDataInfo { get; set; }
        [CascadingParameter]
        DRARIRAPopupMessageBox? PopupMessageBox { get; set; }

        [Inject]
        LocalizationDataHelper? DBLocalizationData { get; set; }
        [Inject]
        ADManagerSetHelper? ADManagerSetClassic { get; set; }

        /// <summary>
        /// Rendered as a red box under the fields whenever it is non-empty; Store clears it before
        /// each save attempt.
        /// </summary>
        protected string? errorMessage;

        [Inject]
        NavigationManager? Navigation { get; set; }

        [Inject]
        IJSRuntime? JsRuntime { get; set; }

        [Inject]
        HttpClient? httpClient { get; set; }

        [Inject]
        ProtectedSessionStorage? ProtectedSessionStore { get; set; }

        [Inject]
        ProtectedLocalStorage? ProtectedLocalStore { get; set; }

        [Parameter]
        public bool DetailFormWithEditBtn { get; set; }

        [Inject]
        ApiHttpClientFactory apiHttpClient { get; set; }

        /// <summary>
        /// Rights come from a cascading value; while this list is null no fetch happens and both
        /// right flags stay false, so nothing renders.
        /// </summary>
        [CascadingParameter]
        List<int>? IFormDetail.RightsList { get; set; }

        bool IFormDetail.Right_Readable { get; set; }
        bool IFormDetail.Right_Editable { get; set; }
        private bool IsReadOnly { get; set; } = true;

        /// <summary>
        /// Starts with NameByNumberGenerator false, so a new vendor needs a vendor number typed in
        /// unless the user ticks the generator box.
        /// </summary>
        private VendorIOModel VendorInfo { get; set; } = new VendorIOModel { NameByNumberGenerator = false };

        /// <summary>
        /// Snapshot of the last loaded or saved state, compared against VendorInfo to tell whether
        /// anything changed.
        /// </summary>
        private VendorIOModel VendorOriginalInfo { get; set; }

        private DRARIRAComboBox<TermsOfPaymentSelectListItem, int?> ComboBoxTermsOfPayment { get; set; }

        /// <summary>
        /// Removing this type's name from LstNotReload on first initialization makes the following
        /// OnParametersSetAsync load the data again.
        /// </summary>
        protected override Task OnInitializedAsync()
        {
            if (DetailDataInfo != null && DetailDataInfo.LstNotReload.Contains(GetType().Name))
            {
                DetailDataInfo.LstNotReload.Remove(GetType().Name);
            }
            return base.OnInitializedAsync();
        }

        protected override async Task OnParametersSetAsync()
        {
            // The type name in LstNotReload works as a once-only flag, because Blazor calls
            // OnParametersSetAsync on every parameter update. Adding the name at the start keeps
            // later calls from fetching again until OnInitializedAsync removes it.
            if (DetailDataInfo != null && ((IFormDetail)this).RightsList != null && !DetailDataInfo.LstNotReload.Contains(GetType().Name))
            {
                DetailDataInfo.LstNotReload.Add(GetType().Name);

                await CheckRights();

                // The form is read-only if it must be unlocked by an edit button, if the user
                // lacks edit rights, or if the host is in demo mode.
                IsReadOnly = DetailFormWithEditBtn || !((IFormDetail)this).Right_Editable || DetailDataInfo.DemoMode;

                // A null PKID means a new vendor: nothing is fetched, VendorInfo keeps its initial
                // value and no snapshot is taken.
                if (DetailDataInfo.PKID != null)
                {
                    var client = await GetAuthenticatedClient(apiHttpClient);
                    // The request task is not awaited here; it goes to
                    // apiHttpClient.GetFromJsonAsync, which awaits and parses it, and is also
                    // passed to ShowError on failure.
                    var response1 = client.GetAsync($"Vendor/{DetailDataInfo.PKID}");
                    var response = await apiHttpClient.GetFromJsonAsync<JsonResponse<VendorIOModel>>(response1);
                    if (response?.IsSuccess == true)
                    {
                        // A successful response with no data still leaves the form with an empty
                        // model instead of null, so the bindings in BuildRenderTree keep working.
                        VendorInfo = response.Data != null ? response.Data : new VendorIOModel();
                        // Taking the snapshot only after a successful load means a freshly loaded
                        // record counts as unchanged.
                        VendorOriginalInfo = VendorInfo.DeepClone();
                    }
                    else if (response?.ErrorCode == ErrorCodes.EC401_Status_Unauthorized)
                    {
                        await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                        // forceLoad true makes the browser do a full page load instead of
                        // client-side routing, so no in-memory state of the circuit survives.
                        Navigation.NavigateTo("/redirectToLogin", true);
                    }
                    else
                    {
                        errorMessage = response?.Message;
                        // After a failed load the form is locked so the user cannot edit or save a
                        // record that was never loaded.
                        IsReadOnly = true;
                        await PopupMessageBox.ShowError(response1, response?.Message);
                    }
                }
            }
        }

        private void OnValueTermsOfPaymentChanged(int? value)
        {

        }

        /// <summary>
        /// Switching the number generator on or off always clears the vendor number. When the
        /// generator is on, the number box is read-only and validation no longer requires it.
        /// </summary>
        private void OnCheckedChanged(bool value)
        {
            VendorInfo.NameByNumberGenerator = value;
            VendorInfo.VendorNumber = string.Empty;
        }



        [CascadingParameter]
        private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }

        /// <summary>
        /// Returns NoChange without any request when nothing differs from the snapshot, and Error
        /// before any request when validation fails.
        /// </summary>
        public async Task<TypeOfStoreResult> Store()
        {
            if (!DataIsChangedHelper.HasPropItemChanged(VendorInfo, VendorOriginalInfo))
                return TypeOfStoreResult.NoChange;

            StringBuilder strBuf = new StringBuilder();
            // Each check passes its failing condition, the field's label, its css_ field by ref
            // and the shared buffer. BuildRenderTree adds the css_ fields to the matching labels.
            // Example: with the generator ticked and VendorNumber blank, the second condition is
            // false, so only the short name and name 1 can fail.
            ValidateFieldHelper.ValidateField(string.IsNullOrWhiteSpace(VendorInfo.VendorNameShort), ADMasterDataRESX.ShortName, ref css_ShortName, strBuf);
            ValidateFieldHelper.ValidateField(!VendorInfo.NameByNumberGenerator && string.IsNullOrWhiteSpace(VendorInfo.VendorNumber), ADMasterDataRESX.VendorNumber, ref css_VendorNumber, strBuf);
            ValidateFieldHelper.ValidateField(string.IsNullOrWhiteSpace(VendorInfo.VendorName1), ADMasterDataRESX.VendorName1, ref css_VendorName1, strBuf);

            // Any text in the buffer means at least one required field failed; the collected
            // messages are shown in a single popup.
            if (strBuf.Length > 0)
            {
                await PopupMessageBox.Show("Asset.Desk WEB", strBuf.ToString(), DRARIRAPopupMessageBox.ButtonOk);
                return TypeOfStoreResult.Error;
            }

            errorMessage = string.Empty;
            // Only fills the terms-of-payment ID from the combo box field when the model has none;
            // the null-conditional leaves it null when that field holds no component.
            if (VendorInfo.TermsOfPaymentID == null)
                VendorInfo.TermsOfPaymentID = ComboBoxTermsOfPayment?.Value;
            var client = await GetAuthenticatedClient(apiHttpClient);
            var response2 = client.PutAsJsonAsync("Vendor", VendorInfo);
            var response = await apiHttpClient.GetFromJsonAsync<JsonResponse>(response2);
            if (response?.IsSuccess == true)
            {
                // Update Confirmed - populate return PKID
                if (DetailDataInfo != null && response.Data != null && response.Data is long)
                {
                    DetailDataInfo.PKID = Convert.ToInt64(response.Data);
                }
                // Re-snapshotting after a successful save makes a following Store return NoChange
                // and lets Cancel pass without a warning.
                VendorOriginalInfo = VendorInfo.DeepClone();

                // Unlike the load path, DemoMode is not part of this expression.
                IsReadOnly = DetailFormWithEditBtn || !((IFormDetail)this).Right_Editable;

                await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments() { ShowSavedDataSuccess = true });
                return TypeOfStoreResult.Ok;
            }
            else if (response?.ErrorCode == ErrorCodes.EC_UNIQUE_INDEX_PROBLEM)
            {
                // A unique-index conflict only sets the inline message; the form stays editable so
                // the user can correct the duplicate and retry.
                errorMessage = ADMasterDataRESX.DuplicateVendor;
            }
            else if (response?.ErrorCode == ErrorCodes.EC401_Status_Unauthorized)
            {
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo("/redirectToLogin", true);
            }
            else
            {
                errorMessage = response?.Message;
                IsReadOnly = true;
                await PopupMessageBox.ShowError(response2, response?.Message);
            }
            // Every path except a successful save ends here, including the 401 redirect.
            return TypeOfStoreResult.Error;
        }

        [CascadingParameter] DRARIRAEditFormWarningDataChanged EditFormWarningDataChanged { get; set; }
        public async Task<TypeOfCancelResult> Cancel()
        {
            // Delegates the decision to the cascading warning component, which gets the current
            // model and the snapshot.
            return await EditFormWarningDataChanged.CheckForDataChangedAsync(VendorInfo, VendorOriginalInfo);
        }

        public Task CheckRights()
        {
            if (((IFormDetail)this).RightsList == null)
                return Task.CompletedTask;
            ((IFormDetail)this).Right_Editable = ((IFormDetail)this).RightsList?.Contains(58) ?? false;
            ((IFormDetail)this).Right_Readable = ((IFormDetail)this).RightsList?.Contains(124) ?? false;
            return Task.CompletedTask;
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Without read rights the component renders nothing at all, not even the outer div.
            if (!((IFormDetail)this).Right_Readable)
                return;

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "h-fit");
            builder.OpenElement(2, "div");
            // Four grid columns, label, value, label, value, so each AddLabel/AddTextBox pair
            // fills one half of a row.
            builder.AddAttribute(3, "class", "grid grid-cols-[13rem_1fr_13rem_1fr] gap-y-4 gap-x-12 py-4 px-12 w-fit ronded-xl text-xl align-content-start");

            AddLabel(builder, 4, "font-medium my-auto " + css_ShortName, "costCenter-CostCenterName", ADMasterDataRESX.ShortName, true);
            AddTextBox(builder, 5, "costCenter-CostCenterName", IsReadOnly, VendorInfo.VendorNameShort, value => VendorInfo.VendorNameShort = value, () => VendorInfo.VendorNameShort);

            AddLabel(builder, 6, "font-medium my-auto " + css_VendorNumber, "costCenter-CompanyCode", ADMasterDataRESX.VendorNumber, true);
            // The vendor number box is also locked while the number generator is on, matching
            // OnCheckedChanged, which clears the number.
            AddTextBox(builder, 7, "costCenter-CostCenterName", IsReadOnly || VendorInfo.NameByNumberGenerator, VendorInfo.VendorNumber, value => VendorInfo.VendorNumber = value, () => VendorInfo.VendorNumber);

            // col-start-3 forces the generator label into the right half even if the grid would
            // place it elsewhere.
            AddLabel(builder, 8, "font-medium my-auto col-start-3", "employee-IsCreateEmployeeInTree", ADMasterDataRESX.byNumberGenerator, true);
            builder.OpenComponent<DRARIRACheckBox<bool>>(9);
            builder.AddAttribute(10, "CssClass", "col-start-4");
            builder.AddAttribute(11, "Checked", VendorInfo.NameByNumberGenerator);
            builder.AddAttribute(12, "CheckedExpression", (Expression<Func<bool>>)(() => VendorInfo.NameByNumberGenerator));
            // Creating the callback with this as receiver makes Blazor re-render this component
            // after the change, so the vendor number box picks up its new read-only state.
            builder.AddAttribute(13, "CheckedChanged", EventCallback.Factory.Create<bool>(this, OnCheckedChanged));
            builder.AddAttribute(60, "ReadOnly", IsReadOnly);
            builder.CloseComponent();

            AddLabel(builder, 14, "font-medium my-auto " + css_VendorName1, "costCenter-CostCenterDescription", ADMasterDataRESX.VendorName1, false);
            AddTextBox(builder, 15, "costCenter-CostCenterDescription", IsReadOnly, VendorInfo.VendorName1, value => VendorInfo.VendorName1 = value, () => VendorInfo.VendorName1);

            AddLabel(builder, 16, "font-medium my-auto", "costCenter-Leader", ADMasterDataRESX.VendorCustomerNo, false);
            AddTextBox(builder, 17, "costCenter-CostCenterDescription", IsReadOnly, VendorInfo.VendorCustomerNo, value => VendorInfo.VendorCustomerNo = value, () => VendorInfo.VendorCustomerNo);

            AddLabel(builder, 18, "font-medium my-auto", "costCenter-Leader", ADMasterDataRESX.VendorName2, false);
            builder.OpenElement(19, "div");
            // Wrapping a text box in a col-span-3 div lets it stretch across the three columns
            // after its label.
            builder.AddAttribute(20, "class", "col-span-3");
            AddTextBox(builder, 21, "costCenter-CostCenterDescription", IsReadOnly, VendorInfo.VendorName2, value => VendorInfo.VendorName2 = value, () => VendorInfo.VendorName2);
            builder.CloseElement();

            AddLabel(builder, 22, "font-medium my-auto", "costCenter-Leader", ADMasterDataRESX.VendorName3, false);
            builder.OpenElement(23, "div");
            builder.AddAttribute(24, "class", "col-span-3");
            AddTextBox(builder, 25, "costCenter-CostCenterDescription", IsReadOnly, VendorInfo.VendorName3, value => VendorInfo.VendorName3 = value, () => VendorInfo.VendorName3);
            builder.CloseElement();

            AddLabel(builder, 26, "font-medium my-auto", "costCenter-Leader", ADMasterDataRESX.Street, false);
            builder.OpenElement(27, "div");
            builder.AddAttribute(28, "class", "col-span-3");
            AddTextBox(builder, 29, "costCenter-CostCenterDescription", IsReadOnly, VendorInfo.Street, value => VendorInfo.Street = value, () => VendorInfo.Street);
            builder.CloseElement();

            AddLabel(builder, 30, "font-medium my-auto", "costCenter-Leader", ADMasterDataRESX.Country, true);
            builder.OpenElement(31, "div");
            // Country and zip code share the second column inside one flex row, so both sit beside
            // the single Country label.
            builder.AddAttribute(32, "class", "col-start-2 col-end-3 flex gap-4 w-fit ronded-xl text-xl align-content-start");
            AddComboBox<DRARIRAComboBoxCountry>(builder, 33, VendorInfo.CountryID, value => VendorInfo.CountryID = value, () => VendorInfo.CountryID);
            AddLabel(builder, 34, "font-medium my-auto", "costCenter-Leader", ADMasterDataRESX.ZipCode, false);
            AddTextBox(builder, 35, "costCenter-CostCenterDescription", IsReadOnly, VendorInfo.ZipCode, value => VendorInfo.ZipCode = value, () => VendorInfo.ZipCode);
            builder.CloseElement();

            AddLabel(builder, 36, "font-medium my-auto", "costCenter-Leader", ADMasterDataRESX.City, false);
            AddTextBox(builder, 37, "costCenter-CostCenterDescription", IsReadOnly, VendorInfo.City, value => VendorInfo.City = value, () => VendorInfo.City);

            AddLabel(builder, 38, "font-medium my-auto", "costCenter-VATExempt", ADMasterDataRESX.Phone, true);
            AddTextBox(builder, 39, "costCenter-CostCenterDescription", IsReadOnly, VendorInfo.Phone, value => VendorInfo.Phone = value, () => VendorInfo.Phone);

            AddLabel(builder, 40, "font-medium my-auto", "costCenter-VATExempt", ADMasterDataRESX.Fax, true);
            AddTextBox(builder, 41, "costCenter-VATExempt", IsReadOnly, VendorInfo.Fax, value => VendorInfo.Fax = value, () => VendorInfo.Fax);

            AddLabel(builder, 42, "font-medium my-auto", "costCenter-VATExempt", ADMasterDataRESX.Internet, true);
            AddTextBox(builder, 43, "costCenter-CostCenterDescription", IsReadOnly, VendorInfo.Internet, value => VendorInfo.Internet = value, () => VendorInfo.Internet);

            AddLabel(builder, 44, "font-medium my-auto", "costCenter-VATExempt", ADMasterDataRESX.PostBox, true);
            AddTextBox(builder, 45, "costCenter-VATExempt", IsReadOnly, VendorInfo.Postbox, value => VendorInfo.Postbox = value, () => VendorInfo.Postbox);

            AddLabel(builder, 46, "font-medium my-auto", "costCenter-VATExempt", ADMasterDataRESX.TermsOfPayment, true);
            AddComboBox<DRARIRAComboBoxTermsOfPayment>(builder, 47, VendorInfo.TermsOfPaymentID, value => VendorInfo.TermsOfPaymentID = value, () => VendorInfo.TermsOfPaymentID);

            AddLabel(builder, 48, "font-medium my-auto", "costCenter-VATExempt", ADMasterDataRESX.CompanyCodeName, true);
            AddComboBox<DRARIRAComboBoxCompanyCode>(builder, 49, VendorInfo.CompanyCodeID, value => VendorInfo.CompanyCodeID = value, () => VendorInfo.CompanyCodeID);

            AddLabel(builder, 50, "font-medium my-auto", "employee-IsCreateEmployeeInTree", ADMasterDataRESX.LockInfo, true);
            // LockInfo is a nullable bool, so this checkbox is typed bool? and its callback writes
            // null through unchanged.
            builder.OpenComponent<DRARIRACheckBox<bool?>>(51);
            builder.AddAttribute(52, "Id", "employee-IsCreateEmployeeInTree");
            builder.AddAttribute(53, "ReadOnly", IsReadOnly);
            builder.AddAttribute(54, "Checked", VendorInfo.LockInfo);
            builder.AddAttribute(55, "CheckedChanged", EventCallback.Factory.Create<bool?>(this, value => VendorInfo.LockInfo = value));
            builder.AddAttribute(56, "CheckedExpression", (Expression<Func<bool?>>)(() => VendorInfo.LockInfo));
            builder.CloseComponent();

            if (!string.IsNullOrEmpty(errorMessage))
            {
                builder.OpenElement(57, "div");
                builder.AddAttribute(58, "class", "col-start-1 col-end-3 m-32 border border-red-500 p-4 text-red-500");
                builder.AddContent(59, errorMessage);
                builder.CloseElement();
            }

            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// OpenRegion gives each helper call its own sequence-number space, so the inner numbers
        /// can restart at 0 for every call without clashing in Blazor's diff.
        /// </summary>
        private void AddLabel(RenderTreeBuilder builder, int sequence, string cssClass, string forId, string text, bool withColon)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "label");
            builder.AddAttribute(1, "class", cssClass);
            builder.AddAttribute(2, "for", forId);
            builder.AddContent(3, text);
            // The colon is added as separate content after the text, so it is not part of the
            // localized resource string.
            if (withColon)
                builder.AddContent(4, ":");
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Text, TextChanged and TextExpression follow Blazor's two-way binding convention. setText
        /// writes the typed value back into VendorInfo, and the expression identifies the bound
        /// field.
        /// </summary>
        private void AddTextBox(RenderTreeBuilder builder, int sequence, string id, bool readOnly, string? text, Action<string> setText, Expression<Func<string>> textExpression)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<DRARIRATextBox>(0);
            builder.AddAttribute(1, "Id", id);
            builder.AddAttribute(2, "ReadOnly", readOnly);
            builder.AddAttribute(3, "Text", text);
            builder.AddAttribute(4, "TextChanged", EventCallback.Factory.Create<string>(this, setText));
            builder.AddAttribute(5, "TextExpression", textExpression);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Attributes are matched to component parameters by name, so any TComboBox must accept
        /// ReadOnly, Value, ValueChanged and ValueExpression. Read-only mode always comes from
        /// IsReadOnly, not from a parameter.
        /// </summary>
        private void AddComboBox<TComboBox>(RenderTreeBuilder builder, int sequence, int? value, Action<int?> setValue, Expression<Func<int?>> valueExpression) where TComboBox : IComponent
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<TComboBox>(0);
            builder.AddAttribute(1, "ReadOnly", IsReadOnly);
            builder.AddAttribute(2, "Value", value);
            builder.AddAttribute(3, "ValueChanged", EventCallback.Factory.Create<int?>(this, setValue));
            builder.AddAttribute(4, "ValueExpression", valueExpression);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// These css_ fields start black and are passed by ref to ValidateField in Store, which is
        /// the only place they can change.
        /// </summary>
        private string css_ShortName = "text-black";
        private string css_VendorNumber = "text-black";
        private string css_VendorName1 = "text-black";

    }
}
