using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Web.WebDocumentViewer;

namespace DRARIRA.AssetDesk.Printing.Modals
{
  /// <summary>
  /// Keeps the content of the PDF that the document viewer exports while ExportToFileContent is set, for the signed
  /// receipts of Printing_JSPreviewModal.
  /// </summary>
  public class Printing_JSCustomOperationLogger : WebDocumentViewerOperationLogger
  {
    public static bool ExportToFileContent { get; set; }
    public static byte[]? PDFFileContent { get; set; }

    public override void DocumentExported(string documentId, ExportFormat format, byte[] content)
    {
      if (ExportToFileContent && format == ExportFormat.Pdf)
        PDFFileContent = content;
    }
  }
}
