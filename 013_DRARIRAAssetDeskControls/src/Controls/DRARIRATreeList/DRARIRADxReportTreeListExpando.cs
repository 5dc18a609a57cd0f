/*
 * Shows report rows as ExpandoObjects in a DevExpress tree list, loading them from a configured
 * API endpoint and keeping a per-grid layout on the server. Layout loading and saving share
 * gridUISettingId and userGridSettingId: loading fetches the saved layout and remembers its record
 * id, and saving sends that id back with the new layout. Edits and cancels go through the attached
 * detail form before the base handlers run, and deletes go through DeleteRow, which reloads the
 * list afterwards. All API calls share one authenticated client created on first use, and a 401
 * result clears the stored token and forces a reload to the login redirect.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Logging;
using static DRARIRA.AssetDesk.Controls.Logging.LogToFileAssetDeskControls;
using DRARIRA.AssetDesk.Controls.Resources;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using DRARIRA.Controls.Controls.DRARIRATreeList;
using DRARIRA.Controls.Resources;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.CommonFunct.Classes;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.Controls.Controls.DRARIRATreeList
{
    public class DRARIRADxReportTreeListExpando : DRARIRADxTreeListControlExpando
    {
        /// <summary>
        /// Used only by OpenTree to open a browser window; the separate JsRuntime below is the one
        /// that clears the stored access token.
        /// </summary>
        [Inject] private IJSRuntime JSRuntimeReportTreeList { get; set; }

        [Inject] DictionaryHelper DBDictionary { get; set; }
        [Inject] LocalizationDataHelper DBLocalizationData { get; set; }


        [Inject] NavigationManager Navigation { get; set; }
        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }
        [Inject] private IJSRuntime JsRuntime { get; set; }
        [CascadingParameter] DRARIRAPopupMessageBox PopupMessageBox { get; set; }

        /// <summary>
        /// Created lazily by whichever of TreeList_LayoutAutoLoading, TreeList_LayoutAutoSaving,
        /// LoadDataFromAPI or DeleteRow runs first, then reused; each of them checks for null
        /// before use.
        /// </summary>
        private System.Net.Http.HttpClient _apiClient;
        public DRARIRADxReportTreeListExpando()
        { }
        protected override async Task TreeList_LayoutAutoLoading(TreeListPersistentLayoutEventArgs e)
        {
            try
            {
                // The base handler runs first, so a layout fetched below replaces whatever
                // e.Layout it produced.
                await base.TreeList_LayoutAutoLoading(e);

				// A gridUISettingId of 0 skips the server lookup and keeps the base result.
				if (gridUISettingId != 0)
				{
                    if (_apiClient == null)
                    {
                        _apiClient = await apiHttpClient.GetAuthenticatedClient();
                    }
                    // The request is started but not awaited here; apiHttpClient.GetFromJsonAsync
                    // awaits and parses it, and the same task is handed to ShowError on failure.
                    var responseTask = _apiClient.GetAsync($"ADW_UserGridSetting/grid/{gridUISettingId}");
                    var response = await apiHttpClient.GetFromJsonAsync<JsonResponse<ADW_UserGridSettingIOModel>>(responseTask);

                    if (response?.IsSuccess == true)
                    {
                        // A successful reply without Data leaves no saved layout to apply, so
                        // column widths are auto-fitted instead.
                        if (response.Data != null)
                        {
							// The layout is written with System.Text.Json in
							// TreeList_LayoutAutoSaving but read back with Newtonsoft here, so the
							// stored JSON has to be readable by both serializers.
							e.Layout = JsonConvert.DeserializeObject<DevExpress.Blazor.TreeListPersistentLayout>(response.Data.Setting ?? string.Empty);
							// Remembered so the next TreeList_LayoutAutoSaving sends this record
							// id along with the layout.
							userGridSettingId = response.Data.ADW_UserGridSettingID;
                        }
                        else
                        {
                            e.TreeList.AutoFitColumnWidths();
                        }
                    }
                    else if (response?.ErrorCode == HttpStatusCode.Unauthorized)
                    {
                        // The stored access token is removed before a forced full reload to
                        // /redirectToLogin, so the next page load starts without it.
                        await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                        Navigation.NavigateTo("/redirectToLogin", true);
                    }
                    else
                    {
                        await PopupMessageBox.ShowError(responseTask, response?.Message);
                    }
                }
            }
            catch (Exception ex)
            {
				// Any failure is logged and swallowed, leaving whatever layout the base handler
				// set.
				LOGFILE._LogToFile(ex);
            }
        }

        protected override async Task TreeList_LayoutAutoSaving(TreeListPersistentLayoutEventArgs e)
        {
            try
            {
                // Saving is skipped while no data is loaded, when the layout has no columns, or
                // when gridUISettingId is 0; a layout event fired before the first LoadDataFromAPI
                // therefore sends nothing.
                if (dataList == null)
                    return;

                if (e.Layout.Columns.Count == 0)
                    return;

                if (gridUISettingId == 0)
                    return;

                string serializeSetting = System.Text.Json.JsonSerializer.Serialize(e.Layout);

                ADW_UserGridSettingIOModel postBody = new ADW_UserGridSettingIOModel
                {
                    GridID = gridUISettingId,
                    Setting = serializeSetting,
                    ADW_UserGridSettingID = userGridSettingId,
                };

                if (_apiClient == null)
                {
                    _apiClient = await apiHttpClient.GetAuthenticatedClient();
                }

                // The PUT body carries the grid id, the serialized layout and the record id
                // learned from loading or from an earlier save.
                var response = await _apiClient.PutAsJsonAsync("ADW_UserGridSetting", postBody);

                // A failed status is only written to the console; the user sees nothing and
                // userGridSettingId stays unchanged.
                if (!response.IsSuccessStatusCode)
                {
                    Console.WriteLine("There was an error! " + response.ReasonPhrase);
                    return;
                }

                var content = await response.Content.ReadAsStringAsync();
                var jsonResponse = JsonConvert.DeserializeObject<JsonResponse<string>>(content);
                
                // The reply's Data carries the record id as text, e.g. "57" becomes
                // userGridSettingId 57; text that long.Parse rejects throws into the empty catch
                // below, which drops every failure in this method silently and keeps the previous
                // id.
                if(jsonResponse?.Data != null)
                {
                    userGridSettingId = long.Parse(jsonResponse.Data);
                }
            }
            catch
            { }
        }


        #region Overrides
        /// <summary>
        /// Column-name-to-TypeCode map from the latest successful load; it is overwritten on each
        /// success, with null if the reply had none.
        /// </summary>
        public Dictionary<string, System.TypeCode> DicColumnTypeCode { get; set; }
        public override async Task LoadDataFromAPI(bool onInitialized = false, bool refreshColumnSetting = false)
        {
            // Declared outside the try so the catch can pass it to ShowError; it is still null if
            // the failure happens before a request is started, for example while obtaining the
            // client.
            Task<HttpResponseMessage> responseTask = null;
            try
            {
                if (TreeListSet != null)
                {
                    if (_apiClient == null)
                    {
                        _apiClient = await apiHttpClient.GetAuthenticatedClient();
                    }

                    // Request choice: RequestParametersForFilter is POSTed as JSON when set;
                    // otherwise PostBody is serialized with Newtonsoft and POSTed; with neither, a
                    // plain GET is sent to RequestUri.
                    if (TreeListSet?.RequestParametersForFilter != null)
                    {
                        responseTask = _apiClient.PostAsJsonAsync(TreeListSet?.RequestUri, TreeListSet?.RequestParametersForFilter);
                    }
                    else
                    {
                        if (TreeListSet?.PostBody != null)
                        {
                            HttpContent postBody = new StringContent(JsonConvert.SerializeObject(TreeListSet?.PostBody), Encoding.UTF8, "application/json");
                            responseTask = _apiClient.PostAsync(TreeListSet?.RequestUri, postBody);
                            // Awaiting here finishes the request early; the later GetFromJsonAsync
                            // receives an already completed task and reads its result.
                            await responseTask;
                        }
                        else
                        {
                            responseTask = _apiClient.GetAsync(TreeListSet?.RequestUri);
                        }
                    }
                    var obj = await apiHttpClient.GetFromJsonAsync<JsonResponse<RtReportExpandoDataResponseModel>>(responseTask);

                    // A null reply counts as failure through the ?? false.
                    if (obj?.IsSuccess ?? false)
                    {
                        // The raw rows pass through display-text handling, the report localization
                        // and the optional OnAddLocalizationInJsonList hook, in that order, before
                        // ExpandoDataHelper converts them.
                        var jsonData = obj?.Data?.Data;
                        //User Defined Information
                        ColumnEntryDisplayTextHelper.AddDisplayTextInJsonList(jsonData);

                        await DBLocalizationData.ReadLocalizationInListExpandoForReport(jsonData);
                        if (TreeListSet?.OnAddLocalizationInJsonList != null)
                        {
                            await TreeListSet.OnAddLocalizationInJsonList(jsonData);
                        }
                        DicColumnTypeCode = obj?.Data?.DicColumnTypeCode;

                        var expandoData = new ExpandoDataHelper(
                            jsonData,
                            obj?.Data?.DicColumnTypeCode);

                        //Fill in report
                        _reportDataForPrinting = expandoData.DataAsListDictionary;

                        // Column settings are built on the first load or when refreshColumnSetting
                        // is true; group and total summary settings are built only while still
                        // null, so a refresh with refreshColumnSetting true rebuilds columns but
                        // keeps the existing summaries.
                        if (LstTreeListColumnSetting == null || refreshColumnSetting)
                            LstTreeListColumnSetting = TreeListSet?.OnCreateColumnSetting?.Invoke(
                                expandoData.DataAsListDictionary, 
                                obj?.Data?.DicColumnTypeCode,  obj?.Data?.UserDefInfosSettings);
                        if (LstTreeListGroupSummarySetting == null)
                            LstTreeListGroupSummarySetting = TreeListSet?.OnCreateGroupSummarySetting?.Invoke(
                                expandoData.DataAsListDictionary, obj?.Data?.DicColumnTypeCode);
                        if (LstTreeListTotalSummarySetting == null)
                            LstTreeListTotalSummarySetting = TreeListSet?.OnCreateTotalSummarySetting?.Invoke(
                                expandoData.DataAsListDictionary, obj?.Data?.DicColumnTypeCode);

                        // The tree list gets its own copy of the expando rows; a null result
                        // leaves dataList null, which also disables layout saving.
                        dataList = expandoData.DataAsListExpando == null ? null : new List<ExpandoObject>(expandoData.DataAsListExpando);
                        jsonData = null;
                    }
                    else
                    {
                        // Same token-clearing redirect as in layout loading.
                        if (obj?.ErrorCode == HttpStatusCode.Unauthorized)
                        {
                            await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                            Navigation.NavigateTo("/redirectToLogin", true);
                        }
                        else
                        {
                            await PopupMessageBox.ShowError(responseTask, obj?.Message);
                        }
                    }
                    obj = null;
                }
                else
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                LOGFILE._LogToFile(ex);
                
                // Exceptions are logged and also shown to the user with the exception message
                // appended.
                await PopupMessageBox.ShowError(responseTask, $"{ADControlsRESX.ErrorOnLoadingData}, ERROR: {ex.Message}");
            }
            finally
            {
                // Calls made with onInitialized true request no re-render here.
                if (!onInitialized)
                {
                    StateHasChanged();
                }
            }
            // Reached after the finally block even when an exception was caught, but not when
            // TreeListSet is null, because that return leaves the method after the finally runs.
            RefreshVisibleCount(onInitialized);

            if (!onInitialized)
            {
                // A second render follows the visible-count refresh, then the previous selection
                // is reapplied to the reloaded rows.
                StateHasChanged();
                SetSelectedDataItems();
            }
        }

        protected override void OnCustomizeCellDisplayText(TreeListCustomizeCellDisplayTextEventArgs e)
        {
            // Each cell's text is replaced by the lookup ColumnEntryDic.Current gives for its
            // field name and current text.
            e.DisplayText = ColumnEntryDic.Current.CorrectDisplayText(e.FieldName, e.DisplayText);
        }

        /// <summary>
        /// In demo mode the return leaves the method, so neither the detail form nor the base save
        /// handler runs and e.Cancel is left as it was. Otherwise Store results decide the outcome:
        /// NotValid cancels the save, Successful reloads the list, and any other result does
        /// neither; the base handler runs whenever e.Cancel is still false, including after a
        /// logged exception.
        /// </summary>
        protected override async Task TreeList_EditModelSaving(TreeListEditModelSavingEventArgs e)
        {
            try
            {
                //Demo mode must NOT edit,return
                if (_detailDataInfo.DemoMode == true)
                    return;

                //first Store Detail Form
                if (GridTreeListSet?.FormDetailSet?.FormDetail != null)
                {
                    var formDetail = GridTreeListSet.FormDetailSet?.FormDetail as IFormDetailBase;
                    if (formDetail != null)
                    {
                        var storeReturn = await formDetail.Store();

                        if (storeReturn == TypeOfStoreResult.NotValid)
                        {
                            e.Cancel = true;
                        }
                        else if (storeReturn == TypeOfStoreResult.Successful)
                        {
                            //then load actual list
                            await LoadDataFromAPI();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOGFILE._LogToFile(ex);
            }
            if (e.Cancel == false)
            {
                await base.TreeList_EditModelSaving(e);
            }
        }

        /// <summary>
        /// Mirrors TreeList_EditModelSaving: demo mode skips everything including the base handler.
        /// A NotValid cancel result cancels, while a Successful one is followed by Store, whose
        /// NotValid result also cancels and whose Successful result reloads the list; the base
        /// handler runs only while e.Cancel remains false.
        /// </summary>
        protected override async Task TreeList_EditCanceling(TreeListEditCancelingEventArgs e)
        {
            try
            {
                //Demo mode must NOT edit,return
                if (_detailDataInfo.DemoMode == true)
                    return;

                if (GridTreeListSet?.FormDetailSet?.FormDetail != null)
                {
                    var detailForm = GridTreeListSet.FormDetailSet?.FormDetail;
                    var formDetail = detailForm as IFormDetailBase;
                    if (formDetail != null)
                    {
                        var cancelReturn = await formDetail.Cancel();

                        if (cancelReturn == TypeOfCancelResult.NotValid)
                        {
                            e.Cancel = true;
                        }
                        else if (cancelReturn == TypeOfCancelResult.Successful)
                        {
                            //save if needed
                            if (cancelReturn == TypeOfCancelResult.Successful)
                            {
                                var storeReturn = await formDetail.Store();

                                if (storeReturn == TypeOfStoreResult.NotValid)
                                {
                                    e.Cancel = true;
                                }
                                else if (storeReturn == TypeOfStoreResult.Successful)
                                {
                                    //then load actual list
                                    await LoadDataFromAPI();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOGFILE._LogToFile(ex);
            }
            if (e.Cancel == false)
            {
                await base.TreeList_EditCanceling(e);
            }
        }


        /// <summary>
        /// Rows are deleted only when a primary key name is configured, the row is a dictionary
        /// containing that key, and its value converts to a number above 0; a key value of 0 or
        /// less, or a missing key, does nothing. The base handler is never called from this
        /// override, and a failing Convert.ToInt64 is caught and logged.
        /// </summary>
        protected override async Task TreeList_DataItemDeleting(TreeListDataItemDeletingEventArgs e)
        {
            try
            {
                //Demo mode must NOT edit,return
                if (_detailDataInfo.DemoMode == true)
                    return;

                if (GridTreeListSet?.FormDetailSet?.PKName != null)
                {
                    if (e.DataItem is IDictionary<string, object> dataItem)
                    {
                        if (dataItem != null && dataItem.ContainsKey(GridTreeListSet.FormDetailSet.PKName))
                        {
                            var canDelete = true;
                            long pkID = Convert.ToInt64(dataItem[GridTreeListSet.FormDetailSet.PKName]);
                            if (pkID > 0)
                            {
                                // Without this hook the row is deleted without any confirmation.
                                if (TreeListSet?.OnDeleteGetConfirmReferencesMessage != null)
                                {
                                    // A non-empty references message asks for confirmation. Only
                                    // the Delete answer deletes.
                                    var confirmReferences = await TreeListSet.OnDeleteGetConfirmReferencesMessage(pkID);
                                    //Check dependencies exist in another table
                                    if (confirmReferences != String.Empty)
                                    {
                                        // The popup returns the caption of the pressed button, so
                                        // it is compared against the Delete caption.
                                        var dialog = await PopupMessageBox.Show(DRARIRAControlsRESX.DeleteConfirmation, confirmReferences,
                                                                                DRARIRAControlsRESX.Delete, DRARIRAPopupMessageBox.ButtonCancel);
                                        if (dialog != DRARIRAControlsRESX.Delete)
                                        {
                                            canDelete = false;
                                        }
                                    }
                                }

                                if (canDelete)
                                {
                                    await DeleteRow(pkID);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOGFILE._LogToFile(ex);
            }
        }

        /// <summary>
        /// Raised only after a successful delete, to show the deleted-data toast.
        /// </summary>
        [CascadingParameter] EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }
        /// <summary>
        /// Sends DELETE to RequestDeleteUri followed by a slash and the key, e.g. key 15 gives
        /// ".../15", and reads the reply through apiHttpClient.DeleteAsync.
        /// </summary>
        public async Task DeleteRow(long pkID)
        {
            if (_apiClient == null)
            {
                _apiClient = await apiHttpClient.GetAuthenticatedClient();
            }

            var responseTask = _apiClient.DeleteAsync($"{GridTreeListSet?.FormDetailSet?.RequestDeleteUri}/{pkID}");
            var response = await apiHttpClient.DeleteAsync(responseTask);

            // Success shows the toast and then reloads the list, so the deleted row disappears
            // from the tree.
            if (response?.IsSuccess == true)
            {
                await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments
                {
                    ShowDeletedDataSuccess = true
                });
                await LoadDataFromAPI();
            }
            else
            {
                // Same token-clearing redirect as the other API calls.
                if (response?.ErrorCode == HttpStatusCode.Unauthorized)
                {
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", true);
                }
                else if(response?.ErrorCode == 621)
                {
                    await PopupMessageBox.ShowWarning(string.Format(ADControlsRESX.MasterData_CanNotDelete, response?.Data?.ToString() ?? ""));
                    await LoadDataFromAPI();
                }
                else if (response?.ErrorCode == 642)
                {
                    await PopupMessageBox.ShowWarning(string.Format(ADControlsRESX.DataRow_CanNotDelete, response?.Data?.ToString() ?? ""));
                    await LoadDataFromAPI();
                }
                else
                {
                    await PopupMessageBox.ShowError(responseTask, response?.Message);
                }
            }
        }

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, the condition holds either when TreeListSet is
        /// set, one of the three open flags is true and ConnectedNodeID is non-empty, or when
        /// LogGroupID is non-empty on its own, even with TreeListSet null. Grid ids 408, 407 and
        /// 2007 never open anything. The target is "/{LogGroupID}" when LogGroupID is non-empty,
        /// else "/{ConnectedNodeType}/{ConnectedNodeID}", e.g. type "A" and id "7" give "/A/7". It
        /// is opened through the JavaScript open function with "_blank", a one-minute interop
        /// timeout, and the call wrapped in Task.Run.
        /// </summary>
        public override async Task OpenTree(bool ignoreGridSet = false)
        {
            //Decide to open Tree by Button or not
            if (TreeListSet != null &&
                (ignoreGridSet || TreeListSet.OpenTreeBtn || TreeListSet.OpenTreeEnbloc) &&
                (ConnectedNodeID != null && ConnectedNodeID != String.Empty) ||
                (LogGroupID != null && LogGroupID != String.Empty))
            {
                if (gridUISettingId != 408 && gridUISettingId != 407 && gridUISettingId != 2007)
                {
					var url = !String.IsNullOrEmpty(LogGroupID) ? $"/{LogGroupID}" : $"/{ConnectedNodeType}/{ConnectedNodeID}";

					await Task.Run(() => JSRuntimeReportTreeList.InvokeAsync<object>("open", TimeSpan.FromMinutes(1), new object[] { url, "_blank" }));
                }
            }
        }
        #endregion Overrides
    }
}
