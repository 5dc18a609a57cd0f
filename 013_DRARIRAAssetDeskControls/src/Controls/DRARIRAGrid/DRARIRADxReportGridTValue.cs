/*
 * Shows report rows in a generic grid and saves each user's grid layout through a REST API. Rows
 * come either from the endpoint described by GridSet or from the MyDataSource parameter. Either
 * way they are turned into a DataTable and a dynamic list, which feed printing and the column and
 * summary setting callbacks. The layout is read by gridUISettingId when the grid auto-loads and
 * written back on auto-save, and userGridSettingId carries the stored record between the two.
 * Edit, cancel and delete events first go through an optional detail form and then reach the base
 * grid. An Unauthorized answer always clears the stored token and forces a reload to the login
 * route.
 */
#pragma warning disable BL0007
#pragma warning disable CS0246, CA2242, CS1998, CA1863, CS8602
#pragma warning disable CA2007
#pragma warning disable CA2100

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text;
using System.Threading.Tasks;
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Logging;
using DRARIRA.AssetDesk.Controls.Resources;
using DRARIRA.CommonFunct.Classes;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using DRARIRA.Controls.Controls.DRARIRADxBase;
using DRARIRA.Controls.Controls.DRARIRAGrid;
using DRARIRA.Controls.Resources;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using Newtonsoft.Json;
using static DRARIRA.AssetDesk.Controls.Logging.LogToFileAssetDeskControls;

