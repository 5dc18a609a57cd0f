/*
 * Shows a PDF in a full-size DevExpress popup and lets a caller await its closing. Either
 * ShowPopup overload stores the bytes and calls ShowAsync on the popup reference captured during
 * rendering. It then waits on a TaskCompletionSource that only PopupClosed completes. The path
 * overload first reads the file, connecting to a UNC share when credentials are given. Read or
 * connection errors go to the shared log and the cascaded message box.
 */
using DevExpress.Blazor;
using DevExpress.Blazor.PdfViewer;
using DRARIRA.AssetDesk.PdfViewer.Logging;
using DRARIRA.AssetDesk.PdfViewer.Resources;
using DRARIRA.CommonFunct.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.PdfViewer.Modals
{
    /// <summary>
    /// Modal to Preview PDF Contents
    /// </summary>
    public class PdfViewerModal : ComponentBase
    {
        #region Parameters
        private String DocumentName { get; set; } = "Document";

        private byte[] DocumentContent { get; set; }

        private DxPopup PdfViewerModalPopup { get; set; }
        #endregion

        /// <summary>
        /// Completed only by PopupClosed, with null, so an awaited ShowPopup reports just that the
        /// popup closed.
        /// </summary>
        private TaskCompletionSource<String> _taskCompletionSource = new TaskCompletionSource<string>();
        /// <summary>
        /// Supplied by an ancestor component; used only to show collected error text.
        /// </summary>
        [CascadingParameter] private DRARIRAPopupMessageBox PopupMessageBox { get; set; }
        public async Task<String> ShowPopup(String pdfFilePathName, String userName = null, String password = null)
        {
            // A fresh source per call, so a source completed by an earlier close does not end this
            // wait at once.
            _taskCompletionSource = new TaskCompletionSource<string>();
            string errorMessage = string.Empty;
            try
            {
                if ((pdfFilePathName == null) || (pdfFilePathName == string.Empty))
                {
                    return null;
                }

                // With no separator at all, LastIndexOf gives -1 and the Substring below throws;
                // the outer catch then logs and reports it.
                if (pdfFilePathName.LastIndexOf(Path.DirectorySeparatorChar) == 0)
                {
                    return null;
                }

                // Keeps the folder part, e.g. "\\\\srv\\share\\a.pdf" gives "\\\\srv\\share",
                // which the UNC test below checks.
                string path = pdfFilePathName.Substring(0, pdfFilePathName.LastIndexOf(Path.DirectorySeparatorChar));

                EstablishConnection oEstablishConnection = null;
                // Connects only for a path starting with two backslashes and a non-empty user
                // name; a null password becomes empty.
                if (path.StartsWith("\\\\") &&
                    (userName != null) &&
                    (userName != string.Empty))
                {
                    oEstablishConnection = new EstablishConnection(path, userName, password ?? string.Empty);
                    oEstablishConnection.Connect();
                    // A non-zero error is logged and recorded, but the read is still tried.
                    if (oEstablishConnection.LastConnectionErrorID != 0)
                    {
                        LogToFileAssetDeskPdfViewer.LOGFILE._LogToFile("EstablishConnection WNetAddConnection2 Result " + oEstablishConnection.LastConnectionErrorID.ToString(), true, false);
                        errorMessage = $"EstablishConnection WNetAddConnection2 Result {oEstablishConnection.LastConnectionErrorID.ToString()}";
                    }
                }

                byte[] pdfFileContents = null;
                try
                {
                    // The inner catch keeps a read failure from skipping the Disconnect below.
                    pdfFileContents = System.IO.File.ReadAllBytes(pdfFilePathName);
                }
                catch (Exception ex)
                {
                    LogToFileAssetDeskPdfViewer.LOGFILE._LogToFile(ex);
                    errorMessage = ((errorMessage == null) ? string.Empty : errorMessage + Environment.NewLine) + ex.Message;
                }

                // Runs whether or not the read succeeded.
                if (oEstablishConnection != null)
                {
                    oEstablishConnection.Disconnect();
                }

                // Replace is case-sensitive and removes every ".pdf" in the name.
                DocumentName = pdfFilePathName.GetStringByCharFROMRight(Path.DirectorySeparatorChar.ToString()).Replace(".pdf", "");

                // once we have the contents display the popup
                if (pdfFileContents != null)
                {
                    // Set before ShowAsync because the body template reads DocumentContent when
                    // the popup renders.
                    DocumentContent = pdfFileContents;
                    await PdfViewerModalPopup.ShowAsync();
                }
            }
            catch (Exception ex)
            {
                LogToFileAssetDeskPdfViewer.LOGFILE._LogToFile(ex);

                errorMessage = ((errorMessage == null) ? string.Empty : errorMessage + Environment.NewLine) + ex.Message;
            }

            // Any recorded message ends the call with null and no wait on the popup, even if the
            // file was read and shown.
            if (errorMessage != string.Empty)
            {
                await PopupMessageBox.ShowError(errorMessage, LogToFileAssetDeskPdfViewer.LOGFILE.LogFileName);
                return null;
            }

            var returnValue = await _taskCompletionSource.Task;
            return returnValue;
        }

        /// <summary>
        /// With null content the popup stays hidden, and the returned task waits until PopupClosed
        /// runs.
        /// </summary>
        public async Task<String> ShowPopup(byte[] documentContent)
        {
            _taskCompletionSource = new TaskCompletionSource<string>();

            // Display the previewed contents if we have the data
            if (documentContent != null)
            {
                DocumentContent = documentContent;
                await PdfViewerModalPopup.ShowAsync();
            }

            var returnValue = await _taskCompletionSource.Task;
            return returnValue;
        }

        /// <summary>
        /// Wired to the popup's Closed event. TrySetResult does nothing if the source is already
        /// complete.
        /// </summary>
        private async Task PopupClosed(DevExpress.Blazor.PopupClosedEventArgs arg)
        {
            await PdfViewerModalPopup.CloseAsync();

            _taskCompletionSource.TrySetResult(null);
        }

        /// <summary>
        /// The sequence numbers are fixed constants, as the diffing renderer requires. The popup
        /// starts hidden and opens only through the captured reference.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<link rel=\"stylesheet\" href=\"_content/DevExpress.Blazor.Reporting.Viewer/css/dx-blazor-reporting-components.bs5.css\">\r\n\r\n");
            builder.OpenComponent<DxPopup>(1);
            builder.AddComponentParameter(2, "HeaderText", ADPdfViewerRESX.PdfViewerPreview);
            builder.AddComponentParameter(3, "Visible", false);
            builder.AddComponentParameter(4, "Width", "100%");
            builder.AddComponentParameter(5, "Height", "100%");
            builder.AddComponentParameter(6, "AllowResize", false);
            builder.AddComponentParameter(7, "SizeMode", (SizeMode?)SizeMode.Large);
            builder.AddComponentParameter(8, "Scrollable", false);
            builder.AddComponentParameter(9, "BodyCssClass", "w-100 h-100");
            builder.AddComponentParameter(10, "CloseOnOutsideClick", false);
            builder.AddComponentParameter(11, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, PopupClosed));
            // The template runs on each popup render, so it picks up the current DocumentContent
            // and DocumentName.
            builder.AddAttribute(12, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(context => bodyBuilder =>
            {
                bodyBuilder.OpenComponent<DxPdfViewer>(13);
                bodyBuilder.AddComponentParameter(14, "DocumentContent", DocumentContent);
                bodyBuilder.AddComponentParameter(15, "DocumentName", DocumentName);
                bodyBuilder.AddComponentParameter(16, "SizeMode", (SizeMode?)SizeMode.Large);
                bodyBuilder.AddComponentParameter(17, "IsSinglePagePreview", true);
                bodyBuilder.AddComponentParameter(18, "CssClass", "w-100 h-100");
                bodyBuilder.CloseComponent();
            }));
            // The reference is assigned only after the first render; ShowPopup called before that
            // finds PdfViewerModalPopup null.
            builder.AddComponentReferenceCapture(19, popupReference => PdfViewerModalPopup = (DxPopup)popupReference);
            builder.CloseComponent();
        }
    }
}
