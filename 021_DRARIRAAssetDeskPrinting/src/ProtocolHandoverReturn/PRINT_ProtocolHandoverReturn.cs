/*
 * Builds handover and return protocol printouts from selected data rows and can file them as PDF
 * receipts. DoPrint calls GetPrintData to group the rows by report template and employee. It then
 * builds a PDF export setting with one sub-setting per employee group, and Printing_FillXtraReport
 * merges every group's rendered layout into one report. If a layout holds an editable picture box,
 * the shared IsJSPrinting flag routes each group's page through the JS preview modal; otherwise
 * the merged report goes to the standard preview. ExportAndStoreReceipt then writes the PDFs and
 * registers each receipt, with its protocol links, through the API.
 */
using System.Data;
using System.Net.Http.Json;
using DevExpress.Blazor;

using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Components.Rendering;

using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Printing.ExportPrintSetting;
using DRARIRA.AssetDesk.Printing.Utils;
using DRARIRA.AssetDesk.Printing.Resources;
using DRARIRA.AssetDesk.Printing.Logging;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls;

using DRARIRA.CommonFunct.Classes;
using DRARIRA.Controls.Controls.Common;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.License;
using Microsoft.JSInterop;
using DRARIRA.AssetDesk.Printing.Modals;
using DevExpress.XtraPrinting.Native;

namespace DRARIRA.AssetDesk.Printing.ProtocolHandoverReturn
{
  #region Class  
  /// <summary>
  /// Blazor component with no visible markup of its own: it renders three modals and keeps
  /// references to them. Between DoPrint and ExportAndStoreReceipt it holds the grouped print data
  /// and the export setting in properties, so ExportAndStoreReceipt works on the result of the most
  /// recent DoPrint.
  /// </summary>
  public class PRINT_ProtocolHandoverReturn : ComponentBase
  {
   

    #region Variables

    #region ApplicationFrameworkMechanism

    /// <summary>
    /// Settings reader used for every configuration value here; each call passes the default used
    /// when the setting is absent.
    /// </summary>
    [Inject]
    private ADManagerSetHelper ADManagerSetClassic { get; set; } = default!;

    [Inject]
    private NavigationManager Navigation { get; set; }

    [Inject]
    private IJSRuntime JsRuntime { get; set; }

    [Inject]
    private HttpClient httpClient { get; set; }

    /// <summary>
    /// Supplies the authenticated API client and parses JSON responses from a pending request task.
    /// </summary>
    [Inject]
    private ApiHttpClientFactory apiHttpClient { get; set; }

    #endregion

    /// <summary>
    /// Asks the user to choose a template when a device type offers several; assigned by the
    /// reference capture in BuildRenderTree and null until the first render.
    /// </summary>
    private Printing_SelectFileModal PrintingSelectFileModal = null;

    /// <summary>
    /// Preview used when a layout contains an editable picture box; it may fill a sub-setting's
    /// PDFFileContentForExport with the PDF produced there.
    /// </summary>
    private Printing_JSPreviewModal JSPrintingPreview = null!;

    private Printing_PreviewModal PrintingPreview = null!;

    /// <summary>
    /// Reset by DoPrint and set by Printing_FillXtraReport when any loaded layout has an enabled
    /// editable picture box; DoPrint and Export both branch on it.
    /// </summary>
    private bool IsJSPrinting { get; set; } = false;

    /// <summary>
    /// Loaded lazily by LoadLicenseInfo the first time a group with rows is filled, then reused for
    /// later groups and later prints.
    /// </summary>
    private DRARIRA.License.LicenseDataManagerAssetDesk LicenseInfo = null;

    [CascadingParameter]
    private DRARIRAPopupMessageBox PopupMessageBox { get; set; }

    /// <summary>
    /// Groups from the last successful DoPrint, keyed by template path, in the order shared with
    /// the export sub-settings.
    /// </summary>
    private List<KeyValuePair<string, DataTable>> LstPrintDataTableByDeviceTypeID { get; set; }

    /// <summary>
    /// Export setting from the last successful DoPrint; null when saving receipts after signature
    /// is turned off.
    /// </summary>
    private PRINT_REPXExportPDFSetting PRINT_REPXExportPDFSet { get; set; }

    [CascadingParameter]
    private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }

    #endregion

    #region Rendering

