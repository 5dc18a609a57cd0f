/*
 * Blazor component for printing labels: it opens a label file selection modal, builds a report
 * from that layout and label data fetched from the API, and shows it in a preview modal. Both
 * modals are rendered by BuildRenderTree and captured into fields, so DoPrint only works after the
 * first render. While the data loads, a loading panel is shown through a cascaded callback. An
 * unauthorized reply clears the stored token and forces a reload to the login redirect. Other
 * failures go to a message box, and exceptions are rethrown only after the loading panel call has
 * been made.
 */
using DevExpress.XtraReports.UI;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Printing;
using DRARIRA.AssetDesk.Printing.Modals;
using DRARIRA.AssetDesk.Printing.Resources;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Tree;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.Controls.Controls.Common;
using DRARIRA.CommonFunct.Classes;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System;
using System.Net.Http;
using System.Net.Http.Json;
using System.Data;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.Printing.Label
{
  public class PRINT_Label : ComponentBase
  {
    #region Cascade parameters
    [CascadingParameter] private DRARIRAPopupMessageBox PopupMessageBox { get; set; }
    /// <summary>
    /// Invoked with Visible and a caption before the request, and with default-constructed
    /// arguments once the request has ended.
    /// </summary>
    [CascadingParameter] private EventCallback<DRARIRALoadingPanelArguments> ShowLoadingPanel { get; set; }
    #endregion

    #region Members
    //For popup Windows
    private PrintLabel_SelectLabelFileModal PrintLabelSelectLabelFile = null;
    /// <summary>
    /// Both modal fields stay null until BuildRenderTree's reference captures run, which is why
    /// DoPrint checks them.
    /// </summary>
    private Printing_PreviewModal PrintingPreview = null;
    #endregion

    #region Injects
    [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }
    [Inject] private NavigationManager Navigation { get; set; }
    [Inject] private IJSRuntime JsRuntime { get; set; }
    [Inject] private HttpClient httpClient { get; set; }
    [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }
    #endregion

    #region Layout
    /// <summary>
    /// Sequence numbers 0 to 4 are fixed literals, as the Blazor diffing needs them to stay stable
    /// between renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
      builder.OpenComponent<PrintLabel_SelectLabelFileModal>(0);
      builder.AddComponentReferenceCapture(1, value => PrintLabelSelectLabelFile = (PrintLabel_SelectLabelFileModal)value);
      builder.CloseComponent();
      builder.AddMarkupContent(2, "\r\n");
      builder.OpenComponent<Printing_PreviewModal>(3);
      builder.AddComponentReferenceCapture(4, value => PrintingPreview = (Printing_PreviewModal)value);
      builder.CloseComponent();
    }
    #endregion

    #region Print ReportLabel   
    /// <summary>
    /// Returns without doing anything if a modal is not yet captured, the node is null, the
    /// selection modal returns null, or no report could be built.
    /// </summary>
    public async Task DoPrint(TreeNodeData treeNodeData)
    {
      if (PrintLabelSelectLabelFile != null && treeNodeData != null)
      {
        PRINT_LabelResponseSet? printResponseSet = await PrintLabelSelectLabelFile.ShowPopup(treeNodeData);
        if (printResponseSet != null)
        {
          XtraReport? xr = await Printing_FillXtraReportWithLabelData(treeNodeData, printResponseSet);
          if (xr != null)
          {
            if (PrintingPreview != null)
              await PrintingPreview.ShowPopup(xr);
          }
        }
      }
    }
    /// <summary>
    /// Returns null when no file name was chosen, the API fails, no rows come back or the table
    /// conversion gives null.
    /// </summary>
    private async Task<XtraReport?> Printing_FillXtraReportWithLabelData(TreeNodeData treeNodeData, PRINT_LabelResponseSet print_LabelResponseSet)
    {
      XtraReport? xtraReport = null;
      if (print_LabelResponseSet != null && print_LabelResponseSet.FileName != null)
      {
        // The exception is held here so the loading panel call after the try block still runs
        // before it is rethrown; ExceptionDispatchInfo keeps the original stack trace.
        Exception? exception = null;

        try
        {
          await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments { Visible = true, Caption = Resources.ADPrintingRESX.Loading });

          HttpClient httpClientWithAuth = await apiHttpClient.GetAuthenticatedClient();

          // The bool is written in its default string form, so node 42 with child objects
          // requested gives "Printing/GetLabelData/42/True". The task is not awaited here;
          // GetFromJsonAsync awaits it, and ShowError receives it as well.
          Task<HttpResponseMessage> responseMessage = httpClientWithAuth!.GetAsync($"Printing/GetLabelData/{treeNodeData?.TreeNodeID}/{print_LabelResponseSet.PrintChildObjects}");
          JsonResponse<RtReportExpandoDataResponseModel>? response = await apiHttpClient.GetFromJsonAsync<JsonResponse<RtReportExpandoDataResponseModel>>(responseMessage);

          // A null response also counts as failure; its null ErrorCode is not Unauthorized, so it
          // reaches the message box branch.
          if (response?.IsSuccess ?? false)
          {
            RtReportExpandoDataResponseModel? rtReportExpandoDataResponseModel = response.Data;
            if (rtReportExpandoDataResponseModel != null && rtReportExpandoDataResponseModel.Data.Count > 0)
            {
              DataTable? dataTable = ListConverter.ToDataTable(rtReportExpandoDataResponseModel.Data, rtReportExpandoDataResponseModel.DicColumnTypeCode);
              if (dataTable != null)
              {
                // This is only a default name. If the loaded layout names a non-empty DataMember,
                // the table is renamed to it so the layout's bindings find their data.
                dataTable.TableName = "PRINT_Label";

                xtraReport = new XtraReport()
                {
                  Landscape = true
                };
                xtraReport.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0);
                xtraReport.Margins = new DevExpress.Drawing.DXMargins(5, 5, 1, 1);
                xtraReport.BackColor = System.Drawing.Color.Beige;
                // The layout is loaded after the settings above, so values stored in the layout
                // file can replace them.
                xtraReport.LoadLayout(print_LabelResponseSet.FileName);

                if (xtraReport.DataMember != string.Empty)
                  dataTable.TableName = xtraReport.DataMember;

                DataSet dataSet = new DataSet();
                dataSet.Tables.Add(dataTable);

                xtraReport.DataSource = dataSet;
                // The DataSet holds just this one table, so DataMember is always set to that
                // table's name.
                if (dataSet != null)
                  xtraReport.DataMember = dataSet.Tables[0].TableName;

                // The handlers below are attached after this build, so this first document is
                // generated without them.
                xtraReport.CreateDocument();

                LabelParameters_StartPosition_Helper rptLabelParameters_StartPosition_Helper = new();
                // One helper instance receives both the parameter submit event and the panel's
                // BeforePrint event.
                xtraReport.ParametersRequestSubmit += rptLabelParameters_StartPosition_Helper.rptLabel_OnParametersRequestSubmit;

                //Searching the XYReportControl pnlLabel
                XRPanel? pnlLabel = (XRPanel?)xtraReport.FindControl("pnlLabel", false);
                if (pnlLabel != null)
                {
                  pnlLabel.BeforePrint += rptLabelParameters_StartPosition_Helper.pnlLabel_BeforePrint;
                }
                else //Old templates
                {
                  // For templates without pnlLabel, StartPosition is hidden only when it is the
                  // first parameter.
                  if (xtraReport.Parameters.Count > 0 && xtraReport.Parameters[0].Name == "StartPosition")
                    xtraReport.Parameters[0].Visible = false;
                }

                xtraReport.PrintingSystem.ShowMarginsWarning = false;
              }
            }
          }
          else
          {
            // The token is removed from localStorage, and forceLoad does a full page load so the
            // app starts again on the redirect route.
            if (response?.ErrorCode == ErrorCodes.Unauthorized)//Unauthorized
            {
              await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments() { });
              await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
              Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
            }
            else //BadRequest
            {
              await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments() { });
              await PopupMessageBox.ShowError(responseMessage, response?.Message);
            }
          }
        }
        catch (Exception ex)
        {
          exception = ex;
        }
        // This runs on every path, so the error branches, which already made this call, make it a
        // second time.
        await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments() { });
        if (exception != null)
          ExceptionDispatchInfo.Capture(exception).Throw();
      }

      return xtraReport;
    }
    #endregion
  }
}
