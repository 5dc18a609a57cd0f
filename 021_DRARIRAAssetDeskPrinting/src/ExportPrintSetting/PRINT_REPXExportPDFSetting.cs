/*
 * Holds settings for exporting report pages to PDF: one question text for the save prompt, plus a
 * list of per-file entries. Each entry carries a report or page list, optional file bytes and
 * name, username, password and two signature flags.
 */
using DevExpress.Blazor;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using System.Collections.Generic;

namespace DRARIRA.AssetDesk.Printing.ExportPrintSetting
{
  public class PRINT_REPXExportPDFSetting
  {
    public List<PRINT_REPXExportPDFSubSetting> LstREPXExportPDFSubSetting { get; set; } = [];
    public string QuestionOnSavingPDF { get; set; } = string.Empty;
  }

  public class PRINT_REPXExportPDFSubSetting
  {
    public XtraReport? XtraReportPageForExportPDF { get; set; }
    public PageList? XtraReportPagesForExportPDF { get; set; }
    public byte[]? PDFFileContentForExport {get; set; }
    public string? PDFFileName { get; set; }
    public string? Username { get; set; }
    public string? Password { get; set; }
    public bool ExistsDigitalSignature { get; set; }
    public bool ExistsElectronicSignature { get; set; }
  }
}