namespace DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid
{
    /// <summary>
    /// Generic over the row type TValue; dataList, gridUISettingId, userGridSettingId and
    /// useExternalDataSource come from the base grid and are shared by every method here.
    /// </summary>
    public class DRARIRADxReportGridTValue<TValue> : DRARIRADxGridControlTValue<TValue>
    {
        /// <summary>
        /// Two IJSRuntime properties are injected: this one is used only by OpenTree to open a
        /// browser tab, and JsRuntime is used to remove the access token.
        /// </summary>
        [Inject] private IJSRuntime JSRuntimeReportGrid { get; set; }
        [Inject] private DictionaryHelper DBDictionary { get; set; }
        [Inject] private LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject] private NavigationManager Navigation { get; set; }
        /// <summary>
        /// Supplies the authenticated HttpClient and the helpers that await a pending request and
        /// parse it into a JsonResponse.
        /// </summary>
        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }
        [Inject] private IJSRuntime JsRuntime { get; set; }
        /// <summary>
        /// Created lazily by whichever API method runs first, then reused for the component's
        /// lifetime; every caller checks for null before creating it.
        /// </summary>
        private HttpClient? _apiClient = null;
        
        /// <summary>
        /// Dialog um eine Fehlermeldung anzuzeigen.
        /// </summary>
        [CascadingParameter] private DRARIRAPopupMessageBox PopupMessageBox { get; set; }
        
        #region "Grid-Methoden"

        /// <summary>
        /// Layout vom Grid beim ersten Laden vom API laden und zuweisen, Methode des Grids überschreiben.
        /// </summary>
        /// <param name="e">Generic-Argumente vom Grid</param>
        protected override async Task Grid_LayoutAutoLoading(GridPersistentLayoutEventArgs e)
        {
            // von übergeordneter Control-Level aus ausführen
            await base.Grid_LayoutAutoLoading(e);

            // A gridUISettingId of 0 means there is no key to store a layout under, so the layout
            // the base already applied stays as it is.
            if (gridUISettingId != 0)
            {
                try
                {
                    if (_apiClient == null)
                        _apiClient = await apiHttpClient.GetAuthenticatedClient();

                    // The request is started but not awaited here; GetFromJsonAsync awaits and
                    // parses it, and the same task is handed to ShowError so the popup can report
                    // the HTTP response.
                    Task<HttpResponseMessage> result =
                        _apiClient.GetAsync($"ADW_UserGridSetting/grid/{gridUISettingId}");

                    var apiResponse =
                        await apiHttpClient.GetFromJsonAsync<JsonResponse<ADW_UserGridSettingIOModel?>?>(result);

                    // Comparing with true makes a null response count as a failure and go to the
                    // else branch.
                    if (apiResponse?.IsSuccess == true)
                    {
                        if (apiResponse.Data != null)
                        {
                            // Setting holds the JSON stored by Grid_LayoutAutoSaving, and a null
                            // becomes an empty string. Keeping ADW_UserGridSettingID lets the next
                            // save send the same record id.
                            e.Layout = JsonConvert.DeserializeObject<GridPersistentLayout>(apiResponse.Data.Setting ?? string.Empty);
                            userGridSettingId = apiResponse.Data.ADW_UserGridSettingID;
                        }
                        else
                        {
                            // With no stored layout for this grid, the columns are fitted to their
                            // content as a first default.
                            e.Grid.AutoFitColumnWidths();
                        }
                    }
                    else
                    {
                        // forceLoad makes the browser reload the page instead of routing on the
                        // client, so the removed token takes effect.
                        if (apiResponse != null && apiResponse.ErrorCode == HttpStatusCode.Unauthorized)
                        {
                            await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                            Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
                        }
                        else
                        {
                            // apiResponse may be null here, so the popup can receive a null
                            // message along with the raw request task.
                            await PopupMessageBox.ShowError(result, apiResponse?.Message);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Fehler loggen ...
                    LOGFILE._LogToFile(ex);
                }
            }
        }
        
        /// <summary>
        /// Layout vom Grid speichern bzw. aktualisieren wenn es schon gibt über API-Server, Methode des Grids überschreiben.
        /// </summary>
        /// <param name="e">Generic-Argumente vom Grid</param>
        protected override async Task Grid_LayoutAutoSaving(GridPersistentLayoutEventArgs e)
        {
            // Saving waits until data is loaded, the layout has at least one column and a grid key
            // exists, so an empty layout is not sent before the rows arrive.
            if (dataList != null && e.Layout.Columns.Count > 0 && gridUISettingId != 0)
            {
                try
                {
                    // The string is written with System.Text.Json but read back with JsonConvert
                    // in Grid_LayoutAutoLoading, so the format must stay readable by both.
                    string stringEncoded = System.Text.Json.JsonSerializer.Serialize(e.Layout);

                    // userGridSettingId is the id from the last load or save, and 0 if neither has
                    // produced one yet.
                    ADW_UserGridSettingIOModel layoutModel = new ADW_UserGridSettingIOModel()
                    {
                        GridID = gridUISettingId,
                        Setting = stringEncoded,
                        ADW_UserGridSettingID = userGridSettingId
                    };

                    if (_apiClient == null)
                        _apiClient = await apiHttpClient.GetAuthenticatedClient();
                    
                    var resultPut = await _apiClient.PutAsJsonAsync(
                        $"ADW_UserGridSetting", layoutModel);
                    
                    if (resultPut.IsSuccessStatusCode)
                    {
                        var jsonPut = await resultPut.Content.ReadAsStringAsync();
                        var apiResponsePut =
                            JsonConvert.DeserializeObject<JsonResponse<string>>(jsonPut);

                        if (apiResponsePut?.Data != null)
                        {
                            // Data holds the record id as text. long.Parse throws on anything
                            // non-numeric, the empty catch absorbs it, and the previous id is
                            // kept.
                            userGridSettingId = long.Parse(apiResponsePut.Data);
                        }
                    }
                    else
                    {
                        // A failed status is only written to the console; the user sees no popup.
                        Console.WriteLine("There was an error! " + resultPut.ReasonPhrase);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        #endregion
        
        /// <summary>
        /// Reads and writes the same list the grid renders. Unlike MyDataSource, setting it neither
        /// refreshes the visible count nor switches to external data.
        /// </summary>
        public IList<TValue>? CurrentDataList
        {
            get => this.dataList;
            set => this.dataList = value;
        }

        /// <summary>
        /// When true, null values assigned to MyDataSource are ignored and the current list stays.
        /// </summary>
        [Parameter]
        public bool UseMyDataSourceOnlyIfSet { get; set; }
        
        /// <summary>
        /// Set-only parameter. With UseMyDataSourceOnlyIfSet false, assigning null clears dataList
        /// and still marks the source as external.
        /// </summary>
        [Parameter]
        public IList<TValue>? MyDataSource
        {
            set
            {
                if (value != null || UseMyDataSourceOnlyIfSet == false)
                {
                    this.dataList = value;
                    
                    RefreshVisibleCount(true);

                    // Once this flag is set, LoadDataFromAPI stops requesting rows and only
                    // rebuilds the print data and settings from dataList.
                    this.useExternalDataSource = true;
                }
            }
        }

        public Dictionary<string, TypeCode>? DicColumnTypeCode { get; set; }
        
        /// <summary>
        /// Methode, um die Daten vom API-Server abzurufen und im Grid anzuzeigen
        /// </summary>
        public override async Task LoadDataFromAPI(bool onInitialized = false, bool refreshColumnSetting = false)
        {
            // wenn keine Grid-Einstellungen da sind, dann nicht zulassen ...
            if (this.GridSet != null)
            {
                // Declared outside the try so the catch can pass the request to ShowError; it
                // stays null if the failure happens before any request starts.
                Task<HttpResponseMessage>? result = null;

                try
                {
                    DataTable? dt = null;

                    if (this.useExternalDataSource == false)
                    {
                        if (_apiClient == null)
                            _apiClient = await apiHttpClient.GetAuthenticatedClient();

                        // Post über die BODY übergeben ...
                        if (this.GridSet?.RequestParametersForFilter != null)
                        {
                            // The request shape is chosen in order: RequestParametersForFilter as
                            // a JSON POST body, else PostBody as a POST, else a GET. If both
                            // bodies are set, the filter parameters win.
                            result =
                                _apiClient
                                    .PostAsJsonAsync(this.GridSet?.RequestUri,
                                        this.GridSet?.RequestParametersForFilter);
                        }
                        // Post mit der Payload für den Query ...
                        else if(this.GridSet?.PostBody != null)
                        {
                            // PostBody is serialized with Newtonsoft, so its attributes and
                            // settings decide the JSON sent, encoded as UTF-8.
                            HttpContent? httpContent = new StringContent(
                                JsonConvert.SerializeObject(
                                    this.GridSet?.PostBody
                                )
                                , Encoding.UTF8
                                , "application/json");

                            result = _apiClient.PostAsync(this.GridSet?.RequestUri, httpContent);
                            await result;
                        }
                        // Download über die gesetzte REST-Webapi ...
                        else
                        {
                            result = _apiClient.GetAsync(this.GridSet?.RequestUri);
                        }

                        // The response payload is parsed as a list of TValue, the same row type
                        // the grid is typed with.
                        var apiResponse = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<TValue>?>?>(result);

                        if (apiResponse?.IsSuccess == true)
                        {
                            // lCol is null when the response has no Data, and the enrichment steps
                            // below receive that null as well.
                            List<TValue>? lCol = apiResponse?.Data;

                            // Hinzufügen von den Spalten, die über die DB als DisplayText angezeigt werden müssen
                            ColumnEntryDisplayTextHelper.AddDisplayTextInTypedList(lCol);

                            // Lesen und Einfügen von Lokalisierungen der Tabelleneinträge aus der DB
                            await DBLocalizationData.ReadLocalizationInTypedListForReport(lCol);

                            // Wenn der Aufruf für die Lokalisierung gesetzt wurde, dann diesen noch aufrufen ...
                            if (this.GridSet?.OnAddLocalizationInTypedList != null)
                                await this.GridSet.OnAddLocalizationInTypedList(lCol?.Cast<object>().ToList());

                            // dataList is assigned only after the display-text and localization
                            // steps have run. The print list is reset so that a list rebuilt below
                            // never mixes with stale data.
                            this.dataList = lCol;
                            this._reportDataForPrinting = null;
                        }
                        else
                        {
                            // Failures are handled the same way as when loading the layout:
                            // Unauthorized ends the session, and anything else shows the response
                            // message.
                            if (apiResponse != null && apiResponse.ErrorCode == HttpStatusCode.Unauthorized)
                            {
                                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                                Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
                            }
                            else
                            {
                                await PopupMessageBox.ShowError(result, apiResponse?.Message);
                            }
                        }
                    }

                    // This runs for API rows and for external rows alike. If dataList is null, dt
                    // stays null and both the print list and the type-code dictionary are built
                    // from nothing.
                    if (dataList != null)
                    {
                        dt = ListConverter.ToDataTable(dataList.ToList());
                        this._reportDataForPrinting = ListConverter.ToListDynamic(dt);
                    }

                    // Column settings are built on the first load, or again when
                    // refreshColumnSetting is true. Group and total summaries below are built only
                    // while still null, so LoadDataFromAPI(refreshColumnSetting: true) rebuilds
                    // the columns but keeps the summaries.
                    if (this.LstGridColumnSetting == null 
                        || refreshColumnSetting)
                    {
                        this.LstGridColumnSetting = 
                            this.GridSet?.OnCreateColumnSetting?.Invoke(
                                this._reportDataForPrinting,
                                ListConverter.ToDicTypeCode(dt),
                                null
                            );
                    }

                    // Toolbar für Gruppenübersicht ...
                    if (this.LstGridGroupSummarySetting == null)
                        this.LstGridGroupSummarySetting =
                            this.GridSet?.OnCreateGroupSummarySetting?.Invoke(this._reportDataForPrinting,
                                ListConverter.ToDicTypeCode(dt));

                    // Toolbar für Gesamtübersicht ...
                    if (this.LstGridTotalSummarySetting == null)
                        this.LstGridTotalSummarySetting =
                            this.GridSet?.OnCreateTotalSummarySetting?.Invoke(this._reportDataForPrinting,
                                ListConverter.ToDicTypeCode(dt));

                    // Child data for detail rows is recomputed on every load from the current
                    // dataList, including when the list is null.
                    if (this.GridSet?.GridSetDetailRowTemplate?.OnGetGridChildData != null)
                    {
                        this.GridSet.GridSetDetailRowTemplate.GridSetDetailRowData =
                            this.GridSet.GridSetDetailRowTemplate.OnGetGridChildData?.Invoke(this.dataList);
                    }
                    
                    dt = null;
                }
                catch (Exception ex)
                {
                    // The user sees the localized loading error with the exception text appended,
                    // and result may still be null at this point.
                    LOGFILE._LogToFile(ex);
                    await PopupMessageBox.ShowError(result, DRARIRA.AssetDesk.Controls.Resources.ADControlsRESX.ErrorOnLoadingData + ", ERROR: " + ex.Message);
                }
                finally
                {
                    // In the finally, so a re-render is requested even after an error, except when
                    // the caller passed onInitialized.
                    if (!onInitialized)
                        this.StateHasChanged();
                }
            
                // Runs after the try/finally, so the visible count is refreshed even when loading
                // failed.
                RefreshVisibleCount(onInitialized);
            
                // Outside initialization, a second re-render is requested and then selected items
                // are set against the new list.
                if (!onInitialized)
                {
                    this.StateHasChanged();

                    // nach dem Selektieren von Items nachsehen ...
                    this.SetSelectedDataItems();
                }
            }
        }
        
        /// <summary>
        /// Wenn eine Zahl gesetzt wird, dann wird with 0.000000000 umgewandelt, daher wird hier referenziert empfangen.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnCustomizeCellDisplayText(GridCustomizeCellDisplayTextEventArgs e)
        {
            // Runs for every rendered cell and passes each field name and its current text to
            // ColumnEntryDic.Current, so the work done there must stay cheap.
            e.DisplayText = ColumnEntryDic.Current.CorrectDisplayText(e.FieldName, e.DisplayText);
        }
        
        /// <summary>
        /// Reflection predicate comparing property names exactly (case-sensitive) with
        /// FormDetailSet.PKName. It is only called from Grid_DataItemDeleting after PKName was
        /// checked.
        /// </summary>
        private bool FindDetailPKName(System.Reflection.PropertyInfo x)
        {
            return x.Name == this.GridTreeListSet.FormDetailSet.PKName;
        }
        
        #region "Speichern, Editieren und Löschen"
        
        /// <summary>
        /// Überschreiben vom Speichervorgang des Grids.
        /// </summary>
        /// <param name="e">Generic-Argumente vom Grid</param>
        protected override async Task Grid_EditModelSaving(GridEditModelSavingEventArgs e)
        {
            try
            {
                // This return leaves the whole method, so in demo mode neither OnDataItemEdit nor
                // the base save runs.
                if (this._detailDataInfo.DemoMode)
                    return;

                // prüfen, ob es ein Formular gibt ...
                if (this.GridTreeListSet?.FormDetailSet?.FormDetail != null)
                {
                    DRARIRA.Controls.Classes.IFormDetailBase? edit =
                        this.GridTreeListSet.FormDetailSet?.FormDetail as DRARIRA.Controls.Classes.IFormDetailBase;

                    if (edit != null)
                    {
                        // FailedNoDeleteInformation vetoes the grid save and DoneAddOrEdit reloads
                        // the rows first. Any other result leaves e.Cancel false, and saving
                        // continues.
                        var result = await edit.Store();

                        switch (result)
                        {
                            case DRARIRA.Controls.Classes.TypeOfStoreResult.FailedNoDeleteInformation:
                                e.Cancel = true;
                                break;
                            case DRARIRA.Controls.Classes.TypeOfStoreResult.DoneAddOrEdit:
                                await this.LoadDataFromAPI();
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception here is only logged. e.Cancel keeps its value, so OnDataItemEdit
                // and the base save still run.
                LOGFILE._LogToFile(ex);
            }

            // Runs after the detail form stored its data and the list was possibly reloaded, so
            // OnDataItemEdit sees that state.
            if (e.Cancel == false)
            {
                // für das tatsächliche Einfügen oder Ändern noch aufrufen ...
                if (this.GridSet?.OnDataItemEdit != null)
                    await this.GridSet.OnDataItemEdit(e.DataItem);

                // basic-Methode vom DRARIRAGrid für das Abspeichern noch aufrufen ...
                await base.Grid_EditModelSaving(e);
            }
        }
        
        /// <summary>
        /// Überschreiben von Abbrechen beim Editieren des Grids.
        /// </summary>
        /// <param name="e">Generic-Argumente vom Grid</param>
        protected override async Task Grid_EditCanceling(GridEditCancelingEventArgs e)
        {
            try
            {
                // In demo mode the method returns early, so base.Grid_EditCanceling is never
                // called.
                if (this._detailDataInfo.DemoMode)
                    return;

                // prüfen, ob es ein Formular gibt ...
                if (this.GridTreeListSet?.FormDetailSet?.FormDetail != null)
                {
                    DRARIRA.Controls.Classes.IFormDetailBase? edit =
                        this.GridTreeListSet.FormDetailSet?.FormDetail as DRARIRA.Controls.Classes.IFormDetailBase;

                    // auf das Abbrechen prüfen ...
                    if (edit != null)
                    {
                        // False keeps the grid in edit mode by setting e.Cancel. True stores the
                        // form before leaving edit mode. Any other value continues without
                        // storing.
                        var status = await edit.Cancel();

                        switch (status)
                        {
                            case TypeOfCancelResult.False:
                                e.Cancel = true;
                                break;

                            case TypeOfCancelResult.True:
                            {
                                if (status == TypeOfCancelResult.True)
                                {
                                    // zum Löschen vorbereiten ...
                                    var r = await edit.Store();

                                    switch (r)
                                    {
                                        case DRARIRA.Controls.Classes.TypeOfStoreResult.FailedNoDeleteInformation:
                                            e.Cancel = true;
                                            break;
                                        case TypeOfStoreResult.DoneAddOrEdit:
                                            await this.LoadDataFromAPI();
                                            break;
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
                LOGFILE._LogToFile(ex);
            }

            if (e.Cancel == false)
            {
                // The base cancel runs only when neither the form's cancel step nor its store step
                // vetoed it.
                await base.Grid_EditCanceling(e);
            }
        }

        /// <summary>
        /// Überschreiben vom Löschen einer Zeile des Grids.
        /// Die Methode ermittelt über das Primärschlüssel-Feld vom Detailformular die ID der Zeile
        /// und löscht den Datensatz, bei externer Datenquelle wird die Zeile nur aus der Liste entfernt.
        /// </summary>
        /// <param name="e"></param>
        protected override async Task Grid_DataItemDeleting(GridDataItemDeletingEventArgs e)
        {
            try
            {
                // Without demo mode off and a PKName, no row can be identified, so nothing is
                // deleted and the row stays.
                if (_detailDataInfo.DemoMode || GridTreeListSet?.FormDetailSet?.PKName == null)
                    return;

                bool deleteRow = false;
                long ID = 0;
                
                if ( e.DataItem is TValue _item )
                {
                    // Lese den Namen des PKs aus der Detailform (Parameter) ...
                    var x = _item.GetType().GetProperties().Where(FindDetailPKName).FirstOrDefault();
                    if (x == null)
                        return;
                    
                    // prüfen, ob es den Parameter gibt ...
                    if(x?.GetValue(_item) == null)
                        return;

                    deleteRow = true;

                    // Wert empfangen ...
                    var value = x?.GetValue(_item);
                    // Convert.ToInt64 accepts numeric types and numeric strings, so an int 17
                    // becomes 17. Other values throw and are logged by the catch below.
                    ID = Convert.ToInt64(value);
                                     
                    // Only a positive ID goes to the API. With 0 or less no request is made, and
                    // only an external data source has the row taken out of its list.
                    if (ID > 0)
                    {
                        if (this.GridSet?.OnDeleteGetConfirmReferencesMessage != null)
                        {
                            // An empty string means no confirmation is needed, and the delete goes
                            // ahead without a prompt. Any other text is shown in the confirmation
                            // popup.
                            string resultCancel = await this.GridSet.OnDeleteGetConfirmReferencesMessage(ID);
                            if (resultCancel != String.Empty)
                            {
                                string? response =
                                    await PopupMessageBox.Show(DRARIRAControlsRESX.DeleteConfirmation,
                                        resultCancel,
                                        DRARIRAControlsRESX.Delete,
                                        DRARIRAPopupMessageBox.ButtonCancel);

                                // Only the Delete button confirms the delete. Closing the popup in
                                // any other way keeps the row.
                                if (response != DRARIRAControlsRESX.Delete)
                                {
                                    deleteRow = false;
                                }
                            }
                        }
                        
                        if (deleteRow)
                        {
                            // OnDataItemDelete runs before the API delete, so it has already run
                            // even if the server later refuses.
                            if(this.GridSet?.OnDataItemDelete != null)
                                await this.GridSet.OnDataItemDelete(_item);

                            await DeleteRow(ID);
                        }
                    }
                    else
                    {
                        if (this.useExternalDataSource)
                        {
                            if (this.GridSet?.OnDataItemDelete != null)
                                await this.GridSet.OnDataItemDelete(_item);
                        
                            this.dataList?.Remove(_item);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged; the grid event is not cancelled.
                LOGFILE._LogToFile(ex);
            }
        }

        /// <summary>
        /// Receives the toast request that reports a successful deletion.
        /// </summary>
        [CascadingParameter]
        EventCallback<DRARIRA.Controls.Controls.Common.DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }

        /// <summary>
        /// Deletes by appending the id to RequestDeleteUri: "api/Asset" and 42 give "api/Asset/42",
        /// and a null URI gives "/42". After any handled result the rows are reloaded, except for
        /// Unauthorized and unknown errors.
        /// </summary>
        public async Task DeleteRow( long pkID )
        {
            if (_apiClient == null)
                _apiClient = await apiHttpClient.GetAuthenticatedClient();

            var response2 = 
                _apiClient.DeleteAsync(this.GridTreeListSet?.FormDetailSet?.RequestDeleteUri + $"/{pkID}");

            // The helper awaits the pending request and parses it into a JsonResponse whose
            // ErrorCode and Data are checked below.
            var apiResponse = await apiHttpClient.DeleteAsync(response2);

            if (apiResponse?.IsSuccess == true)
            {
                // The toast is shown before the reload, so it appears even if reloading then
                // fails.
                await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments()
                    { ShowDeletedDataSuccess = true });

                await this.LoadDataFromAPI();
            }
            else
            {
                if (apiResponse != null && apiResponse.ErrorCode == HttpStatusCode.Unauthorized)
                {
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
                }
                else if (apiResponse != null && apiResponse.ErrorCode == 621)
                {
                    await PopupMessageBox.ShowWarning(string.Format(ADControlsRESX.MasterData_CanNotDelete ,apiResponse?.Data?.ToString() ?? "" ));
                    await this.LoadDataFromAPI();
                }
                else if (apiResponse != null && apiResponse.ErrorCode == 642)
                {
                    await PopupMessageBox.ShowWarning(string.Format(ADControlsRESX.DataRow_CanNotDelete ,apiResponse?.Data?.ToString() ?? "" ));
                    await this.LoadDataFromAPI();
                }
                else
                {
                    await PopupMessageBox.ShowError(response2, apiResponse?.Message);
                }
            }
        }
        #endregion

        /// <summary>
        /// Opens a new browser tab when LogGroupID is set, or when GridSet allows it
        /// (ignoreGridSet, OpenTreeBtn or OpenTreeEnbloc) and ConnectedNodeID is set. In both cases
        /// gridUISettingId must not be one of the three listed values.
        /// </summary>
        public override async Task OpenTree(bool ignoreGridSet = false)
        {
            // is eh nur ein TableView ...
            if (((this.GridSet != null && 
                  (ignoreGridSet || this.GridSet.OpenTreeBtn || this.GridSet.OpenTreeEnbloc) && 
                  (this.ConnectedNodeID != null && this.ConnectedNodeID != String.Empty))
                 || (this.LogGroupID != null && this.LogGroupID != String.Empty)
                ) &&
                (this.gridUISettingId != 408 && this.gridUISettingId != 407 && this.gridUISettingId != 2007)
               )
            {
                // LogGroupID takes precedence; without it, type "Room" and node "5" give
                // "/Room/5".
                string url = (this.LogGroupID != null && this.LogGroupID != String.Empty) ? $"/{this.LogGroupID}" : $"/{this.ConnectedNodeType}/{this.ConnectedNodeID}";
                // Calls the browser's window.open with the URL and "_blank" under a one-minute
                // timeout; the returned object is not used.
                object r = await Task.Run(() => this.JSRuntimeReportGrid.InvokeAsync<object>("open", TimeSpan.FromMinutes(1),
                    url,
                    "_blank"));
            }
        }

        /// <summary>
        /// The base grid is rendered first and then followed by a style block. It stops
        /// gridChild-class cells from growing wider than their content or wrapping, and sets the
        /// horizontal and vertical scrollbar thumbs to 4px.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            base.BuildRenderTree(__builder);
            __builder.AddMarkupContent(0, "<style>\r\n    .gridChild-class {\r\n        width: min-content !important;\r\n        white-space: nowrap !important;\r\n    }\r\n\r\n    .dxbl-scroll-viewer > .dxbl-scroll-viewer-hor-scroll-bar > .dxbl-scroll-viewer-scroll-thumb{\r\n        height: 4px !important;\r\n    }\r\n\r\n    .dxbl-scroll-viewer > .dxbl-scroll-viewer-vert-scroll-bar > .dxbl-scroll-viewer-scroll-thumb {\r\n        width: 4px !important;\r\n    }\r\n</style>");
        }
    }
}
