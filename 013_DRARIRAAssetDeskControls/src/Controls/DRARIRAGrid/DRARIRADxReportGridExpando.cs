/*
 * Loads report rows into the expando grid and keeps each user's grid layout on the server.
 * LoadDataFromAPI sends the request described by GridSet and turns the returned rows into expando
 * objects. It builds column and summary settings through GridSet callbacks and fills an optional
 * detail-row grid. The layout events read and write the ADW_UserGridSetting endpoint, and the
 * userGridSettingId found on load is sent back on save. Edit, cancel and delete events hand off to
 * the form detail or the delete API, then reload the data. All calls share one lazily created
 * authenticated HttpClient. An Unauthorized result removes accessToken from localStorage and
 * forces a full navigation to /redirectToLogin.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Logging;
using DRARIRA.AssetDesk.Controls.Resources;
using DRARIRA.CommonFunct.Classes;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using DRARIRA.Controls.Controls.DRARIRAGrid;
using DRARIRA.Controls.Resources;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System.Dynamic;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using Console = System.Console;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

namespace DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid
{
    public class DRARIRADxReportGridExpando : DRARIRADxGridControlExpando
    {
        /// <summary>
        /// Authenticated client shared by every API call here. The first method that finds it null
        /// creates it through the factory, and later calls reuse it.
        /// </summary>
        private HttpClient _apiClient;
        /// <summary>
        /// Cascaded popup used for error popups, delete warnings and the delete confirmation
        /// question.
        /// </summary>
        [CascadingParameter]
        private DRARIRAPopupMessageBox PopupMessageBox { get; set; }
        /// <summary>
        /// Used only by OpenTree to open a browser window; JsRuntime below is used for
        /// localStorage.
        /// </summary>
        [Inject]
        private IJSRuntime JSRuntimeReportGrid { get; set; }
        [Inject]
        private DictionaryHelper DBDictionary { get; set; }
        [Inject]
        private LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject]
        private NavigationManager Navigation { get; set; }
        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; }
        [Inject]
        private IJSRuntime JsRuntime { get; set; }


        /// <summary>
        /// Restores the saved layout after the base handler has run. A gridUISettingId of 0 means
        /// there is no stored layout to look up. On success, the stored JSON is read into e.Layout
        /// and its record ID is kept so that the next save updates that record. A success with no
        /// Data means nothing is stored yet, so column widths are auto-fitted instead. Exceptions
        /// are only logged to file, and the grid keeps whatever layout the base handler set.
        /// </summary>
        protected override async Task Grid_LayoutAutoLoading(GridPersistentLayoutEventArgs e)
        {
            await base.Grid_LayoutAutoLoading(e);

            try
            {
                if (gridUISettingId == 0)
                    return;

                if (_apiClient == null)
                    _apiClient = await apiHttpClient.GetAuthenticatedClient();

                // Call the API endpoint to get the data.
                var apiRequest = _apiClient.GetAsync($"ADW_UserGridSetting/grid/{gridUISettingId}");
                // The started request is passed to the factory helper, which returns the parsed
                // JsonResponse or null.
                var apiResponse = await apiHttpClient.GetFromJsonAsync<JsonResponse<ADW_UserGridSettingIOModel>>(apiRequest);

                if (apiResponse?.IsSuccess == true)
                {
                    if (apiResponse.Data != null)
                    {
                        e.Layout = Newtonsoft.Json.JsonConvert.DeserializeObject<GridPersistentLayout>(apiResponse.Data.Setting ?? string.Empty);
                        // Remembered so Grid_LayoutAutoSaving sends this ID and updates the same
                        // record.
                        this.userGridSettingId = apiResponse.Data.ADW_UserGridSettingID;
                    }
                    else
                        e.Grid.AutoFitColumnWidths();
                }
                else
                {
                    // A null response is not treated as Unauthorized and falls through to the
                    // error popup.
                    if (apiResponse != null && apiResponse.ErrorCode == HttpStatusCode.Unauthorized)
                    {
                        await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");

                        Navigation.NavigateTo("/redirectToLogin", true);
                    }
                    else
                        await PopupMessageBox.ShowError(apiRequest, apiResponse?.Message);
                }
            }
            catch (Exception ex)
            {
                LogToFileAssetDeskControls.LOGFILE._LogToFile(ex);
            }
        }

        /// <summary>
        /// Saves the current layout to the server each time the grid raises the event.
        /// </summary>
        protected override async Task Grid_LayoutAutoSaving(GridPersistentLayoutEventArgs e)
        {
            try
            {
                // No save happens before data has loaded, when the layout has no columns, or
                // without a grid setting ID. Without this check an empty layout could replace the
                // stored one.
                if (dataList == null)
                    return;

                if (e.Layout.Columns.Count == 0)
                    return;

                if (gridUISettingId == 0)
                    return;

                // Written with System.Text.Json, while loading reads it back with Newtonsoft.
                var gridLayoutSetting = System.Text.Json.JsonSerializer.Serialize(e.Layout);

                // ADW_UserGridSettingID is whatever the last load or save stored. The server
                // response below supplies the ID used from then on.
                var userGridSettingModel = new ADW_UserGridSettingIOModel() { GridID = gridUISettingId, Setting = gridLayoutSetting, ADW_UserGridSettingID = this.userGridSettingId };

                if (_apiClient == null)
                    _apiClient = await apiHttpClient.GetAuthenticatedClient();

                var response = await _apiClient.PutAsJsonAsync("ADW_UserGridSetting", userGridSettingModel);

                // A failed status is only written to the console; the user sees nothing.
                if (!response.IsSuccessStatusCode)
                {
                    Console.WriteLine("There was an error! " + response.ReasonPhrase);
                    return;
                }

                var content = await response.Content.ReadAsStringAsync();

                // The body's Data carries the record ID as a string. For example, Data "15" makes
                // later saves send ADW_UserGridSettingID 15.
                var res = Newtonsoft.Json.JsonConvert.DeserializeObject<JsonResponse<string>>(content);
                if (res?.Data != null)
                    this.userGridSettingId = long.Parse(res.Data);

            }
            catch
            {

            }
        }

        /// <summary>
        /// Maps each column name to its TypeCode from the last successful load. It is replaced on
        /// every successful load and may be set to null.
        /// </summary>
        public Dictionary<string, TypeCode> DicColumnTypeCode { get; set; }

        #region features.

        /// <summary>Call Report API to getting the data for polutating the grid.</summary> 
        /// <param name="onInitialized">True: If call this method is on initialized else False.</param>
        /// <returns>Load and render data on Report Grid.</returns>
        public override async Task LoadDataFromAPI(bool onInitialized = false, bool refreshColumnSetting = false)
        {
            // Declared outside the try so that the catch can pass the request to ShowError.
            Task<HttpResponseMessage>? apiRequest = null;
            try
            {
                // Returning here still runs the finally block, so the visible count is refreshed
                // even without a GridSet.
                if (GridSet == null)
                    return;

                if (_apiClient == null)
                    _apiClient = await apiHttpClient.GetAuthenticatedClient();

                JsonResponse<RtReportExpandoDataResponseModel> apiResponse;
                // Chooses the request: filter parameters are posted as JSON first. Otherwise a
                // PostBody is serialized with Newtonsoft and posted, and with neither a plain GET
                // is sent to RequestUri.
                if (GridSet?.RequestParametersForFilter != null)
                    apiRequest = _apiClient.PostAsJsonAsync(GridSet?.RequestUri!, GridSet?.RequestParametersForFilter);
                else
                {
                    StringContent data;
                    if (GridSet != null && GridSet?.PostBody != null)
                    {
                        data = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject
                            (GridSet?.PostBody), Encoding.UTF8, "application/json");
                        apiRequest = _apiClient.PostAsync(GridSet?.RequestUri!, data);
                        await apiRequest;
                    }
                    else
                        apiRequest = _apiClient.GetAsync(GridSet?.RequestUri!);
                }

                apiResponse = await apiHttpClient.GetFromJsonAsync<JsonResponse<RtReportExpandoDataResponseModel>>(apiRequest);

                // A null response or a null IsSuccess counts as failure.
                if (apiResponse?.IsSuccess ?? false)
                {
                    var lstData = apiResponse?.Data?.Data;

                    // The rows first get display texts, then localization, then the optional
                    // GridSet hook, all on the same list in this order.
                    ColumnEntryDisplayTextHelper.AddDisplayTextInJsonList(lstData);

                    await DBLocalizationData.ReadLocalizationInListExpandoForReport(lstData);

                    if (GridSet?.OnAddLocalizationInJsonList != null)
                        await GridSet.OnAddLocalizationInJsonList(lstData);

                    // Taken before the conversion below and kept public for other code that needs
                    // column types.
                    DicColumnTypeCode = apiResponse?.Data?.DicColumnTypeCode;

                    // The helper gives the rows in two shapes. The dictionary list feeds printing
                    // and the setting callbacks, and the expando list becomes the grid data.
                    var temp = new ExpandoDataHelper(lstData!, apiResponse?.Data?.DicColumnTypeCode);
                    _reportDataForPrinting = temp.DataAsListDictionary;

                    // Fill Column
                    if (LstGridColumnSetting == null || refreshColumnSetting)
                        LstGridColumnSetting = GridSet?.OnCreateColumnSetting?.Invoke(temp.DataAsListDictionary, apiResponse?.Data?.DicColumnTypeCode, apiResponse?.Data?.UserDefInfosSettings);

                    // Column settings are rebuilt only on the first load or when
                    // refreshColumnSetting is true. Group and total summary settings are built
                    // once and then kept across reloads.
                    if (LstGridGroupSummarySetting == null)
                        LstGridGroupSummarySetting = GridSet?.OnCreateGroupSummarySetting?.Invoke(temp.DataAsListDictionary, apiResponse?.Data?.DicColumnTypeCode);

                    // Fill Total Summary
                    if (LstGridTotalSummarySetting == null)
                        LstGridTotalSummarySetting = GridSet?.OnCreateTotalSummarySetting?.Invoke(temp.DataAsListDictionary, apiResponse?.Data?.DicColumnTypeCode);


                    // Child column settings come from a separate child report through
                    // OnCreateColumnSettingChild_DifferentReport when that callback exists.
                    // Otherwise they are derived from the parent's column settings.
                    if (GridSet?.GridSetDetailRowTemplate != null)
                    {

                        if (GridSet.GridSetDetailRowTemplate.OnCreateColumnSettingChild_DifferentReport != null)
                        {
                            ExpandoDataHelper tempDetailColumn = new ExpandoDataHelper(apiResponse?.Data?.rtReportExpandoDataChild?.Data!, apiResponse?.Data?.rtReportExpandoDataChild?.DicColumnTypeCode);
                            GridSet.GridSetDetailRowTemplate.LstGridColumnSetting = GridSet.GridSetDetailRowTemplate.OnCreateColumnSettingChild_DifferentReport?.
                                Invoke(tempDetailColumn.DataAsListDictionary, apiResponse?.Data?.rtReportExpandoDataChild?.DicColumnTypeCode, apiResponse?.Data?.rtReportExpandoDataChild?.UserDefInfosSettings);
                        }
                        else
                        {
                            GridSet.GridSetDetailRowTemplate.LstGridColumnSetting = GridSet.GridSetDetailRowTemplate.OnCreateColumnSettingChild?.Invoke(LstGridColumnSetting!);
                        }

                        // Child rows get the same display-text and localization passes as the
                        // parent rows before OnGetGridChildData turns them into detail-row data.
                        ColumnEntryDisplayTextHelper.AddDisplayTextInJsonList(apiResponse?.Data?.rtReportExpandoDataChild?.Data);

                        await DBLocalizationData.ReadLocalizationInListExpandoForReport(apiResponse?.Data?.rtReportExpandoDataChild?.Data);

                        if (GridSet.OnAddLocalizationInJsonList != null)
                            await GridSet.OnAddLocalizationInJsonList(apiResponse?.Data?.rtReportExpandoDataChild?.Data);


                        if (GridSet?.GridSetDetailRowTemplate?.OnGetGridChildData != null)
                            GridSet.GridSetDetailRowTemplate.GridSetDetailRowData = GridSet.GridSetDetailRowTemplate.OnGetGridChildData(apiResponse?.Data?.rtReportExpandoDataChild);

                    }

                    // Assigned last, as a new list. When it stays null, Grid_LayoutAutoSaving
                    // stores nothing.
                    dataList = temp.DataAsListExpando == null ? null : new List<ExpandoObject>(temp.DataAsListExpando);
                }
                else
                {
                    // Any other failure, including a null response, shows the API message in the
                    // error popup.
                    if (apiResponse?.ErrorCode == HttpStatusCode.Unauthorized)
                    {
                        await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");

                        Navigation.NavigateTo("/redirectToLogin", true);
                    }
                    else
                        await PopupMessageBox.ShowError(apiRequest, apiResponse?.Message);
                }
            }
            catch (Exception ex)
            {
                LogToFileAssetDeskControls.LOGFILE._LogToFile(ex);

                // The message is the resource text plus the exception message.
                await PopupMessageBox.ShowError(apiRequest, ADControlsRESX.ErrorOnLoadingData + ", ERROR: " + ex.Message);
            }
            finally
            {
                // After a reload that is not the first one, the grid re-renders, refreshes its
                // visible count, renders again and restores the selected items. On initialization
                // only RefreshVisibleCount runs, with the flag passed on.
                if (!onInitialized)
                {
                    StateHasChanged();
                }

                RefreshVisibleCount(onInitialized);

                if (!onInitialized)
                {
                    StateHasChanged();
                    SetSelectedDataItems();
                }
            }
        }
        #endregion

        protected override void OnCustomizeCellDisplayText(GridCustomizeCellDisplayTextEventArgs e)
        {
            // Each cell's text goes through ColumnEntryDic, keyed by the field name.
            e.DisplayText = ColumnEntryDic.Current.CorrectDisplayText(e.FieldName, e.DisplayText);
        }

        /// <summary>
        /// Saving is handed to the form detail before the grid's own handling.
        /// </summary>
        protected override async Task Grid_EditModelSaving(GridEditModelSavingEventArgs e)
        {
            try
            {
                // This return leaves the method, so in demo mode the base save handler is also
                // skipped.
                if (_detailDataInfo.DemoMode)
                    return;

                if (GridTreeListSet?.FormDetailSet?.FormDetail != null)
                {
                    if (GridTreeListSet?.FormDetailSet?.FormDetail is IFormDetailBase formDetail)
                    {
                        var retVal = await formDetail.Store();

                        // Failed cancels the save so the editor stays open. Success reloads the
                        // rows from the API. Any other result does neither.
                        if (retVal == TypeOfStoreResult.Failed)
                        {
                            e.Cancel = true;

                            return;
                        }
                        else if (retVal == TypeOfStoreResult.Success)
                        {
                            await LoadDataFromAPI();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogToFileAssetDeskControls.LOGFILE._LogToFile(ex);
            }

            // The base handler also runs after an exception, unless the save was already
            // cancelled.
            if (!e.Cancel)
                await base.Grid_EditModelSaving(e);
        }

        /// <summary>
        /// Cancelling is routed through the form detail's Cancel result.
        /// </summary>
        protected override async Task Grid_EditCanceling(GridEditCancelingEventArgs e)
        {
            try
            {
                if (_detailDataInfo.DemoMode)
                    return;

                if (GridTreeListSet?.FormDetailSet?.FormDetail != null)
                {
                    if (GridTreeListSet?.FormDetailSet?.FormDetail is IFormDetailBase formDetail)
                    {
                        var retVal = await formDetail.Cancel();

                        switch (retVal)
                        {
                            // GoBack keeps the editor open. CloseGrid stores the data and is then
                            // handled like a save. Any other result falls through to the base
                            // handler.
                            case TypeOfCancelResult.GoBack: { e.Cancel = true; break; }
                            case TypeOfCancelResult.CloseGrid:
                                {
                                    if (retVal == TypeOfCancelResult.CloseGrid)
                                    {
                                        var retVal2 = await formDetail.Store();

                                        if (retVal2 == TypeOfStoreResult.Failed)
                                        {
                                            e.Cancel = true;

                                            return;
                                        }
                                        else if (retVal2 == TypeOfStoreResult.Success)
                                        {
                                            await LoadDataFromAPI();
                                        }
                                    }
                                    break;
                                }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogToFileAssetDeskControls.LOGFILE._LogToFile(ex);
            }

            if (!e.Cancel)
                await base.Grid_EditCanceling(e);
        }

        /// <summary>Overwrite base.Grid_DataItemDeleting(...). For not using default action without check.</summary>
        protected override async Task Grid_DataItemDeleting(GridDataItemDeletingEventArgs e)
        {
            try
            {
                // In demo mode nothing is deleted. The base handler is never called here, so rows
                // are only removed through DeleteRow and the reload that follows it.
                if (_detailDataInfo.DemoMode)
                    return;

                // The row is read as a dictionary and must contain the PKName column. Its value is
                // converted to Int64, and only IDs above 0 are deleted.
                if (GridTreeListSet?.FormDetailSet?.PKName != null)
                {
                    var dataItem = e.DataItem as IDictionary<string, object>;

                    if (dataItem != null && dataItem != null)
                    {
                        if (dataItem.ContainsKey(GridTreeListSet.FormDetailSet.PKName))
                        {
                            bool canDelete = true;

                            var pkID = System.Convert.ToInt64(dataItem[GridTreeListSet.FormDetailSet.PKName]);

                            if (pkID > 0)
                            {
                                // Without this hook the row is deleted with no prompt. A null
                                // message is not equal to string.Empty, so it still opens the
                                // popup.
                                if (GridSet?.OnDeleteGetConfirmReferencesMessage != null)
                                {
                                    var message = await GridSet.OnDeleteGetConfirmReferencesMessage(pkID);

                                    // An empty message deletes without asking. Otherwise only
                                    // choosing Delete in the popup confirms the delete.
                                    if (message != string.Empty)
                                    {
                                        if (await PopupMessageBox.Show(DRARIRAControlsRESX.DeleteConfirmation,
                                                message, new[] { DRARIRAControlsRESX.Delete, DRARIRAPopupMessageBox.ButtonCancel })
                                            != DRARIRAControlsRESX.Delete)
                                        {
                                            canDelete = false;
                                        }
                                    }
                                }

                                if (canDelete)
                                    await DeleteRow(pkID);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogToFileAssetDeskControls.LOGFILE._LogToFile(ex);
            }
        }

        /// <summary>
        /// Cascaded callback that shows the deleted-data toast after a successful delete.
        /// </summary>
        [CascadingParameter]
        private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }
        /// <summary>
        /// Sends DELETE to RequestDeleteUri with the ID appended; for example, pkID 42 gives
        /// "{RequestDeleteUri}/42". On success it shows the toast and reloads. ErrorCode 621 or 642
        /// shows a warning, filled with the response Data, and also reloads. Other failures show
        /// the error popup. Exceptions are only logged.
        /// </summary>
        public async Task DeleteRow(long pkID)
        {
            try
            {
                if (_apiClient == null)
                    _apiClient = await apiHttpClient.GetAuthenticatedClient();

                var apiUri = $"{GridTreeListSet?.FormDetailSet?.RequestDeleteUri}/{pkID}";

                var apiRequest = _apiClient.DeleteAsync(apiUri);
                var apiResponse = await apiHttpClient.DeleteAsync(apiRequest);

                if (apiResponse?.IsSuccess == true)
                {
                    await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments { ShowDeletedDataSuccess = true });

                    await LoadDataFromAPI();
                }
                else
                {
                    if (apiResponse != null && apiResponse.ErrorCode == HttpStatusCode.Unauthorized)
                    {
                        await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");

                        Navigation.NavigateTo("/redirectToLogin", true);
                    }
                    else if (apiResponse != null && apiResponse.ErrorCode == 621)
                    {
                        await PopupMessageBox.ShowWarning(string.Format(ADControlsRESX.MasterData_CanNotDelete,
                            apiResponse?.Data?.ToString() ?? ""));

                        await LoadDataFromAPI();
                    }
                    else if (apiResponse != null && apiResponse.ErrorCode == 642)
                    {
                        await PopupMessageBox.ShowWarning(string.Format(ADControlsRESX.DataRow_CanNotDelete,
                            apiResponse?.Data?.ToString() ?? ""));

                        await LoadDataFromAPI();
                    }
                    else
                        await PopupMessageBox.ShowError(apiRequest, apiResponse?.Message);
                }
            }
            catch (Exception ex)
            {
                LogToFileAssetDeskControls.LOGFILE._LogToFile(ex);
            }
        }

        #region Features

        /// <summary>Function for Open Connected Node in TreeList. E.g. FK_V_TransactionHead_ConnectedNodeTable_ConnectedNodeID.</summary> 
        public override async Task OpenTree(bool ignoreGridSet = false)
        {
            // Opens when a connected node ID is set and GridSet allows it (ignoreGridSet,
            // OpenTreeBtn or OpenTreeEnbloc). It also opens whenever a LogGroupID is set, whatever
            // GridSet says.
            if ((GridSet != null && (ignoreGridSet || GridSet.OpenTreeBtn || GridSet.OpenTreeEnbloc)
                && (ConnectedNodeID != null && ConnectedNodeID != string.Empty)) || (LogGroupID != null && LogGroupID != string.Empty))
            {
                // Grids with setting IDs 408, 407 or 2007 never open a window.
                if (gridUISettingId != 408
                    && gridUISettingId != 407
                    && gridUISettingId != 2007)
                {
                    // LogGroupID takes precedence and gives "/{LogGroupID}". Otherwise a type "X"
                    // with node ID "5" gives "/X/5".
                    string url = !string.IsNullOrEmpty(LogGroupID) ? "/" + LogGroupID : "/" + ConnectedNodeType + "/" + ConnectedNodeID;

                    // Calls the browser's open with the URL in a new tab, with a one-minute JS
                    // interop timeout.
                    await Task.Run(() => Task.FromResult(JSRuntimeReportGrid.InvokeAsync<object>("open", TimeSpan.FromMinutes(1), url, "_blank")));
                }
            }
        }
        #endregion

        #region dx grid
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            base.BuildRenderTree(__builder);
            // Added after the base markup. It makes child grids as narrow as their content without
            // wrapping, and thins both scrollbar thumbs to 4px.
            __builder.AddMarkupContent(0, "<style>\r\n    .gridChild-class {\r\n        width: min-content !important;\r\n        white-space: nowrap !important;\r\n    }\r\n\r\n    .dxbl-scroll-viewer > .dxbl-scroll-viewer-hor-scroll-bar > .dxbl-scroll-viewer-scroll-thumb{\r\n        height: 4px !important;\r\n    }\r\n\r\n    .dxbl-scroll-viewer > .dxbl-scroll-viewer-vert-scroll-bar > .dxbl-scroll-viewer-scroll-thumb {\r\n        width: 4px !important;\r\n    }\r\n</style>");
        }
        #endregion

    }
}
