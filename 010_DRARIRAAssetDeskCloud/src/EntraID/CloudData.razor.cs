/*
 * Loads cloud employee records from the API into a grid, lets the user tick rows, and posts the
 * ticked rows to be stored, to be compared for differences, or as an include/exclude list.
 * OnInitializedAsync gets an authenticated client and then loads the cloud settings, transfer
 * options and employee data in that order. The settings supply the ADW_CloudSetID that the user,
 * store and difference URLs need, so those calls rely on the settings having loaded. Each row's
 * IsChecked flag is the shared selection state: the grid event writes it, and the save and
 * difference methods read it.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.IOModels.Loader;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Cloud.Resources;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Configuration;
using Microsoft.JSInterop;
using System.Net.Http.Json;
using System.Text.Json;

namespace DRARIRA.AssetDesk.Cloud.EntraID
{
    public partial class CloudData : ComponentBase
    {
        #region parameter
        [Inject] private NavigationManager Navigation { get; set; }
        [Inject] private IJSRuntime JsRuntime { get; set; }
        [Inject] private HttpClient httpClient { get; set; } = default!;
        /*** Api http client ***/
        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }

        /*** Api properties ****/
        private string message;

        /*** Grid ***/
        protected List<CloudEmployeeModel> gridData;
        /// <summary>
        /// Rows selected in the grid. LoadData sets it from the rows the server already flagged as
        /// IsChecked, and Grid_SelectedItemsChanged replaces it with the grid's list.
        /// </summary>
        protected IReadOnlyList<object> selectedItems { get; set; }
        protected List<GridColumnSetting> LstGridColumnSetting { get; set; }
        /// <summary>
        /// Number of loaded rows. LoadData sets it to zero before each load and sets it to the list
        /// count after a successful load.
        /// </summary>
        private int visibleRowCount { get; set; }

        /*** Difference Popup ***/
        private List<DifferenceObject> differenceData;

        /// <summary>
        /// ShowClick only acts when IsInitialized is true. ButtonSaveClick closes the popup after
        /// every save, whatever the result.
        /// </summary>
        private DxPopup diffPopup = new DxPopup();

        #region Loader
        /// <summary>
        /// Receives Visible = true to show the loading panel and default arguments to hide it.
        /// </summary>
        [CascadingParameter]
        private EventCallback<DRARIRALoadingPanelArguments> ShowLoadingPanel { get; set; }

        [CascadingParameter]
        private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }
        #endregion

        #region Settings
        [Inject] private IConfiguration _config { get; set; }
        /// <summary>
        /// Read from ApplicationSettings:DemoMode. LoadData chooses the mock endpoint from a
        /// separate key, ApplicationSettings:CloudDemoMode.
        /// </summary>
        private bool isDemoMode = false;
        #endregion

        #region Api Http Client
        /// <summary>
        /// Created once in OnInitializedAsync through ??= and used by the three load methods. The
        /// save and difference methods request their own client on each call.
        /// </summary>
        private HttpClient apiClient = default!;

        #endregion

        /// <summary>
        /// Set only when LoadTransferSettings succeeds, and null until then. Its ADW_CloudSetID
        /// goes into the user, store, difference and exclusion requests.
        /// </summary>
        private ADW_CloudSetIOModel cloudSettings;

        [CascadingParameter] public List<int> RightsList { get; set; }

        #endregion


        #region Constructor

        #endregion

        #region Functions
        /// <summary>
        /// OnInitializedAsync
        /// </summary>
        /// <returns></returns>
        protected override async Task OnInitializedAsync()
        {
            /*** Settings - Demo Mode ***/
            isDemoMode = _config != null && _config.GetValue<bool>("ApplicationSettings:DemoMode");

            /*** Get Api http client ***/
            apiClient ??= await apiHttpClient.GetAuthenticatedClient(false);
            // Settings come first because LoadData dereferences cloudSettings. If they fail,
            // neither options nor data load, and message holds CloudSettingsMissing.
            if (await LoadTransferSettings()) // hat die API funktioniert?
            {
                await LoadTransferOptions(); // Transferoptionen laden
                // The results of both calls are not checked here. LoadData runs whatever
                // LoadTransferOptions returns, and if it fails gridData stays null and is replaced
                // by an empty list below.
                await LoadData(); // holen die Daten
            }

            /*** Create Grid Columns ***/
            LstGridColumnSetting = CreateColumnSetting();

            /*** Data nicht null ***/
            if (gridData == null)
                gridData = [];

            await base.OnInitializedAsync();
        }

        /// <summary>
        /// Daten aus der Cloud laden
        /// </summary>
        protected async Task<bool> LoadData()
        {
            // The finally hides the loading panel even when GetFromJsonAsync throws, for example
            // on a non-success HTTP status. The exception still propagates to the caller.
            try
            {
                await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments { Visible = true });

                visibleRowCount = 0; // Zeilen auf 0 setzen

                #region Api
                // A missing or false CloudDemoMode value selects the real endpoint, and only an
                // explicit true selects the mock endpoint.
                if ((_config?.GetValue<bool?>("ApplicationSettings:CloudDemoMode") ?? false) == false)
                {
                    // The null-forgiving operator only silences the compiler. If the settings have
                    // not loaded, this line throws NullReferenceException.
                    JsonResponse<CloudEmployeesIOModel>? response = await apiClient.GetFromJsonAsync<JsonResponse<CloudEmployeesIOModel>>($"Cloud/User/{cloudSettings!.ADW_CloudSetID}");

                    if (response?.IsSuccess == true)
                    {
                        // A success response without an employee list still returns true, but it
                        // keeps the previous gridData and shows the server's message.
                        if (response.Data?.EmployeeList != null)
                        {
                            // Copies into a new list. For example, 5 rows of which 2 arrive with
                            // IsChecked true give visibleRowCount 5 and two preselected items.
                            gridData = [.. response.Data.EmployeeList];
                            visibleRowCount = gridData?.Count() ?? 0;
                            selectedItems = gridData?.Where(x => x.IsChecked).ToList();
                        }
                        else
                            message = response.Message;

                        return true;
                    }
                    else
                    {
                        // A null response, such as a body that is the JSON literal null, also
                        // reaches this branch and gets LoadADFailed.
                        if (response?.ErrorCode == ErrorCodes.Unauthorized)
                        {
                            message = ADCloudRESX.IncorrectCredentials;
                        }
                        else
                            message = ADCloudRESX.LoadADFailed;
                    }

                    return false;
                }
                #endregion

                #region Mock
                else
                {
                    // The mock endpoint carries no set ID, so this branch does not need
                    // cloudSettings.
                    var response = await apiClient.GetFromJsonAsync<JsonResponse<CloudEmployeesIOModel>>($"Cloud/MockUser");

                    if (response?.IsSuccess == true)
                    {
                        if (response.Data?.EmployeeList != null)
                        {
                            gridData = [.. response.Data.EmployeeList];
                            visibleRowCount = gridData?.Count() ?? 0;
                            selectedItems = gridData?.Where(x => x.IsChecked).ToList();
                        }
                        else
                            message = response.Message;

                        return true;
                    }
                    else
                    {
                        if (response?.ErrorCode == ErrorCodes.Unauthorized)
                        {
                            message = ADCloudRESX.IncorrectCredentials;
                        }
                        else
                            message = ADCloudRESX.LoadADFailed;
                    }

                    return false;
                }
                #endregion


            }
            finally
            {
                await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments());
            }
        }

        /// <summary>
        /// Returns true and stores cloudSettings only when the call succeeds and the data is
        /// non-null. Otherwise it sets a message and returns false.
        /// </summary>
        protected async Task<bool> LoadTransferSettings()
        {
            JsonResponse<ADW_CloudSetIOModel>? response = await apiClient.GetFromJsonAsync<JsonResponse<ADW_CloudSetIOModel>>($"CloudSettings");

            if (response?.IsSuccess == true && response?.Data != null)
            {
                cloudSettings = response.Data;
                return true;
            }
            else
            {
                message = ADCloudRESX.CloudSettingsMissing;
                return false;
            }
        }

        /// <summary>
        /// Checks only that transfer options exist: the returned data is not kept. On failure it
        /// sets message to TransferSettingsMissing.
        /// </summary>
        protected async Task<bool> LoadTransferOptions()
        {
            JsonResponse<CloudTransferOptionUpdateModel>? response = await apiClient.GetFromJsonAsync<JsonResponse<CloudTransferOptionUpdateModel>>($"CloudTransferOption");

            if (response?.IsSuccess == true && response.Data != null)
            {
                return true;
            }
            else
            {
                message = ADCloudRESX.TransferSettingsMissing;
                return false;
            }
        }

        /// <summary>
        /// Mirrors the grid selection into IsChecked by matching ADguid. For example, with rows A,
        /// B and C and a list holding only B, only B ends up checked. Items that are not
        /// CloudEmployeeModel are ignored by OfType.
        /// </summary>
        private void Grid_SelectedItemsChanged(IReadOnlyList<object> list)
        {
            var selected = list.OfType<CloudEmployeeModel>().ToList();
            gridData.ForEach(x => { x.IsChecked = selected.Exists(y => x.ADguid == y.ADguid); });

            selectedItems = list;
        }


        private string saveBtnText = ADCloudRESX.Apply;
        protected async Task ButtonSaveClick()
        {
            // Placeholder button text shown while the request runs.
            saveBtnText = " ... ";

            var client = await apiHttpClient.GetAuthenticatedClient(false);

            // This local hides the selectedItems field. It is rebuilt from the IsChecked flags
            // instead.
            var selectedItems = gridData.Where(x => x.IsChecked).ToList();
            // The post is started without await, and its task is passed to
            // apiHttpClient.GetFromJsonAsync to be read as a JsonResponse.
            var messageResponse = client.PostAsJsonAsync($"Cloud/Store/{cloudSettings.ADW_CloudSetID}", selectedItems);

            var response = await apiHttpClient.GetFromJsonAsync<JsonResponse>(messageResponse);

            var arg = new DRARIRAToastNotificationArguments
            {
                Text = response?.IsSuccess == true ? ADCloudRESX.SaveSuccess : ADCloudRESX.SaveError,
                RenderStyle = response?.IsSuccess == true ? ToastRenderStyle.Info : ToastRenderStyle.Danger
            };

            // Success gives an Info toast. A failed or null response gives a Danger toast.
            await ShowToastNotification.InvokeAsync(arg);

            saveBtnText = ADCloudRESX.Apply;

            await diffPopup.CloseAsync();
        }

        /// <summary>
        /// Sends every row, not just the checked ones, with Excluded set to the inverse of
        /// IsChecked. For example, checked A and unchecked B send A with Excluded false and B with
        /// Excluded true. Any exception ends in the error toast.
        /// </summary>
        protected async Task SaveSelection()
        {
            try
            {
                var client = await apiHttpClient.GetAuthenticatedClient(false);

                var list = gridData.Select(x => new CloudExcludedModel()
                {
                    ExternalId = x.ADguid,
                    Excluded = !x.IsChecked,
                    ADW_CloudSetID = cloudSettings.ADW_CloudSetID
                }).ToList();

                var messageResponse = client.PostAsJsonAsync($"CloudExcluded/StoreAll", list);

                var response = await apiHttpClient.GetFromJsonAsync<JsonResponse>(messageResponse);

                var arg = new DRARIRAToastNotificationArguments
                {
                    Text = response?.IsSuccess == true ? ADCloudRESX.SaveSuccess : ADCloudRESX.SaveError,
                    RenderStyle = response?.IsSuccess == true ? ToastRenderStyle.Info : ToastRenderStyle.Danger
                };

                await ShowToastNotification.InvokeAsync(arg);
            }
            catch
            {
                var arg = new DRARIRAToastNotificationArguments
                {
                    Text = ADCloudRESX.SaveError,
                    RenderStyle = ToastRenderStyle.Danger
                };

                await ShowToastNotification.InvokeAsync(arg);
            }
        }

        protected async Task ShowClick()
        {
            // Does nothing when the popup is not yet initialized.
            if (diffPopup.IsInitialized)
            {
                await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments { Visible = true });

                // The popup opens before the request, so it is visible while the loading panel is
                // still shown.
                await diffPopup.ShowAsync();

                #region Api
                var client = await apiHttpClient.GetAuthenticatedClient(false);

                var employees = gridData.Where(x => x.IsChecked).ToList();
                var messageResponse = client.PostAsJsonAsync($"Cloud/Differences/{cloudSettings.ADW_CloudSetID}", employees);

                var response = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<DifferenceObject>>>(messageResponse);

                // Hides the loading panel once a response has been read, before the result is
                // inspected.
                await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments());

                // An empty data payload gives an empty difference list. A failed or null response
                // gives one row with State Error and the UnexpectedError text.
                if (response != null && response.IsSuccess)
                    differenceData = response.Data ?? [];
                else
                    differenceData = [new DifferenceObject()
                { State = DifferenceState.Error, Property = "Error", DisplayValue = ADCloudRESX.UnexpectedError, NewValue = null}];

                #endregion
            }
        }

        /// <summary>
        /// Setzen der Spalteneinstellungen
        /// </summary>
        /// <returns></returns>
        private List<GridColumnSetting> CreateColumnSetting()
        {
            // Adds one column per row property. The third argument is a per-column flag, and the
            // date columns also pass the format "d".
            GridColumnSettingList gridColumnSettingList = new();
            gridColumnSettingList.Add("Name", ADCloudRESX.Name, true, width: "150px");
            gridColumnSettingList.Add("PreName", ADCloudRESX.PreName, true, width: "150px");
            gridColumnSettingList.Add("GivenName", ADCloudRESX.DisplayName, true, width: "150px");
            gridColumnSettingList.Add("UserName", ADCloudRESX.Username, true, width: "300");
            gridColumnSettingList.Add("Email", ADCloudRESX.Email, true, width: "150px");
            gridColumnSettingList.Add("ADguid", ADCloudRESX.ADguid, false, width: "150px");
            gridColumnSettingList.Add("Personalnumber", ADCloudRESX.PersonalNumber, true, width: "150px");
            gridColumnSettingList.Add("Mobile", ADCloudRESX.Mobile, true, width: "150px");
            gridColumnSettingList.Add("Company", ADCloudRESX.Company, true, width: "150px");
            gridColumnSettingList.Add("CostCenter", ADCloudRESX.CostCenter, true, width: "150px");
            gridColumnSettingList.Add("Department", ADCloudRESX.Department, true, width: "150px");
            gridColumnSettingList.Add("Fax", ADCloudRESX.Fax, true, width: "150px");
            gridColumnSettingList.Add("Phone", ADCloudRESX.Phone, true, width: "150px");
            gridColumnSettingList.Add("Remark", ADCloudRESX.Remark, false, width: "150px");
            gridColumnSettingList.Add("DateIn", ADCloudRESX.DateIn, true, "d", width: "150px");
            gridColumnSettingList.Add("DateOut", ADCloudRESX.DateOut, false, "d", width: "150px");
            gridColumnSettingList.Add("IsADDeactivated", ADCloudRESX.ADInactive, false, width: "150px");
            gridColumnSettingList.Add("OfficeLocation", ADCloudRESX.ADOfficeLocation, true, width: "150px");
            gridColumnSettingList.Add("Room", ADCloudRESX.ADRoom, true, width: "150px");
            gridColumnSettingList.Add("UserType", ADCloudRESX.ADUserType, true, width: "150px");
            gridColumnSettingList.Add("OnPremisesSyncEnabled", ADCloudRESX.OnPremisesSyncEnabled, false, width: "150px");

            // Returns the list accumulated by the Add calls. OnInitializedAsync assigns it to
            // LstGridColumnSetting.
            return gridColumnSettingList.LstGridColumnSetting;
        }
        #endregion
    }
}
