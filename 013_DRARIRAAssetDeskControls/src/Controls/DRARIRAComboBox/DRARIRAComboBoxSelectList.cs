/*
 * Loads the select-box entries from the API endpoint formed by appending "/GetSelectList" to
 * APITargetSite, and stores them as both the original list and the display list. Derived controls
 * must set APITargetSite, ValueFieldName and, if needed, LocalizationDataSetting before
 * LoadDataFromAPI runs. On success it adds MissingDataToAdd if that item is absent, hands the list
 * to OnAddInTypedList, applies database localization and finally raises OnDoFilterLstData. On an
 * unauthorized response it drops the stored access token and forces a reload at the login
 * redirect. Any other failure locks the control and shows an error.
 */
using DevExpress.Blazor;

using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.Controls.Controls.Common;

using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System.Linq.Expressions;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Resources;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.Controls.Resources;

namespace DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox
{
    public class DRARIRAComboBoxSelectList<TData, TValue> : DRARIRAComboBoxSelectListBase<TData, TValue>
    {
        #region Inject
        [Inject]
        protected ApiHttpClientFactory _apiHttpClient { get; set; } = null!;
        protected string APITargetSite { get; set; } = null!;

        [Inject]
        protected NavigationManager _Navigation { get; set; } = null!;
        [Inject]
        protected IJSRuntime _JsRuntime { get; set; } = null!;
        #endregion

        #region Parameter
        [Parameter]
        public TData? MissingDataToAdd { get; set; }
        #endregion

        #region Inject
        [Inject]
        protected LocalizationDataHelper _DBLocalizationData { get; set; } = null!;
        internal LocalizationDataSetting? LocalizationDataSetting { get; set; }
        #endregion

        #region Actions
        public Action<IList<TData>?>? OnAddInTypedList { get; set; }
        #endregion

        #region Methods

        /// <summary>
        /// Load SelectData from  API
        /// </summary>
        protected override async Task LoadDataFromAPI()
        {
            HttpClient client = await _apiHttpClient.GetAuthenticatedClient();
            // The request is started without awaiting it. The pending task goes to
            // GetFromJsonAsync, which reads it, and on failure the same task is also passed to
            // ShowError.
            Task<HttpResponseMessage> response = client.GetAsync(APITargetSite + "/GetSelectList");

            JsonResponse<List<TData>>? JsonResponse = await _apiHttpClient.GetFromJsonAsync<JsonResponse<List<TData>>>(response);
            if (JsonResponse?.IsSuccess == true)
            {
                LstDataOriginal = JsonResponse.Data;

                #region Missing value symbol
                if (MissingDataToAdd != null)
                {
                    // Reads the extra item's key by reflection from the property named in
                    // ValueFieldName.
                    TValue missingvalue = (TValue)MissingDataToAdd.GetType().GetProperty(ValueFieldName ?? string.Empty)?.GetValue(MissingDataToAdd, null);
                    // Compares keys with object.Equals, so two boxed values match by value. The
                    // query is lazy and only runs when Any() is called below.
                    IEnumerable<TData>? hasValue = LstDataOriginal?.Where(x => Equals((TValue)x?.GetType().GetProperty(ValueFieldName ?? string.Empty)?.GetValue(x, null), missingvalue));
                    if (hasValue == null || !hasValue.Any())
                    {
                        // A deep clone is added, so the list does not hold the same instance as
                        // the parameter.
                        TData data = MissingDataToAdd.DeepClone<TData>();
                        if (LstDataOriginal != null && data != null)
                        {
                            LstDataOriginal.Add(data);
                        }
                    }
                }
                #endregion

                // Subscribers see the list after the extra item has been added and before
                // localization.
                OnAddInTypedList?.Invoke(LstDataOriginal);
                // Both properties now reference one list instance, not a copy.
                LstDataToDisplay = LstDataOriginal;

                #region Read Localization Data from DB
                if (LocalizationDataSetting != null)
                {
                    await _DBLocalizationData.ReadLocalizationInListTValue(LstDataToDisplay, LocalizationDataSetting);
                }
                #endregion

                // Filtering is raised last, so derived filters work on the localized list.
                OnDoFilterLstData?.Invoke();
            }
            #region JosonResponse Not Success
            else
            {
                if (JsonResponse?.ErrorCode == HttpStatusCode.Unauthorized) // Fehler bei der Authentifizierung
                {
                    // Removes "accessToken" from the browser's localStorage before navigating. The
                    // second argument true forces a full page load.
                    await _JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    _Navigation.NavigateTo("/redirectToLogin", true);
                }
                else
                {
                    // Locks the control so no selection is made from the list that failed to load.
                    ReadOnly = true;
                    await PopupMessageBox.ShowError(response, JsonResponse?.Message);
                    return;
                }
            }
            #endregion
        }
        #endregion
    }
}
