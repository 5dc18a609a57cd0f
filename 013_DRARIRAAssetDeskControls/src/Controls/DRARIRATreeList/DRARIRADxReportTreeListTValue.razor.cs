/*
 * A generic DevExpress Blazor tree list that gets its rows either from an API request described by
 * TreeListSet or from a list handed in through MyDataSource, and keeps each user's column layout
 * on the server under gridUISettingId. After every load the rows are turned into a DataTable, and
 * that table feeds the printable dynamic list and the callbacks that build column and summary
 * settings. Edit saving, edit cancelling and row deleting go through the form detail and the
 * delete endpoint, and then call LoadDataFromAPI again to refresh. Every API call shares one
 * lazily created authenticated HttpClient. An Unauthorized reply always clears the stored access
 * token and forces a full page load of the login redirect.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.CommonFunct.Classes;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using DRARIRA.Controls.Controls.DRARIRADxBase;
using DRARIRA.Controls.Controls.DRARIRATreeList;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using System.Linq.Expressions;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Reflection;
using System.Data;
using Newtonsoft.Json;
using Microsoft.JSInterop;
using System.Threading.Tasks.Dataflow;
using DRARIRA.AssetDesk.API.Core;
using DRARIRA.AssetDesk.API.Core.Response;
using System.Net.Http.Headers;
using Microsoft.AspNetCore.Mvc;
using Blazored.LocalStorage;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Logging;

namespace DRARIRA.AssetDesk.Controls.Controls.DRARIRATreeList;

/// <summary>
/// The DRARIRADxReportTreeListTValue class is a generic DevExpress TreeList component that loads its data from the API.
/// </summary>
/// <typeparam name="TValue">Specifies the type of objects the DRARIRATreeList component binds to.</typeparam>
public partial class DRARIRADxReportTreeListTValue<TValue> : DRARIRADxTreeListControlTValue<TValue>
{
    /// <summary>
    /// Created by GetAuthenticatedClient the first time any method needs it and reused afterwards,
    /// so every caller checks for null first.
    /// </summary>
    private HttpClient? _apiClient;

    /// <summary>
    /// The ancestor component must supply this, because every error path calls it with the
    /// null-forgiving operator.
    /// </summary>
    [CascadingParameter] DRARIRAPopupMessageBox? PopupMessageBox { get; set; }

    /// <summary>
    /// Used only by OpenTree to call the browser's open function, while JsRuntime below removes the
    /// local storage token.
    /// </summary>
    [Inject] private IJSRuntime JSRuntimeReportTreeList { get; set; } = default!;
    [Inject] private DictionaryHelper DBDictionary { get; set; } = default!;
    [Inject] private LocalizationDataHelper DBLocalizationData { get; set; } = default!;
    [Inject] private NavigationManager Navigation { get; set; } = default!;
    [Inject] private ApiHttpClientFactory apiHttpClient { get; set; } = default!;
    [Inject] private IJSRuntime JsRuntime { get; set; } = default!;


    /// <summary>
    /// Runs the base loader first and only asks the server when gridUISettingId is nonzero. A
    /// stored setting becomes the layout and its record id is kept so later saves update the same
    /// record. A successful reply with no data auto-fits the columns instead. Exceptions are logged
    /// to file and never shown to the user.
    /// </summary>
    protected override async Task TreeList_LayoutAutoLoading(TreeListPersistentLayoutEventArgs e)
    {
        try
        {
            await base.TreeList_LayoutAutoLoading(e);
            if (gridUISettingId != 0)
            {
                Task<HttpResponseMessage> response;

                if (_apiClient == null) _apiClient = await this.apiHttpClient!.GetAuthenticatedClient();

                // The request is started without awaiting it, and the pending task is handed to
                // the factory's GetFromJsonAsync, which produces the typed JsonResponse.
                response = _apiClient!.GetAsync(
                        $"ADW_UserGridSetting/grid/{gridUISettingId}");

                JsonResponse<ADW_UserGridSettingIOModel>? result = await this.apiHttpClient!.GetFromJsonAsync<JsonResponse<ADW_UserGridSettingIOModel>>(response);

                if (result?.IsSuccess == true)
                {
                    if (result!.Data != null)
                    {
                        e.Layout = JsonConvert.DeserializeObject<TreeListPersistentLayout>(result.Data.Setting ?? string.Empty);
                        // Kept so that TreeList_LayoutAutoSaving sends this id and updates the
                        // loaded record.
                        userGridSettingId = result.Data!.ADW_UserGridSettingID;
                    }
                    else
                    {
                        e.TreeList.AutoFitColumnWidths();
                    }
                }
                else if (result?.ErrorCode == HttpStatusCode.Unauthorized)
                {
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    // Passing true forces a full page load instead of client-side routing.
                    Navigation.NavigateTo("/redirectToLogin", true);
                } else
                    await PopupMessageBox!.ShowError(response!, result?.Message!);
            }
        }
        catch (Exception ex)
        {
            DRARIRA.AssetDesk.Controls.Logging.LogToFileAssetDeskControls.LOGFILE._LogToFile(ex);
        }
    }

    /// <summary>
    /// Saves only once data has loaded, the layout has at least one column and a grid id is set. It
    /// uses System.Text.Json, and the loader reads the string back with JsonConvert. Any exception,
    /// including long.Parse failing on a non-numeric reply, is swallowed by the empty catch. A
    /// non-success status only writes to the console.
    /// </summary>
    protected override async Task TreeList_LayoutAutoSaving(TreeListPersistentLayoutEventArgs e)
    {
        try
        {
            if (dataList != null && e.Layout.Columns.Count > 0 && gridUISettingId != 0)
            {
                // Serialize layout data object to JSON string.
                string layoutString = System.Text.Json.JsonSerializer.Serialize(e.Layout);
                // ADW_UserGridSettingID is 0 until a load or a save has supplied a record id.
                ADW_UserGridSettingIOModel? layoutModel = new()
                {
                    GridID = gridUISettingId,
                    Setting = layoutString,
                    ADW_UserGridSettingID = userGridSettingId
                };

                if (_apiClient == null) _apiClient = await this.apiHttpClient!.GetAuthenticatedClient();

                var httpResponseMessage = await _apiClient.PutAsJsonAsync($"ADW_UserGridSetting", layoutModel);

                if (!httpResponseMessage.IsSuccessStatusCode)
                {
                    System.Console.WriteLine("There was an error! " + httpResponseMessage.ReasonPhrase);
                    return;
                }

                var json = await httpResponseMessage.Content.ReadAsStringAsync();
                JsonResponse<string>? storeResult = JsonConvert.DeserializeObject<JsonResponse<string>>(json);
                if (storeResult?.Data != null)
                {
                    // The id the server returns is stored so the next automatic save targets the
                    // same record, for example "15" becomes 15.
                    userGridSettingId = long.Parse(storeResult.Data);
                }

                layoutModel = null;
            }
        }
        catch
        { }
    }

    /// <summary>
    /// Reads and writes dataList directly, and unlike MyDataSource it neither refreshes the counts
    /// nor switches to external mode.
    /// </summary>
    public IList<TValue>? CurrentDataList { get => this.dataList; set => this.dataList = value; }

    [Parameter] public bool UseMyDataSourceOnlyIfSet { get; set; } = false;

    /// <summary>
    /// A setter-only parameter. Any accepted assignment replaces the rows, refreshes the visible
    /// count and sets useExternalDataSource, after which LoadDataFromAPI no longer fetches. For
    /// example, null with UseMyDataSourceOnlyIfSet false clears dataList and still switches to
    /// external mode.
    /// </summary>
    [Parameter]
    public IList<TValue>? MyDataSource
    {
        set
        {
            {
                // Als value null is en UseMyDataSourceOnlyIfSet true is, niet worden gezet en en doorgaan met if
                if (!(value == null && UseMyDataSourceOnlyIfSet))
                    {
                    this.dataList = value;
                    this.RefreshVisibleCount(true);
                    this.useExternalDataSource = true;
                }
            }
        }
    }

    public Dictionary<string, TypeCode>? DicColumnTypeCode { get; set; }

    /// <summary>
    /// Does nothing when TreeListSet is null. In API mode it picks the request in this order:
    /// RequestParametersForFilter as a JSON POST, then PostBody serialized with Newtonsoft as a
    /// POST, otherwise a GET of RequestUri. Both modes then rebuild the DataTable, the print data
    /// and any missing settings. It renders only when not called during initialization.
    /// </summary>
    public override async Task LoadDataFromAPI(bool onInitialized = false, bool refreshColumnSetting = false)
    {
        Task<HttpResponseMessage>? response = null;

        if (this.TreeListSet is not null)
        {
            DataTable? dt = null;

            try
            {
                if (!this.useExternalDataSource)
                {
                    if (_apiClient == null) _apiClient = await this.apiHttpClient!.GetAuthenticatedClient();

                    if (this.TreeListSet?.RequestParametersForFilter != null)
                    {
                        response = _apiClient!.PostAsJsonAsync(
                            this.TreeListSet?.RequestUri,
                            this.TreeListSet?.RequestParametersForFilter);
                    }
                    else
                    {
                        if (this.TreeListSet != null && this.TreeListSet?.PostBody != null)
                        {
                            var jsonContent = new StringContent(JsonConvert.SerializeObject
                                (this.TreeListSet?.PostBody), Encoding.UTF8, "application/json");
                            // This POST is awaited here and its task is also passed on below,
                            // where awaiting the finished task again just returns its response.
                            await (response = _apiClient!.PostAsync(
                            this.TreeListSet?.RequestUri, jsonContent));
                        }
                        else
                        {
                            response = _apiClient!.GetAsync(
                            this.TreeListSet?.RequestUri);
                        }
                    }

                    JsonResponse<List<TValue>>? result = await this.apiHttpClient!.GetFromJsonAsync<JsonResponse<List<TValue>>>(response!);

                    if (result?.IsSuccess == true)
                    {
                        List<TValue>? list = result?.Data;
                        // Display texts are added and localization is applied before the optional
                        // callback, so the callback sees the translated values.
                        ColumnEntryDisplayTextHelper.AddDisplayTextInTypedList<TValue>(list!);
                        await this.DBLocalizationData.ReadLocalizationInTypedListForReport<TValue>(list!);

                        if (this.TreeListSet?.OnAddLocalizationInTypedList != null)
                        {
                            // Cast plus ToList gives the callback a new list of object that holds
                            // the same items.
                            await this.TreeListSet!.OnAddLocalizationInTypedList(list?.Cast<object>().ToList()!);
                        }

                        this.dataList = list;
                        // Cleared so the print data is rebuilt from the new rows just below.
                        this._reportDataForPrinting = null;
                        list = null;
                    }
                    else if (result?.ErrorCode == HttpStatusCode.Unauthorized)
                    {
                        await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                        Navigation.NavigateTo("/redirectToLogin", true);
                    }
                    else
                        await PopupMessageBox!.ShowError(response!, result?.Message!);
                }

                // Runs for external lists too, so rows from MyDataSource also get a DataTable and
                // print data.
                if (this.dataList != null)
                {
                    dt = this.dataList.ToList().ToDataTable();
                    this._reportDataForPrinting = dt.ToListDynamic();
                }

                //Skip if columns are already load.
                if (this.LstTreeListColumnSetting == null || refreshColumnSetting)
                {
                    this.LstTreeListColumnSetting =
                        this.TreeListSet?.OnCreateColumnSetting?.Invoke(this._reportDataForPrinting!, dt!.ToDicTypeCode());
                }

                if (this.LstTreeListGroupSummarySetting == null)
                {
                    this.LstTreeListGroupSummarySetting =
                        this.TreeListSet?.OnCreateGroupSummarySetting?.Invoke(this._reportDataForPrinting!, dt!.ToDicTypeCode());
                }

                if (this.LstTreeListTotalSummarySetting == null)
                {
                    this.LstTreeListTotalSummarySetting =
                        this.TreeListSet?.OnCreateTotalSummarySetting?.Invoke(this._reportDataForPrinting!, dt!.ToDicTypeCode());
                }

                dt = null;
            }
            catch (Exception ex)
            {
                DRARIRA.AssetDesk.Controls.Logging.LogToFileAssetDeskControls.LOGFILE._LogToFile(ex);

                // The response may still be null here if the exception happened before a request
                // was made.
                await PopupMessageBox!.ShowError(response!, DRARIRA.AssetDesk.Controls.Resources.ADControlsRESX.ErrorOnLoadingData + ", ERROR: " + ex.Message);
            }
            finally
            {
                // During initialization no render is triggered here, which leaves rendering to the
                // component lifecycle.
                if (!onInitialized)
                {
                    this.StateHasChanged();
                }
            }

            // Also runs after the Unauthorized and error paths, because it sits outside the try
            // block.
            this.RefreshVisibleCount(onInitialized); //Refresh TotalCount, MaxPage, refresh VisiblePaging

            if (!onInitialized)
            {
                this.StateHasChanged(); //Refresh list
                this.SetSelectedDataItems(); //Refresh the selected dataItems
            }
        }
    }

    protected override void OnCustomizeCellDisplayText(TreeListCustomizeCellDisplayTextEventArgs e)
    {
        e.DisplayText = ColumnEntryDic.Current.CorrectDisplayText(e.FieldName, e.DisplayText);//if IEnum, try translate the displaytext
    }

    /// <summary>
    /// In demo mode the return leaves the method, so the base handler is skipped. Otherwise the
    /// form detail's Store decides the outcome: Cancel keeps the edit open, and FromStore reloads
    /// the rows. The base handler runs only when the save was not cancelled, even after a logged
    /// exception.
    /// </summary>
    protected override async Task TreeList_EditModelSaving(TreeListEditModelSavingEventArgs e)
    {
        try
        {
            if (_detailDataInfo.DemoMode)
            {
                return;
            }

            if ((this.GridTreeListSet?.FormDetailSet?.FormDetail) != null)
            {
                if (this.GridTreeListSet?.FormDetailSet?.FormDetail is IFormDetailBase formDetailBase)
                {
                    var result = await formDetailBase.Store();

                    if (result == TypeOfStoreResult.Cancel)
                    {
                        e.Cancel = true;
                    }
                    else if (result == TypeOfStoreResult.FromStore)
                    {
                        await LoadDataFromAPI();
                    }
                }
            }
        }
        catch (Exception ex)
        {
            DRARIRA.AssetDesk.Controls.Logging.LogToFileAssetDeskControls.LOGFILE._LogToFile(ex);
        }

        if (!e.Cancel)
        {
            await base.TreeList_EditModelSaving(e);
        }
    }

    /// <summary>
    /// In demo mode the base handler is skipped as well. CancelAndStayOnFormW keeps the form open.
    /// CancelAndNavigateBack first asks Store whether pending changes should be saved: a Cancel
    /// answer keeps the form open, and FromStore reloads. Any other result lets the base cancel go
    /// ahead.
    /// </summary>
    protected override async Task TreeList_EditCanceling(TreeListEditCancelingEventArgs e)
    {
        try
        {
            if (_detailDataInfo.DemoMode)
            {
                return;
            }

            if ((this.GridTreeListSet?.FormDetailSet?.FormDetail) != null)
            {
                if (this.GridTreeListSet?.FormDetailSet?.FormDetail is IFormDetailBase formDetailBase)
                {
                    var result = await formDetailBase.Cancel();

                    switch (result)
                    {
                        case TypeOfCancelResult.CancelAndStayOnFormW:
                            e.Cancel = true;
                            break;
                        case TypeOfCancelResult.CancelAndNavigateBack:
                            if (result == TypeOfCancelResult.CancelAndNavigateBack)
                            {
                                //Check if the page is changed, confirm to save.
                                var resultSave = await formDetailBase.Store();

                                if (resultSave == TypeOfStoreResult.Cancel)
                                {
                                    e.Cancel = true;
                                }
                                else if (resultSave == TypeOfStoreResult.FromStore)
                                {
                                    await LoadDataFromAPI();
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            DRARIRA.AssetDesk.Controls.Logging.LogToFileAssetDeskControls.LOGFILE._LogToFile(ex);
        }

        if (!e.Cancel)
        {
            await base.TreeList_EditCanceling(e);
        }
    }

    /// <summary>
    /// Finds the key by reflection through the property named PKName on the item's runtime type,
    /// using an exact, case-sensitive name match. A positive key deletes through the API after an
    /// optional confirmation. A key of zero or less is only removed from the local list, and only
    /// in external mode. A key value that Convert.ToInt64 cannot convert throws and is logged.
    /// </summary>
    protected override async Task TreeList_DataItemDeleting(TreeListDataItemDeletingEventArgs e)
    {
        try
        {
            if (!_detailDataInfo.DemoMode)
            {
                if (this.GridTreeListSet?.FormDetailSet?.PKName != null)
                {
                    if (e.DataItem is TValue item)
                    {
                        var pkCheckModel = item.GetType().GetProperties().Where(x => x.Name == this.GridTreeListSet.FormDetailSet.PKName).FirstOrDefault();

                        if (pkCheckModel != null)
                        {
                            if (pkCheckModel?.GetValue(item) != null)
                            {
                                bool deleteConfirmed = true;

                                long pKID = Convert.ToInt64(pkCheckModel?.GetValue(item));

                                if (pKID > 0)
                                {
                                    if (this.TreeListSet?.OnDeleteGetConfirmReferencesMessage != null)
                                    {
                                        string strMessage = await this.TreeListSet!.OnDeleteGetConfirmReferencesMessage(pKID);

                                        // An empty message means no confirmation is shown and the
                                        // delete runs straight away. Only picking the delete
                                        // button confirms it.
                                        if (strMessage != string.Empty)
                                        {
                                            var result = await PopupMessageBox!.Show(DRARIRA.Controls.Resources.DRARIRAControlsRESX.DeleteConfirmation,
                                                strMessage, new string[] { DRARIRA.Controls.Resources.DRARIRAControlsRESX.Delete, DRARIRAPopupMessageBox.ButtonCancel });

                                            // Any answer other than the Delete button text, such
                                            // as Cancel, keeps the row.
                                            if (result != DRARIRA.Controls.Resources.DRARIRAControlsRESX.Delete)
                                            {
                                                deleteConfirmed = false;
                                            }
                                        }
                                    }

                                    if (deleteConfirmed)
                                    {
                                        await DeleteRow(pKID);
                                    }
                                }
                                else
                                {
                                    if (this.useExternalDataSource)
                                    {
                                        this.dataList?.Remove(item);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            DRARIRA.AssetDesk.Controls.Logging.LogToFileAssetDeskControls.LOGFILE._LogToFile(ex);
        }
    }


    /// <summary>
    /// A default EventCallback has no delegate, so InvokeAsync on it completes without doing
    /// anything.
    /// </summary>
    [CascadingParameter] EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }


    /// <summary>
    /// Delete a row through the API.
    /// </summary>
    public async Task DeleteRow(Int64 pkID)
    {
        // The URL is RequestDeleteUri followed by "/" and the key, for example "Items/Delete/42".
        if (_apiClient == null) _apiClient = await this.apiHttpClient!.GetAuthenticatedClient();

        Task<HttpResponseMessage> response = _apiClient!.DeleteAsync(
                                    this.GridTreeListSet?.FormDetailSet?.RequestDeleteUri + $"/{pkID}");

        // Every outcome except Unauthorized and the generic error reloads the rows. Success also
        // raises the deleted toast. Error codes 621 and 642 each format the reply's Data into
        // their own warning resource.
        JsonResponse? result = await this.apiHttpClient!.DeleteAsync(response!);

        if (result?.IsSuccess == true)
        {
            await this.ShowToastNotification.InvokeAsync(new() { ShowDeletedDataSuccess = true });

            //Refresh
            await this.LoadDataFromAPI();
        }
        else if (result?.ErrorCode == HttpStatusCode.Unauthorized)
        {
            await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
            Navigation.NavigateTo("/redirectToLogin", true);
        }
        else if (result?.ErrorCode == 621)
        {
            await PopupMessageBox!.ShowWarning(string.Format(DRARIRA.AssetDesk.Controls.Resources.ADControlsRESX.MasterData_CanNotDelete, result?.Data?.ToString() ?? ""));
            await LoadDataFromAPI();
        }
        else if (result?.ErrorCode == 642)
        {
            await PopupMessageBox!.ShowWarning(string.Format(DRARIRA.AssetDesk.Controls.Resources.ADControlsRESX.DataRow_CanNotDelete, result?.Data?.ToString() ?? ""));
            await LoadDataFromAPI();
        }
        else
            await PopupMessageBox!.ShowError(response, result?.Message);
    }

    /// <summary>
    /// &amp;&amp; binds tighter than ||, so the condition is true in two cases. One is a set
    /// TreeListSet that allows opening (or ignoreGridSet) together with a non-empty
    /// ConnectedNodeID. The other is any non-empty LogGroupID, even without TreeListSet. Either
    /// case is then blocked for grid ids 407, 408 and 2007. For example, LogGroupID "G1" opens
    /// "/G1", and otherwise type "T" with id "5" opens "/T/5".
    /// </summary>
    public override async Task OpenTree(bool ignoreGridSet = false)
    {
        if ((this.TreeListSet != null
            && (ignoreGridSet || this.TreeListSet!.OpenTreeBtn || this.TreeListSet!.OpenTreeEnbloc)
            && (this.ConnectedNodeID != null && this.ConnectedNodeID != string.Empty)
            || (this.LogGroupID != null && this.LogGroupID != string.Empty))
            && !(this.gridUISettingId == 408 || this.gridUISettingId == 407 || this.gridUISettingId == 2007)
            )
        {
            // LogGroupID takes priority only when it is not null or empty.
            string url = !string.IsNullOrEmpty(this.LogGroupID)
                ? "/" + this.LogGroupID
                : "/" + this.ConnectedNodeType + "/" + this.ConnectedNodeID
                ;

            // Calls the browser's open with a one-minute timeout, and "_blank" asks for a new tab
            // or window.
            await Task.Run(() => Task.FromResult(JSRuntimeReportTreeList.InvokeAsync<object>("open", TimeSpan.FromMinutes(1), url, "_blank")));
        }
    }
}