    /// <summary>
    /// The sequence numbers 0 to 5 are fixed so the diff stays stable; each capture stores the
    /// modal instance in its field once it renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
      builder.OpenComponent<Printing_SelectFileModal>(0);
      builder.AddComponentReferenceCapture(1, component => PrintingSelectFileModal = (Printing_SelectFileModal)component);
      builder.CloseComponent();
      builder.OpenComponent<Printing_JSPreviewModal>(2);
      builder.AddComponentReferenceCapture(3, component => JSPrintingPreview = (Printing_JSPreviewModal)component);
      builder.CloseComponent();
      builder.OpenComponent<Printing_PreviewModal>(4);
      builder.AddComponentReferenceCapture(5, component => PrintingPreview = (Printing_PreviewModal)component);
      builder.CloseComponent();
    }

    #endregion

    #region PrintToXtraReport


    /// <summary>
    /// Returns true only when the receipts were exported and at least one was stored through the
    /// API. It returns false when no rows could be grouped, no report was built, or the needed
    /// preview modal is not yet rendered.
    /// </summary>
    public async Task<bool> DoPrint(List<DataRow> dataRowsForPrinting, Dictionary<int, List<FormFileResponseModel>> dicDeviceTypeToFormFile, Func<ToolbarItemClickEventArgs, Task> onPrintClick, TypeOfFormType formType)
    {
      #region variables
      bool result = false;
      #endregion
      // Cleared before filling, because Printing_FillXtraReport only ever sets the flag to true
      // and a value left from an earlier print would pick the wrong preview.
      IsJSPrinting = false;
      List<KeyValuePair<string, DataTable>> lstPrintDataTableByDeviceTypeID = await this.GetPrintData(dataRowsForPrinting, dicDeviceTypeToFormFile);
      if (lstPrintDataTableByDeviceTypeID != null && lstPrintDataTableByDeviceTypeID.Count > 0)
      {
        PRINT_REPXExportPDFSetting pRINT_REPXExportPDFSetting = await GetPRINT_REPXExportPDFSetting(lstPrintDataTableByDeviceTypeID, formType);

        XtraReport print_XtraReport = await this.Printing_FillXtraReport(lstPrintDataTableByDeviceTypeID, pRINT_REPXExportPDFSetting);
        if (print_XtraReport != null)
        {
          // Kept in properties so the public ExportAndStoreReceipt can work on this print without
          // parameters.
          LstPrintDataTableByDeviceTypeID = lstPrintDataTableByDeviceTypeID;
          PRINT_REPXExportPDFSet = pRINT_REPXExportPDFSetting;


          #region NEW JS RePrinting
          if (IsJSPrinting)
          {
            // Requires the export setting, so with receipt saving turned off nothing is previewed
            // on this path and the result stays false.
            if (PRINT_REPXExportPDFSet != null && JSPrintingPreview != null)
            {
              bool canExport = false;
              // Each employee group that got a page is previewed on its own. Export is attempted
              // if at least one preview returned PDF content; groups without content are skipped
              // later in Export.
              foreach (PRINT_REPXExportPDFSubSetting pRINT_REPXExportPDFSubSetting1 in PRINT_REPXExportPDFSet.LstREPXExportPDFSubSetting)
              {
                if (pRINT_REPXExportPDFSubSetting1.XtraReportPageForExportPDF != null)
                {
                  await JSPrintingPreview.ShowPopup(pRINT_REPXExportPDFSubSetting1);
                  if (pRINT_REPXExportPDFSubSetting1.PDFFileContentForExport != null)
                  {
                    canExport = true;
                  }
                }
              }

              if (canExport)
              {
                result = await this.ExportAndStoreReceipt();
              }

            }
          }
          #endregion
          else if (PrintingPreview != null)
          {
            // The merged report is shown with the caller's print handler. Export is attempted
            // after the preview returns, whatever the user did in it.
            await PrintingPreview.ShowPopup(print_XtraReport, onPrintClick);
            result = await this.ExportAndStoreReceipt();              

          }
        }

      }
      return result;

    }

    /// <summary>
    /// Returns one entry per (template, employee) pair, keyed by the template path with the
    /// employee part removed, so two entries can share a key. Rows are skipped when RefSubtype or
    /// EmployeeID is not a boxed int (DBNull included), or when the device type has no form files.
    /// On an exception it logs, shows the error and returns null.
    /// </summary>
    private async Task<List<KeyValuePair<string, DataTable>>> GetPrintData(List<DataRow> dataRowsForPrinting, Dictionary<int, List<FormFileResponseModel>> dicDeviceTypeToFormFile)
    {
      #region variables
      // Template chosen per device type; a null value records that no template could be picked, so
      // later rows of that type are skipped without asking again.
      Dictionary<long, string> dicDeviceTypeToReportFile = new Dictionary<long, string>();

      #endregion
      try
      {
        Dictionary<string, DataTable> dicPrintDataResult = new Dictionary<string, DataTable>();
        // Templates already chosen in this run. A device type offering one of them reuses it
        // instead of opening the selection dialog.
        List<string> lstSelectedFileFullName = new List<string>();
        #region .CollectDataTablesByEmployee
        foreach (DataRow dataRow in dataRowsForPrinting)
        {
          if (dataRow.Table.Columns.Contains("RefSubtype") && dataRow["RefSubtype"] != null)
          {
            // Only a boxed int matches; a long or string RefSubtype value leaves the row out.
            if (dataRow["RefSubtype"] is int deviceTypeID)
            {
              if (dicDeviceTypeToFormFile.ContainsKey(deviceTypeID))
              {
                string? assetTypeName = null;
                // The asset type name only feeds the dialog header; when it is missing the dialog
                // gets a null header.
                if (dataRow.Table.Columns.Contains("RefSubtypeName") && dataRow["RefSubtypeName"] != null)
                {
                  assetTypeName = dataRow["RefSubtypeName"]?.ToString();
                } 

                // found template file
                if (dataRow.Table.Columns.Contains("EmployeeID") && dataRow["EmployeeID"] != null)
                {
                  if (dataRow["EmployeeID"] is int employeeID)
                  {
                    // Template resolution runs once per device type; later rows of the same type
                    // only use the dictionary entry.
                    if (dicDeviceTypeToReportFile.ContainsKey(deviceTypeID) == false)
                    {
                      // create new item
                      string? reportTemplate = null;
                      var lstFormFileResponses = new List<FormFileResponseModel>();
                      // The loop stops at the first file already chosen in this run. Example:
                      // types 3 and 5 both offer A and B; after B is picked for type 3, type 5
                      // finds A unchosen, then B chosen, and takes B. After a break the list is
                      // partial, but it is then no longer used.
                      foreach (var formFile in dicDeviceTypeToFormFile[deviceTypeID])
                      {
                        lstFormFileResponses.Add(formFile);
                        // check if has changed
                        string? filePath = formFile.Directory + formFile.FileName;
                        if (lstSelectedFileFullName.Contains(filePath))
                        {
                          reportTemplate = filePath;
                          break;
                        }
                      }
                      if (reportTemplate == null)
                      {
                        // With two or more files and no earlier choice, the dialog decides. If the
                        // modal is not yet rendered, the template stays null.
                        if (lstFormFileResponses.Count > 1)
                        {
                          // file choice                        
                          if (this.PrintingSelectFileModal != null)
                          {
                            // SHOW DIALOG
                            string? selectedPath = await this.PrintingSelectFileModal.ShowPopup(lstFormFileResponses, assetTypeName != null ? " " + ADPrintingRESX.SelectTemplateHeaderForAssetType.Replace("XXX", assetTypeName): null);
                            {
                              reportTemplate = selectedPath;
                            }
                          }
                        }
                        else if (lstFormFileResponses.Count == 1)
                        {
                          // A single file is taken without asking; with zero files the template
                          // stays null.
                          reportTemplate = lstFormFileResponses[0].Directory + lstFormFileResponses[0].FileName;
                        }
                      }

                      // Added even when null, so the dialog is not shown again for the same device
                      // type.
                      dicDeviceTypeToReportFile.Add(deviceTypeID, reportTemplate);
                      if (reportTemplate != null && lstSelectedFileFullName.Contains(reportTemplate) == false)
                      {
                        lstSelectedFileFullName.Add(reportTemplate);
                      }
                    }


                    if ((dicDeviceTypeToReportFile.ContainsKey(deviceTypeID) && dicDeviceTypeToReportFile[deviceTypeID] != null))
                    {
                      // Keyed by template and employee together, so one employee's rows for one
                      // template end up in a single table, and so on one protocol page.
                      string strKey = dicDeviceTypeToReportFile[deviceTypeID]?.ToString() + ";" + employeeID.ToString();
                      if (dicPrintDataResult.ContainsKey(strKey) == false)
                      {
                        // Clone copies only the schema, so each group table starts empty with the
                        // source columns before the row is imported.
                        dicPrintDataResult.Add(strKey, dataRow.Table.Clone());
                      }
                      dicPrintDataResult[strKey].ImportRow(dataRow);

                    }
                  }
                }
              }

            }
          }
        }
        #endregion


        // The employee part is cut off at the first ';'. Only the template path remains as the
        // key, which Printing_FillXtraReport passes to LoadLayout.
        return dicPrintDataResult.Select(item => new KeyValuePair<string, DataTable>(item.Key.Split(';')[0], item.Value)).ToList();
      }
      catch (Exception ex)
      {
        LogToFileAssetDeskPrinting.LOGFILE._LogToFile(ex);
        await PopupMessageBox.ShowError(ex.Message, LogToFileAssetDeskPrinting.LOGFILE.LogFileName);
      }
      return null;
    }

    /// <summary>
    /// Returns null when the setting HandoverReturnSaveReceiptsAfterSignature is false (default
    /// true). Otherwise it returns a setting with one sub-setting per group whose first row has a
    /// string Employee, and only while a receipt path is configured. The save question is set only
    /// when at least one sub-setting exists.
    /// </summary>
    private async Task<PRINT_REPXExportPDFSetting> GetPRINT_REPXExportPDFSetting(List<KeyValuePair<string, DataTable>> lstPrintDataTableByDeviceTypeID, TypeOfFormType formType)
    {
      PRINT_REPXExportPDFSetting pRINT_REPXExportPDFSetting = null;
      bool saveHandoverProtocol = await ADManagerSetClassic.GetValueBool("HandoverReturnSaveReceiptsAfterSignature", true);
      if (saveHandoverProtocol)
      {
        pRINT_REPXExportPDFSetting = new PRINT_REPXExportPDFSetting();
        foreach (KeyValuePair<string, DataTable> keyPair in lstPrintDataTableByDeviceTypeID)
        {
          // Every group table holds at least one row, because GetPrintData creates a table only
          // together with its first ImportRow.
          DataRow row = keyPair.Value.Rows[0];
          if (row != null && row.Table.Columns.Contains("Employee") && row["Employee"] != null)
          {
            object oEmployee = row["Employee"];
            // A DBNull or non-string Employee yields null here, so such a group gets no
            // sub-setting; the later methods apply the same test to keep positions aligned.
            string? strEmployee = oEmployee as string;
            if (strEmployee != null)
            {
              string? strUsername = await ADManagerSetClassic.GetValueString("HandoverReturnReceiptUsername", "");
              // An empty receipt username falls back to the document allocation account. The
              // password is picked to match: when the receipt username is empty the allocation
              // password is read, otherwise the receipt password.
              bool useAllocationCredentials = (strUsername ?? string.Empty) == string.Empty;
              if (useAllocationCredentials)
              {
                strUsername = await ADManagerSetClassic.GetValueString("DocumentAllocationUsername", "");
              }
              string? strPassword = useAllocationCredentials ? await ADManagerSetClassic.GetValueString("DocumentAllocationPassword", "") : await ADManagerSetClassic.GetValueString("HandoverReturnReceiptPassword", "");
              // The stored password is decoded before it is put into the sub-setting; Export later
              // uses it to connect to a UNC path.
              string decodedPassword = PasswordEncodingHelper.PasswordDecode(strPassword);

              PRINT_REPXExportPDFSubSetting pRINT_REPXExportPDFSubSetting = new PRINT_REPXExportPDFSubSetting
              {
                PDFFileName = await this.CreatePDFFileName(formType, strEmployee),
                Username = strUsername,
                Password = decodedPassword
              };

              // With no receipt path configured CreatePDFFileName returns null and no group gets a
              // sub-setting. A group without an employee name gets none either; Printing_FillXtraReport
              // and StorePDFProtocolReceipt pass it over, so the index pairing stays in lockstep.
              if (pRINT_REPXExportPDFSubSetting.PDFFileName != null)
              {
                pRINT_REPXExportPDFSetting.LstREPXExportPDFSubSetting.Add(pRINT_REPXExportPDFSubSetting);
              }
            }
          }
        }
        // Without sub-settings the question stays unset, and Export then skips the PDF step
        // because the list is empty.
        if (pRINT_REPXExportPDFSetting.LstREPXExportPDFSubSetting.Count > 0)
        {
          pRINT_REPXExportPDFSetting.QuestionOnSavingPDF = ADPrintingRESX.MsgBoxSaveHandOverReturnReceipt;
        }
      }
      return pRINT_REPXExportPDFSetting;
    }

    /// <summary>
    /// Builds an empty landscape report and appends, group by group, the pages rendered from each
    /// group's own layout. Along the way it sets IsJSPrinting and attaches each employee group's
    /// page report to its sub-setting. Returns null only when the list is null.
    /// </summary>
    private async Task<XtraReport> Printing_FillXtraReport(List<KeyValuePair<string, DataTable>> lstPrintDataTableByDeviceTypeID, PRINT_REPXExportPDFSetting pRINT_REPXExportPDFSetting)
    { 
      // Loads the configured company logo once per print, before any page calls SetCompanyLogo.
      await CompanyLogoHelper.ReadUserDefCompanyLogo(this.ADManagerSetClassic);
      if ( lstPrintDataTableByDeviceTypeID == null)
      {
        return null;
      }
      // create new report without layout
      XtraReport print_XtraReport = new XtraReport
      {
        Landscape = true,
        Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0),
        Margins = new DevExpress.Drawing.DXMargins(5, 5, 1, 1),
        BackColor = System.Drawing.Color.Beige
      };
      // Generates the empty document first, so the combined report has a PrintingSystem and a
      // pages collection to receive the groups' pages.
      print_XtraReport.CreateDocument();
      int iCounter = 0;

      foreach (KeyValuePair<string, DataTable> keyPairFileHandoverProtocolDataTable in lstPrintDataTableByDeviceTypeID)
      {
        XtraReport print_XtraReportPage = new XtraReport
        {
          Landscape = true,
          Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0),
          Margins = new DevExpress.Drawing.DXMargins(5, 5, 1, 1),
          BackColor = System.Drawing.Color.Beige
        };



        // The key is the template file path chosen in GetPrintData.
        print_XtraReportPage.LoadLayout(keyPairFileHandoverProtocolDataTable.Key);
        // An enabled editable picture box means the page is meant to be filled in by the user, for
        // example a signature. Such a page goes through the JS preview.
        if (print_XtraReportPage.AllControls<XRPictureBox>().Where(x => x.EditOptions.Enabled).Any())
        {
          IsJSPrinting = true;
        }
        // Default table name for layouts that declare no DataMember; when the layout names one,
        // the table is renamed to match so its bindings resolve.
        keyPairFileHandoverProtocolDataTable.Value.TableName = "ObjectHandoverProtocol";
        if (print_XtraReportPage.DataMember != string.Empty)
        {
          keyPairFileHandoverProtocolDataTable.Value.TableName = print_XtraReportPage.DataMember;
        }
        DataSet dSet = new DataSet();
        // The group table belongs to no DataSet yet, because it came from Clone, so it can be
        // added here.
        dSet.Tables.Add(keyPairFileHandoverProtocolDataTable.Value);
        print_XtraReportPage.DataSource = dSet;
        if (dSet != null)
        {
          print_XtraReportPage.DataMember = dSet.Tables[0].TableName;
          if (dSet.Tables[0].Rows.Count > 0)
          {
            #region CompanyLogo
            CompanyLogoHelper.SetCompanyLogo(print_XtraReportPage);
            #endregion
            // A failed license load leaves LicenseInfo null, so the next group with rows tries
            // again and the company parameter stays unset meanwhile.
            if (this.LicenseInfo == null)
            {
              await this.LoadLicenseInfo();
            }
            #region set parameters

            if (this.LicenseInfo != null)
            {
              REPORT_PRINT_SetParameter(print_XtraReportPage, "ParameterCompany", this.LicenseInfo.GetModuleData(DRARIRA.License.TypeOfLicenseModuleAssetDesk.AssetDesk)?.CompanyName);
            }
            // Employee
            if (keyPairFileHandoverProtocolDataTable.Value.Columns.Contains("Employee"))
            {
              string? strEmployee = keyPairFileHandoverProtocolDataTable.Value.Rows[0]["Employee"].ToString();
              if (strEmployee != null)
              {
                // Names stored as "Last, First" are shown as "First Last". Example: "Doe, John"
                // splits into two parts and becomes "John Doe"; a name with no comma, or with two
                // commas, is passed unchanged.
                string[] arrNames = strEmployee.Split(',');

                // reorder names if contains ","
                REPORT_PRINT_SetParameter(print_XtraReportPage, "ParameterEmployee", arrNames.Length == 2 ? arrNames[1].Trim() + " " + arrNames[0].Trim() : strEmployee);
              }
            }
            // Department
            if (keyPairFileHandoverProtocolDataTable.Value.Columns.Contains("Department"))
            {
              string? strDepartment = keyPairFileHandoverProtocolDataTable.Value.Rows[0]["Department"].ToString()?.Trim();
              if (strDepartment != null)
              {
                // A non-empty department is wrapped for display after the name, e.g. "Sales"
                // becomes " (Sales)"; a blank department gives an empty string.
                REPORT_PRINT_SetParameter(print_XtraReportPage, "ParameterDepartment", strDepartment != string.Empty ? " (" + strDepartment + ")" : string.Empty);
              }
            }
            // Date
            REPORT_PRINT_SetParameter(print_XtraReportPage, "ParameterDateNow", DateTime.Now.ToShortDateString());
            //Time
            REPORT_PRINT_SetParameter(print_XtraReportPage, "ParameterTimeNow", DateTime.Now.ToShortTimeString());
            REPORT_PRINT_SetParameter(print_XtraReportPage, "ParameterTimeNow", DateTime.Now.ToShortTimeString());


            #endregion

          }
        }
        // Rendering must happen here, after data and parameters are set, because the rendered
        // pages are both handed to the export sub-setting and moved into the combined report.
        print_XtraReportPage.CreateDocument();
        print_XtraReportPage.PrintingSystem.ShowMarginsWarning = false;

        // The sub-settings list is matched to report pages by position. Only a group whose first
        // row has an employee name got a sub-setting, so only such a group takes its page and
        // advances iCounter, which keeps the pairing in lockstep.
        bool bHasSubSetting = keyPairFileHandoverProtocolDataTable.Value.Columns.Contains("Employee") && keyPairFileHandoverProtocolDataTable.Value.Rows[0]["Employee"] is string;
        if (bHasSubSetting)
        {
          // Attached before AddRange, so the sub-setting holds both this page report and a
          // reference to its pages collection.
          AddXtraReportPageLstForExportPDF(pRINT_REPXExportPDFSetting, iCounter, print_XtraReportPage);
        }
        
        print_XtraReport.Pages.AddRange(print_XtraReportPage.Pages);
        if (bHasSubSetting)
        {
          iCounter++;
        }
      }
      // Numbers pages across the merged groups as one document instead of restarting for each
      // group.
      print_XtraReport.PrintingSystem.ContinuousPageNumbering = true;
      return print_XtraReport;
    }

    /// <summary>
    /// Pairs a rendered page report with the sub-setting at the given position. It does nothing
    /// when the setting is null (receipt saving off) or when the position is past the list, for
    /// example when no receipt path produced sub-settings.
    /// </summary>
    private void AddXtraReportPageLstForExportPDF(PRINT_REPXExportPDFSetting pRINT_REPXExportPDFSetting, int iCounter, XtraReport xtraReportPageForExportPDF)
    {
      if (pRINT_REPXExportPDFSetting == null)
      {
        return;
      }

      if (pRINT_REPXExportPDFSetting.LstREPXExportPDFSubSetting.Count <= iCounter)
      {
        return;
      }
      pRINT_REPXExportPDFSetting.LstREPXExportPDFSubSetting[iCounter].XtraReportPageForExportPDF = xtraReportPageForExportPDF;
      pRINT_REPXExportPDFSetting.LstREPXExportPDFSubSetting[iCounter].XtraReportPagesForExportPDF = xtraReportPageForExportPDF.Pages;
    }

    

    /// <summary>
    /// Fetches license data from the AssetDeskLicense/GetInfo endpoint. The pending request task is
    /// handed to the API client, which sends it and parses the response. LicenseInfo is set only on
    /// a successful response.
    /// </summary>
    private async Task LoadLicenseInfo()
    {
      var client = await this.apiHttpClient.GetAuthenticatedClient();
      Task<HttpResponseMessage> r = client.GetAsync("AssetDeskLicense/GetInfo");
      JsonResponse<DRARIRA.License.LicenseDataManagerAssetDesk>? result = await this.apiHttpClient.GetFromJsonAsync<JsonResponse<DRARIRA.License.LicenseDataManagerAssetDesk>>(r);
      
      if (result?.IsSuccess == true)
      {
        this.LicenseInfo = result.Data;
      }

    }



    /// <summary>
    /// Sets a report parameter only when the loaded layout defines it, so templates can omit any of
    /// the parameters used here.
    /// </summary>
    private void REPORT_PRINT_SetParameter(XtraReport oReport, string strParameterName, object? oValue)
    {
      if (oReport.Parameters[strParameterName] != null)
      {
        oReport.Parameters[strParameterName].Value = oValue;
      }
    }

    /// <summary>
    /// Builds the receipt path from the HandoverReturnReceiptPath setting: a separator is appended
    /// if missing, then a form-type prefix, "_", the employee with ", " replaced by "_", "_", the
    /// year with month and day passed through PreFill to width 2 with "0", "_", the short time
    /// without ':', and ".pdf". Returns null when the setting is empty.
    /// </summary>
    private async Task<string?> CreatePDFFileName(TypeOfFormType oFormType, string employee)
    {
      string? strPDFFileName = null;
      try
      {
        strPDFFileName = await ADManagerSetClassic.GetValueString("HandoverReturnReceiptPath", "");
        if (strPDFFileName != "")
        {
          // Ensures a separator between folder and file name; a path that already ends in one is
          // left as is.
          if (strPDFFileName.Substring(strPDFFileName.Length - 1, 1) != Path.DirectorySeparatorChar.ToString())
          {
            strPDFFileName += Path.DirectorySeparatorChar;
          }

          switch (oFormType)
          {
            // Both handover export form types use the handover file name prefix; every other form
            // type is treated as a return.
            case TypeOfFormType.HandoverProtocolExport:
            case TypeOfFormType.HandoverProtocolExportAssetsByEmployee:
              strPDFFileName += ADPrintingRESX.PDFFileNameHandoverProtocol;
              break;
            default:
              strPDFFileName += ADPrintingRESX.PDFFileNameReturnProtocol;
              break;
          }

          // The time part follows the current culture's short time format with colons removed, so
          // its exact shape depends on the server culture.
          strPDFFileName += "_" + employee.Replace(", ", "_") + "_" + DateTime.Now.Year.ToString() + STRFunctCommonFunct.PreFill(DateTime.Now.Month.ToString(), 2, "0") + STRFunctCommonFunct.PreFill(DateTime.Now.Day.ToString(), 2, "0") + "_" + DateTime.Now.ToShortTimeString().Replace(":", "") + ".pdf";
        }
      }
      catch (Exception ex)
      {
        LogToFileAssetDeskPrinting.LOGFILE._LogToFile(ex);
        await PopupMessageBox.ShowError(ex.Message, LogToFileAssetDeskPrinting.LOGFILE.LogFileName);
      }
      return strPDFFileName == string.Empty ? null : strPDFFileName;
    }



    /// <summary>
    /// Public so it can run on the data kept by the last DoPrint. When an export setting exists but
    /// no receipt path is configured, it warns and returns false. It returns true only if Export
    /// wrote at least one file and StorePDFProtocolReceipt then stored at least one receipt.
    /// </summary>
    public async Task<bool> ExportAndStoreReceipt()
    {
      if (this.PRINT_REPXExportPDFSet != null)
      {
        string? strPDFPath = await this.ADManagerSetClassic.GetValueString("HandoverReturnReceiptPath", "");
        if ((strPDFPath ?? string.Empty) == string.Empty)
        {
          await PopupMessageBox.ShowWarning(ADPrintingRESX.MsgBoxMissingHandoverReturnReceiptPath);
          return false;
        }
      }
    
      // With receipt saving off, the setting is null and Export returns false, so nothing is
      // stored.
      bool success = await this.Export(this.PRINT_REPXExportPDFSet);
      if (success)
      {
        return await this.StorePDFProtocolReceipt(this.LstPrintDataTableByDeviceTypeID, this.PRINT_REPXExportPDFSet);
      }
      return false;
    }

    /// <summary>
    /// Writes one PDF per qualifying sub-setting after the user agrees to the save question. It
    /// records on each sub-setting which signature kinds its pages contain and updates PDFFileName
    /// to the name actually written. Returns true if any file was written; exceptions are logged
    /// and shown, and the result is false unless a file was written before the failure.
    /// </summary>
    private async Task<bool> Export(PRINT_REPXExportPDFSetting pRINT_REPXExportPDFSetting)
    {
      bool result = false;
      try
      {
        if (pRINT_REPXExportPDFSetting == null)
        {
          return false;
        }

        bool bExportPDF = false;
        if (pRINT_REPXExportPDFSetting.LstREPXExportPDFSubSetting.Count > 0)
        {
          // An empty question skips the dialog; otherwise only a Yes answer enables export.
          if ((pRINT_REPXExportPDFSetting.QuestionOnSavingPDF == string.Empty) || await this.PopupMessageBox.Show("Asset.Desk WEB", pRINT_REPXExportPDFSetting.QuestionOnSavingPDF, DRARIRAPopupMessageBox.ButtonYes, DRARIRAPopupMessageBox.ButtonNo) == DRARIRAPopupMessageBox.ButtonYes)
          {
            bExportPDF = true;

          }
        }

        if (bExportPDF)
        {
          string fullFileName = "";
          string directoryForDirectPrinting = "";
          if (pRINT_REPXExportPDFSetting.LstREPXExportPDFSubSetting.Count > 0)
          {
            foreach (PRINT_REPXExportPDFSubSetting pRINT_REPXExportPDFSubSetting in pRINT_REPXExportPDFSetting.LstREPXExportPDFSubSetting)
            {
              // In JS mode a group is exported only if its preview produced PDF bytes; otherwise
              // the page report itself is exported.
              if (pRINT_REPXExportPDFSubSetting.PDFFileName != null && pRINT_REPXExportPDFSubSetting.XtraReportPageForExportPDF != null && ( IsJSPrinting == false || pRINT_REPXExportPDFSubSetting.PDFFileContentForExport != null))
              {
                fullFileName = pRINT_REPXExportPDFSubSetting.PDFFileName;
                // Needs a directory part: a name whose only separator is the first character gives
                // no usable folder and is skipped.
                if (fullFileName != null && fullFileName != string.Empty && fullFileName.LastIndexOf(Path.DirectorySeparatorChar) != 0)
                {
                  directoryForDirectPrinting = fullFileName.Substring(0, fullFileName.LastIndexOf(Path.DirectorySeparatorChar));
                  EstablishConnection? oEstablishConnection = null;

                  // A UNC path is reached through a network connection with the sub-setting's
                  // credentials when both are non-empty. A connection error is only logged, and
                  // the write is still attempted.
                  if (directoryForDirectPrinting.StartsWith("\\\\"))
                  {
                    if (pRINT_REPXExportPDFSubSetting.Username != null && pRINT_REPXExportPDFSubSetting.Username != string.Empty && pRINT_REPXExportPDFSubSetting.Password != null && pRINT_REPXExportPDFSubSetting.Password != string.Empty)
                    {
                      oEstablishConnection = new EstablishConnection(directoryForDirectPrinting, pRINT_REPXExportPDFSubSetting.Username, pRINT_REPXExportPDFSubSetting.Password??string.Empty);
                      oEstablishConnection.Connect();
                      if (oEstablishConnection.LastConnectionErrorID != 0)
                      {
                        LogToFileAssetDeskPrinting.LOGFILE._LogToFile("EstablishConnection WNetAddConnection2 Result " + oEstablishConnection.LastConnectionErrorID.ToString(), true, false);
                      }
                    }
                  }
                  else if (!Directory.Exists(directoryForDirectPrinting))
                  {
                    Directory.CreateDirectory(directoryForDirectPrinting);
                  }

                  int iCheckFiles = 2;
                  // Each retry is built from the original PDFFileName, not the last candidate.
                  // Example: if "X.pdf" exists, "X_2.pdf" is tried, then "X_3.pdf", until a free
                  // name is found.
                  while (System.IO.File.Exists(fullFileName))
                  {
                    string strTailExtension = @"." + STRFunctCommonFunct.GetStringByCharFROMRight(pRINT_REPXExportPDFSubSetting.PDFFileName, ".");
                    fullFileName = pRINT_REPXExportPDFSubSetting.PDFFileName.Substring(0, pRINT_REPXExportPDFSubSetting.PDFFileName.Length - strTailExtension.Length);
                    fullFileName = fullFileName + "_" + iCheckFiles.ToString() + strTailExtension;
                    iCheckFiles += 1;
                  }

                  // The final name is stored back, because StorePDFProtocolReceipt checks and
                  // records exactly this path.
                  pRINT_REPXExportPDFSubSetting.PDFFileName = fullFileName;
                  if (IsJSPrinting)
                  {
                    if (pRINT_REPXExportPDFSubSetting.PDFFileContentForExport != null)
                    {
                      // The bytes from the JS preview are written unchanged, so the file holds
                      // what the user saw and filled in.
                      MemoryStream content = new MemoryStream();
                      content.Write(pRINT_REPXExportPDFSubSetting.PDFFileContentForExport, 0, pRINT_REPXExportPDFSubSetting.PDFFileContentForExport.Length);
                      content.Position = 0;

                      using (FileStream fileStreamWriter = new FileStream(pRINT_REPXExportPDFSubSetting.PDFFileName, FileMode.Create, FileAccess.Write))
                      {
                        content.CopyTo(fileStreamWriter);
                      }
                      content.Close();

                    }
                  }
                  else
                  {
                    // Non-JS mode renders the group's page report straight to PDF.
                    await pRINT_REPXExportPDFSubSetting.XtraReportPageForExportPDF.ExportToPdfAsync(pRINT_REPXExportPDFSubSetting.PDFFileName);
                   
                  }
                  result = true;

                  #region DigiSignature TEST

                  if (pRINT_REPXExportPDFSubSetting.XtraReportPageForExportPDF != null)
                  {
                    // Scans the visible bricks of each page. A PDF signature brick marks a digital
                    // signature, and an image from an enabled picture box with the Signature
                    // editor marks an electronic one.
                    foreach (Page item in pRINT_REPXExportPDFSubSetting.XtraReportPageForExportPDF.Pages)
                    {
                      var iterator = new NestedBrickIterator(item.InnerBricks);
                      while (iterator.MoveNext())
                      {
                        if (iterator.CurrentBrick is VisualBrick && ((VisualBrick)iterator.CurrentBrick).IsVisible)
                        {
                          if (iterator.CurrentBrick is PdfSignatureBrick)
                          {
                            pRINT_REPXExportPDFSubSetting.ExistsDigitalSignature = true;
                            // Stops only this page's brick iteration; later pages are still
                            // scanned.
                            break;
                          }
                          else if (iterator.CurrentBrick is ImageBrick imgBrick)
                          {
                            // Checks that the found image originated from a XRPictureBox.
                            if (imgBrick.BrickOwner is XRPictureBox picBox && picBox.EditOptions.Enabled && picBox.EditOptions.EditorName == "Signature")
                            {
                              pRINT_REPXExportPDFSubSetting.ExistsElectronicSignature = true;
                            }
                          }
                        }
                      }
                    }

                  }
                  #endregion
                  // The report is disposed once the signature scan above has read its pages.
                  pRINT_REPXExportPDFSubSetting.XtraReportPageForExportPDF.Dispose();
                  // Each sub-setting opens and closes its own connection, so none stays open into
                  // the next iteration.
                  if (oEstablishConnection != null)
                  {
                    oEstablishConnection.Disconnect();
                  }
                  oEstablishConnection = null;
                }
              }

            }
          }
          // Shown once the loop ends, whenever the user agreed to export.
          await this.ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments
          {
            Text = ADPrintingRESX.MsgReceiptCreatedSuccessfully,
            RenderStyle = ToastRenderStyle.Info
          });

        }
      }
      catch (Exception ex)
      {
        LogToFileAssetDeskPrinting.LOGFILE._LogToFile(ex);
        await PopupMessageBox.ShowError(ex.Message, LogToFileAssetDeskPrinting.LOGFILE.LogFileName);
      }
      return result;
    }

    /// <summary>
    /// Registers one receipt per employee group whose PDF exists, walking the groups in the same
    /// order as the sub-settings. A successful receipt PUT is followed by one link per row to that
    /// row's protocol. Returns true if at least one receipt was stored. On a 401 the stored access
    /// token is removed and the app reloads to the login page.
    /// </summary>
    private async Task<bool> StorePDFProtocolReceipt(List<KeyValuePair<string, DataTable>> lstPrintDataTableByDeviceTypeID, PRINT_REPXExportPDFSetting pRINT_REPXExportPDFSetting)
    {
      bool success = false;

      if (lstPrintDataTableByDeviceTypeID != null)
      {
        if (pRINT_REPXExportPDFSetting != null)
        {
          if (pRINT_REPXExportPDFSetting.LstREPXExportPDFSubSetting.Count > 0)
          {
            int counter = 0;
            foreach (KeyValuePair<string, DataTable> keyPairFileHandoverProtocolDataTable in lstPrintDataTableByDeviceTypeID)
            {
              // Receipts are paired with groups by index, the same order
              // GetPRINT_REPXExportPDFSetting and Printing_FillXtraReport used; a group without an
              // employee name got no sub-setting and takes no index. Stop once the sub-settings run
              // out.
              if (!keyPairFileHandoverProtocolDataTable.Value.Columns.Contains("Employee") || keyPairFileHandoverProtocolDataTable.Value.Rows[0]["Employee"] is not string)
              {
                continue;
              }
              if (pRINT_REPXExportPDFSetting.LstREPXExportPDFSubSetting.Count <= counter)
              {
                break;
              }
              PRINT_REPXExportPDFSubSetting pRINT_REPXExportPDFSubSetting = pRINT_REPXExportPDFSetting.LstREPXExportPDFSubSetting[counter];

              // A group whose file was not written is passed over, but the counter still advances
              // below so the next group keeps its own sub-setting.
              if (pRINT_REPXExportPDFSubSetting.PDFFileName != string.Empty && System.IO.File.Exists(pRINT_REPXExportPDFSubSetting.PDFFileName))
              {

                TypeOfObjectHandoverProtocolReceiptStatus statusReceipt = TypeOfObjectHandoverProtocolReceiptStatus.Nothing;
                if (pRINT_REPXExportPDFSubSetting.ExistsDigitalSignature)
                {
                  statusReceipt = TypeOfObjectHandoverProtocolReceiptStatus.DigiSignature;
                }
                // Checked second, so when both signature kinds were found the receipt is stored as
                // electronically signed.
                if (pRINT_REPXExportPDFSubSetting.ExistsElectronicSignature)
                {
                  statusReceipt = TypeOfObjectHandoverProtocolReceiptStatus.EletronicSignature;
                }

                DataRow row = keyPairFileHandoverProtocolDataTable.Value.Rows[0];
                // Employee and protocol IDs are read from the first row and must be boxed ints;
                // otherwise nothing is sent for this group.
                if (row.Table.Columns.Contains("EmployeeID") && row["EmployeeID"] != null)
                {
                  if (row["EmployeeID"] is int iEmployeeID)
                  {
                    if (row.Table.Columns.Contains("ObjectHandoverProtocolID") && row["ObjectHandoverProtocolID"] != null)
                    {
                      if (row["ObjectHandoverProtocolID"] is int iObjectHandoverProtocolID)
                      {
                        ObjectHandoverProtocolReceiptIOModel newObjectHandoverProtocolReceiptIOModel = new ObjectHandoverProtocolReceiptIOModel
                        {
                          FilePathName = pRINT_REPXExportPDFSubSetting.PDFFileName,
                          FileName = STRFunctCommonFunct.GetStringByCharFROMRight(pRINT_REPXExportPDFSubSetting.PDFFileName, Path.DirectorySeparatorChar.ToString()),
                          EmployeeID = iEmployeeID,
                          StatusReceipt = (int)statusReceipt,
                          CreateDate = DateTime.Now,
                          LastUpdate = DateTime.Now
                        };

                        var client =await this.apiHttpClient.GetAuthenticatedClient();
                        var r = client.PutAsJsonAsync("ObjectHandoverProtocolReceipt", newObjectHandoverProtocolReceiptIOModel);
                        var result = await this.apiHttpClient.GetFromJsonAsync<JsonResponse>(r);
                        if (result?.IsSuccess == true)
                        {
                          // The new receipt ID comes back in the response data and is needed for
                          // the link records that follow.
                          newObjectHandoverProtocolReceiptIOModel.ObjectHandoverProtocolReceiptID = Convert.ToInt64(result.Data);

                          //check the Handover/Return Protocol Receipt IOModels
                          List<ObjectHandoverProtocolToReceiptIOModel> lstNewItem = new List<ObjectHandoverProtocolToReceiptIOModel>();
                          // One link per row, to that row's protocol.
                          foreach (DataRow item in keyPairFileHandoverProtocolDataTable.Value.Rows)
                          {
                            ObjectHandoverProtocolToReceiptIOModel newObjectHandoverProtocolToReceiptIOModel = new ObjectHandoverProtocolToReceiptIOModel()
                            {
                              ObjectHandoverProtocolReceiptID= newObjectHandoverProtocolReceiptIOModel.ObjectHandoverProtocolReceiptID,
                              ObjectHandoverProtocolID= (int)item["ObjectHandoverProtocolID"]
                            };
                            lstNewItem.Add(newObjectHandoverProtocolToReceiptIOModel);
                          }
                          // The response of the link call is not checked; success is already
                          // decided by the receipt PUT.
                          var r2 = client.PutAsJsonAsync("ObjectHandoverProtocolToReceipt/StoreEnBloc", lstNewItem);
                          await this.apiHttpClient.GetFromJsonAsync<JsonResponse>(r2); 
                          success = true;
                          
                        }
                        else if (result != null && result.ErrorCode == StatusCodes.Status401Unauthorized)
                        {
                          await this.JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                          // The second argument forces a full page load, so the app restarts
                          // without the removed token.
                          Navigation.NavigateTo("/redirectToLogin", true);
                        }
                        else
                        {
                          await this.PopupMessageBox.ShowError(r, result?.Message);
                        }
                      }
                    }
                  }
                }
              }
              counter++;
            }
          }
        }
      }
      return success;
    }

    #endregion

    /// <summary>
    /// Blazor creates the component through this constructor; injected services and cascading
    /// parameters are assigned after construction.
    /// </summary>
    public PRINT_ProtocolHandoverReturn()
    {
    }
  }
  #endregion

}
