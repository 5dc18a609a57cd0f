/*
 * Prints handover or return protocols through an embedded PRINT_ProtocolHandoverReturn child
 * component. Protocol rows either come from the API as a DataTable, loaded by ID list, or are
 * passed in directly. Their reference columns are copied into ObjectName and DeviceType, and the
 * API is asked which form files exist for each device type. Rows whose device type has forms go to
 * the child for printing, and the user is warned about the other device types. The IDs of the
 * printed rows are kept in a field that the child's OnSetPrinted callback later posts back as
 * printed. Every API call handles an Unauthorized reply by removing the stored token and reloading
 * to the login redirect.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Printing;
using DRARIRA.AssetDesk.Printing.Logging;
using DRARIRA.AssetDesk.Printing.ProtocolHandoverReturn;
using DRARIRA.AssetDesk.Printing.Resources;
using DRARIRA.AssetDesk.Protocol.Logging;
using DRARIRA.AssetDesk.Protocol.Resources;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System.Data;
using System.Net;
using System.Net.Http.Json;
using static DRARIRA.AssetDesk.API.Core.Public.CVariables;
using static DRARIRA.AssetDesk.Protocol.Logging.LogToFileAssetDeskProtocol;

using System.Threading.Tasks;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.CommonFunct.Classes;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;
using DRARIRA.AssetDesk.API.BLL.Public;
using System.Threading;
using DRARIRA.AssetDesk.PdfViewer;

namespace DRARIRA.AssetDesk.Protocol.Printing
{
    /// <summary>
    /// The component renders nothing of its own besides the child, so it must be placed in a page
    /// and rendered before DoPrint can produce output.
    /// </summary>
    public class HandoverReturnPrintProcess : ComponentBase
    {
        /// <summary>
        /// Set by the reference capture in BuildRenderTree; while it is null, DoPrint still runs
        /// the checks and requests but prints nothing and returns false.
        /// </summary>
        private PRINT_ProtocolHandoverReturn PRINTProtocolHandoverReturn;
        /// <summary>
        /// DoPrint proceeds only when this list contains the EDIT right; a null list or one without
        /// it makes DoPrint return false without touching the table.
        /// </summary>
        [CascadingParameter] public List<int> RightsList { get; set; }
        [CascadingParameter] private DRARIRAPopupMessageBox PopupMessageBox { get; set; }
        [CascadingParameter] private EventCallback<DRARIRALoadingPanelArguments> ShowLoadingPanel { get; set; }
        #region Inject components
        [Inject] private LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject] private NavigationManager Navigation { get; set; }
        [Inject] private IJSRuntime JsRuntime { get; set; }
        [Inject] private HttpClient httpClient { get; set; }
        [Inject] ApiHttpClientFactory apiHttpClient { get; set; }
        #endregion
        /// <summary>
        /// Shared between DoPrint, which refills it on each run, and OnSetPrinted, which sends its
        /// contents to the API.
        /// </summary>
        List<long> LstObjectHandoverProtocolID = new List<long>();

        /// <summary>
        /// Do print
        /// </summary>
        public async Task<bool> DoPrint(List<long> lstObjectHandoverProtocolID, TypeOfFormType formType)
        {
            // Errors from loading or printing are caught below, logged and shown, and the method
            // then returns false.
            try
            {
                // An empty ID list returns false without any request to the API.
                if (lstObjectHandoverProtocolID.Count == 0)
                {
                    return false;
                }
                // Returns null when the API call fails or delivers no data, and the method then
                // falls through to return false.
                var printingDataTable = await Printing_FillExpandoData(lstObjectHandoverProtocolID, formType);
                if (printingDataTable != null)
                {
                    // Hands the loaded table to the DataTable overload, which checks rights and
                    // does the actual printing.
                    return await DoPrint(printingDataTable, formType);
                }
            }
            catch (Exception ex)
            {
                LOGFILE._LogToFile(ex);
                await PopupMessageBox.ShowError(ex.Message, LOGFILE.LogFileName);
            }
            return false;
        }

        /// <summary>
        /// Execute print by data table
        /// </summary>

        public async Task<bool> DoPrint(DataTable printingDataTable, TypeOfFormType formType)
        {
            // Stays false unless the child's DoPrint is reached and reports success.
            bool result = false;            
            try
            {

                // The rights check gates everything, including the form file request and the
                // warning about device types without forms.
                if (this.RightsList != null && this.RightsList.Contains((int)CVariablesRight.EDIT))
                {

                    if (printingDataTable != null)
                    {
                        // Distinct device type IDs of all rows, used as the filter for the form
                        // file request.
                        HashSet<int> hsDeviceTypeID = new HashSet<int>();
                        string sNameColumn = "ObjectName";
                        string sDeviceTypeColumn = "DeviceType";
                        // Both columns are added only when missing, so a table that already has
                        // them keeps its values unless a row overwrites them below.
                        if (!printingDataTable.Columns.Contains(sNameColumn))
                        {
                            printingDataTable.Columns.Add(sNameColumn);
                        }
                        if (!printingDataTable.Columns.Contains(sDeviceTypeColumn))
                        {
                            printingDataTable.Columns.Add(sDeviceTypeColumn);
                        }
                        foreach (DataRow  row in printingDataTable.Rows)
                        {             
                            
                             // DataRow returns DBNull rather than null for empty cells, so the
                             // null check alone does not exclude them; the "is int" pattern below
                             // is what skips DBNull and any non-int value.
                             if (printingDataTable.Columns.Contains("RefSubtype") && row["RefSubtype"] != null)
                            
                            {                         
                                if (row["RefSubtype"] is int refType)
                                {
                                    if (!hsDeviceTypeID.Contains(refType))
                                    {
                                        hsDeviceTypeID.Add(refType);
                                    }
                                }
                                // Copies the reference name and subtype name into the ObjectName
                                // and DeviceType columns for rows that have a RefSubtype value.
                                if (printingDataTable.Columns.Contains("RefName"))
                                {
                                    row[sNameColumn] = row["RefName"];
                                }
                                if (printingDataTable.Columns.Contains("RefSubtypeName"))
                                {
                                    row[sDeviceTypeColumn] = row["RefSubtypeName"];
                                }
                            }
                        }
                         
                        
                        
                        // Maps each device type ID to its form files; if the request fails the
                        // dictionary comes back empty and nothing is printed.
                        Dictionary<int,List< FormFileResponseModel >> dicDeviceTypeToFormFile = await GetDeviceTypeWithProtocolFileNames(hsDeviceTypeID, formType);
                       
                       
                        
                        // A set, so a device type that occurs in many rows is named only once in
                        // the warning.
                        HashSet<string> hsNoDocDeviceTypeName = new();
                        List<DataRow> dataRowsForPrinting = new List<DataRow>();
                        // Cleared before the second pass so that OnSetPrinted sends only the IDs
                        // of rows chosen in this run.
                        this.LstObjectHandoverProtocolID.Clear();
                        // Second pass: a row is printed only when its device type has at least one
                        // form file; otherwise its subtype name is noted for the warning.
                        foreach (DataRow row in printingDataTable.Rows)
                        {
                            if (printingDataTable.Columns.Contains("RefSubtype") && row["RefSubtype"] != null)
                            {
                                if (row["RefSubtype"] is int refType)
                                {
                                    if (dicDeviceTypeToFormFile.ContainsKey(refType))
                                    {
                                        dataRowsForPrinting.Add(row);
                                        if (printingDataTable.Columns.Contains("ObjectHandoverProtocolID"))
                                        {
                                            // Collects the IDs that OnSetPrinted later sends as
                                            // printed. The list is a field that is cleared before
                                            // each run, so only IDs of the current run are sent.
                                            this.LstObjectHandoverProtocolID.Add(Convert.ToInt64(row["ObjectHandoverProtocolID"]));
                                        }
                                    }
                                    else if (printingDataTable.Columns.Contains("RefSubtypeName"))
                                    {
                                        // A DBNull subtype name becomes an empty string through
                                        // ToString and still counts as one entry.
                                        hsNoDocDeviceTypeName.Add(row["RefSubtypeName"].ToString() ?? string.Empty);
                                    }
                                }
                            }
                        }
                        

                        // For names "A" and "B" the message is the header, a line break, then
                        // "\nA" and "\nB", which leaves one blank line between the header and the
                        // first name.
                        if (hsNoDocDeviceTypeName.Count > 0)
                        {
                            string sTooltipMessage = ADProtocolRESX.MsgBoxNoProcolDocumentForDeviceTypes + Environment.NewLine;
                            foreach (string sID in hsNoDocDeviceTypeName)
                            {
                                sTooltipMessage += Environment.NewLine + sID;
                            }
                            // The warning is awaited before printing starts, so the rows that do
                            // have forms are still printed afterwards.
                            await PopupMessageBox.ShowWarning(sTooltipMessage);

                        }
                        
                        // OnSetPrinted is passed to the child as its callback, so the collected
                        // IDs are reported only when the child raises it.
                        if (dicDeviceTypeToFormFile.Count > 0 && this.PRINTProtocolHandoverReturn!=null)
                        {
                            result = await PRINTProtocolHandoverReturn.DoPrint(dataRowsForPrinting, dicDeviceTypeToFormFile, OnSetPrinted, formType);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LOGFILE._LogToFile(ex);
                await PopupMessageBox.ShowError(ex.Message, LOGFILE.LogFileName);
            }
            return result;
        }
        /// <summary>
        /// Fill expando data
        /// </summary>
        private async Task<DataTable?> Printing_FillExpandoData(List<long> lstObjectHandoverProtocolID, TypeOfFormType formType)
        {
            // Loads the protocol rows for the given IDs; formType ReturnAll sets IsReturnProtocol
            // to true, every other form type sends false.
            try
            {
                // Shows the loading panel; the finally block hides it again on every path,
                // including the early return of the table.
                await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments { Visible = true,Caption= ADPrintingRESX.Loading });
                var cacheDic = new Dictionary<string, KeyValuePair<TypeCode, object>>
                    {
                        { "IsReturnProtocol", new KeyValuePair<TypeCode, object>(TypeCode.Boolean, formType== TypeOfFormType.ReturnAll) },
                        { "ObjectHandoverProtocolIDs", new KeyValuePair<TypeCode, object>(TypeCode.String, FilterIDListHelper.GetFilterStringByList(lstObjectHandoverProtocolID)) }
                    };
                // The POST task is handed unawaited to GetFromJsonAsync, which awaits it and
                // deserializes the body.
                HttpClient client = await apiHttpClient.GetAuthenticatedClient();
                Task<HttpResponseMessage> httpResponse = client.PostAsJsonAsync("ObjectHandoverProtocol/GetByFilter", cacheDic);
                var result = await apiHttpClient.GetFromJsonAsync<JsonResponse<RtReportExpandoDataResponseModel>>(httpResponse);

                // On success with data, ListConverter builds the DataTable using the column type
                // codes returned alongside the rows.
                if (result?.IsSuccess ?? false)
                {
                    if (result?.Data?.Data != null)
                    {
                        var iOIItems = result.Data.Data;
                        var dicDataTypes = result?.Data?.DicColumnTypeCode;
                        return ListConverter.ToDataTable(iOIItems, dicDataTypes);
                    }
                }
                else if (result is { ErrorCode.Value: (int)HttpStatusCode.Unauthorized })
                {
                    // On Unauthorized the stored access token is removed and NavigateTo with
                    // forceLoad true reloads the app at the login redirect.
                    await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments { });
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", true);
                }
                else
                {
                    // Any other failure shows the response and the API message, and the method
                    // returns null.
                    await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments { });
                    await PopupMessageBox.ShowError(httpResponse, result?.Message);
                }
                cacheDic = null;
                httpResponse = null;
                result = null;
            }
            finally
            {
                // This method has no catch, so exceptions go to DoPrint, which logs and shows
                // them.
                await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments { });
            }
            return null;
        }
        #region Get protocol files

        /// <summary>
        /// Builds a map from device type ID to the form files available for that type and form
        /// type; errors are caught here, so callers receive an empty or partly filled map instead
        /// of an exception.
        /// </summary>
        private async Task<Dictionary<int, List<FormFileResponseModel>>> GetDeviceTypeWithProtocolFileNames(HashSet<int> hsDeviceTypeID, TypeOfFormType formType)
        {            
            Dictionary<int, List<FormFileResponseModel>> _dicDeviceTypeToFormFile = new();
            try
            {
                await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments { Visible = true, Caption = ADPrintingRESX.Loading });
                // CultureCodeID is 2 when the current culture's two-letter language is "en" and 1
                // for any other language.
                var cacheDic = new Dictionary<string, KeyValuePair<TypeCode, object>>
                    {
                        { "ValidDeviceTypeIDs", new KeyValuePair<TypeCode, object>(TypeCode.String, FilterIDListHelper.GetFilterStringByList(hsDeviceTypeID.Select(x => (long)x))) },
                        {"FormTypeType",new KeyValuePair<TypeCode, object>(TypeCode.Int32,(int) formType) },
                        {"CultureCodeID",new KeyValuePair<TypeCode, object>(TypeCode.Int32,(Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName == "en" ? 2 : 1)) }
                    
                    };

                
                HttpClient client = await apiHttpClient.GetAuthenticatedClient();
                Task<HttpResponseMessage> httpResponse = client.PostAsJsonAsync("ObjectHandoverProtocol/GetDeviceTypeFormFileByFilter", cacheDic);
                var result = await apiHttpClient.GetFromJsonAsync<JsonResponse<RtReportExpandoDataResponseModel>>(httpResponse);

                if (result?.IsSuccess ?? false)
                {
                    var iOIItems = result?.Data?.Data;
                    // The helper exposes the returned rows as dictionaries keyed by column name,
                    // read field by field below.
                    ExpandoDataHelper expandoDataHelper = new ExpandoDataHelper(iOIItems, result?.Data?.DicColumnTypeCode);
                    if (expandoDataHelper.DataAsListDictionary != null)
                    {
                        foreach (var row in expandoDataHelper.DataAsListDictionary)
                        {
                            FormFileResponseModel fileResponseModel = new();
                            // Rows without a DeviceTypeID value are skipped entirely.
                            if (row.ContainsKey("DeviceTypeID") && row["DeviceTypeID"] != null)
                            {
                                int iDeviceTypeID = Convert.ToInt32(row["DeviceTypeID"]);
                                // Each optional field is set only when its column exists; missing
                                // columns leave the model's default value.
                                if (row.ContainsKey("FormFileID"))
                                {
                                    fileResponseModel.FormFileID = Convert.ToInt32(row["FormFileID"]);
                                }
                                if (row.ContainsKey("FileName"))
                                {
                                    fileResponseModel.FileName = (string)row["FileName"];
                                }
                                if (row.ContainsKey("Description"))
                                {
                                    fileResponseModel.Description = (string)row["Description"];
                                }
                                if (row.ContainsKey("Directory"))
                                {
                                    fileResponseModel.Directory = (string)row["Directory"];
                                }
                                // Makes sure Directory ends in a separator, so a file name can be
                                // appended directly. For example "C:\Forms" becomes "C:\Forms\".
                                // An empty string is left as it is, because LastIndexOf returns -1
                                // and Length - 1 is also -1.
                                if (fileResponseModel.Directory != null && fileResponseModel.Directory.LastIndexOf(Path.DirectorySeparatorChar) != fileResponseModel.Directory.Length - 1)
                                {
                                    fileResponseModel.Directory += Path.DirectorySeparatorChar;
                                }
                                // One device type can have several form files, so entries are
                                // grouped in a list per ID in the order the API returns them.
                                if (!_dicDeviceTypeToFormFile.ContainsKey(iDeviceTypeID))
                                {
                                    _dicDeviceTypeToFormFile.Add(iDeviceTypeID, new List<FormFileResponseModel>());
                                }
                                _dicDeviceTypeToFormFile[iDeviceTypeID].Add( fileResponseModel);
                            }
                        }
                    }
                }
                else if (result is { ErrorCode.Value: (int)HttpStatusCode.Unauthorized })
                {
                    // Same Unauthorized handling as in Printing_FillExpandoData: the token is
                    // removed and the page reloads to the login redirect.
                    await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments { });
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", true);
                }
                else
                {
                    // Other failures show an error, and the method returns whatever the dictionary
                    // holds, here empty.
                    await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments { });
                    await PopupMessageBox.ShowError(httpResponse, result?.Message);
                }
                cacheDic = null;
                httpResponse = null;
                result = null;
                
            }
            catch (Exception ex)
            {
                // Exceptions are logged and shown here and do not reach DoPrint.
                LOGFILE._LogToFile(ex);
                await PopupMessageBox.ShowError(ex.Message, LOGFILE.LogFileName);
            }
            finally
            {
                await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments { });
            }
            return _dicDeviceTypeToFormFile;
        }
        #endregion Get protocol files
        #region OnSetPrinted
        /// <summary>
        /// Raised by the child component's toolbar; it posts the IDs collected by the latest
        /// DoPrint run to mark those protocols as printed.
        /// </summary>
        private async Task  OnSetPrinted(ToolbarItemClickEventArgs e)
        {
            try
            {
                // The field is initialised at declaration, so an empty list still leads to a
                // request with an empty filter string.
                if (this.LstObjectHandoverProtocolID != null)
                {
                    var cacheDic = new Dictionary<string, KeyValuePair<TypeCode, object>>
                    {
                        { "ObjectHandoverProtocolIDs", new KeyValuePair<TypeCode, object>(TypeCode.String, FilterIDListHelper.GetFilterStringByList(this.LstObjectHandoverProtocolID)) }
                    };

                    HttpClient client = await apiHttpClient.GetAuthenticatedClient();
                    Task<HttpResponseMessage> httpResponse = client.PostAsJsonAsync("ObjectHandoverProtocol/SetIsPrinted", cacheDic);
                    var result = await apiHttpClient.GetFromJsonAsync<JsonResponse>(httpResponse);

                    // Only failure is handled; a successful reply produces no message.
                    if (result is not { IsSuccess: true })
                    {
                        // Unauthorized clears the token and redirects to login, as in the other
                        // requests.
                        if (result is { ErrorCode.Value: (int)HttpStatusCode.Unauthorized })
                        {
                            await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments { });
                            await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                            Navigation.NavigateTo("/redirectToLogin", true);
                        }
                        else
                        {
                            await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments { });
                            await PopupMessageBox.ShowError(httpResponse, result?.Message);
                        }

                    }
                    cacheDic = null;
                    httpResponse = null;
                    result = null;
                }
            }
            catch (Exception ex)
            {
                // Errors here are written to the printing log file, not the protocol log used by
                // the other methods.
                LogToFileAssetDeskPrinting.LOGFILE._LogToFile(ex);
                await PopupMessageBox.ShowError(ex.Message, LogToFileAssetDeskPrinting.LOGFILE.LogFileName);
            }
        }
        #endregion OnSetPrinted
        #region Render
        /// <summary>
        /// Renders only the child component; sequence numbers 0 and 1 are fixed, and the capture at
        /// 1 stores the child instance in PRINTProtocolHandoverReturn.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PRINT_ProtocolHandoverReturn>(0);
            builder.AddComponentReferenceCapture(1, value => PRINTProtocolHandoverReturn = (PRINT_ProtocolHandoverReturn)value);
            builder.CloseComponent();
        }
        #endregion Render
    }
}
