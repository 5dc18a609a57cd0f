/*
 * Lets the user pick one print template file and returns its full path through an awaited
 * TaskCompletionSource. The type-based ShowPopup fetches the template list from the API and hands
 * it to the list-based ShowPopup. That overload preselects the first entry, then either commits a
 * single entry at once or opens the popup. OK commits the selection, and a close without a commit
 * completes the wait with null.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.Controls.Controls.Common;
using System.Net.Http.Json;
using System.Text.Json;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.CommonFunct.Classes;
using DRARIRA.License;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using DRARIRA.AssetDesk.Controls;

namespace DRARIRA.AssetDesk.Printing.Modals
{
    public partial class Printing_SelectFileModal : ComponentBase
    {
        #region Injects
        [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject] private NavigationManager Navigation { get; set; }
        [Inject] private Microsoft.JSInterop.IJSRuntime JsRuntime { get; set; }
        [Inject] private HttpClient httpClient { get; set; }
        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }
        #endregion

        #region Private members
        private DxPopup PrintingSelectFilePopup { get; set; }
        [CascadingParameter] private DRARIRAPopupMessageBox PopupMessageBox { get; set; }

        string headerText = DRARIRA.AssetDesk.Printing.Resources.ADPrintingRESX.SelectTemplateHeader;

        List<FormFileResponseModel> LstFormFile;
        int? SelectedFormFileID;

        /// <summary>
        /// This is completed once per ShowPopup call. Because TrySetResult is used, whichever of
        /// commit or close comes first wins.
        /// </summary>
        private TaskCompletionSource<string> _taskCompletionSource = new TaskCompletionSource<string>();
        #endregion

        #region Public Methods
        public async Task<string> ShowPopup(TypeOfFormType? formType, string forText = null)
        {
            if (formType != null)
            {
                // This is the language code sent to the API: 2 when the current culture's
                // two-letter name is "en", otherwise 1, so "de" gives 1.
                int language = Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName == "en" ? 2 : 1;
                var client = await apiHttpClient.GetAuthenticatedClient(false);
                // The request task is not awaited here. It is passed to GetFromJsonAsync, and on
                // failure it is also passed to ShowError.
                var response = client.GetAsync($"FormFile/GetByType/{(int)formType}/{language}");
                var data = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<FormFileResponseModel>>>(response);

                if (data?.IsSuccess == true)
                {
                    return await ShowPopup(data.Data, forText);
                }
                else
                {
                    // An unauthorized reply removes the stored access token and forces a full
                    // reload to the login redirect. Other failures show the API message. Both
                    // paths return null.
                    if (data != null && data.ErrorCode == ErrorCodes.Unauthorized)
                    {
                        await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                        Navigation.NavigateTo("/redirectToLogin", forceLoad: true);
                    }
                    else
                    {
                        await PopupMessageBox.ShowError(response, data?.Message);
                    }
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        public async Task<string> ShowPopup(List<FormFileResponseModel> lstFormFile, string forText = null)
        {
            // A fresh source is made for each call, so a result left over from an earlier showing
            // cannot answer this one.
            _taskCompletionSource = new TaskCompletionSource<string>();
            if (lstFormFile != null)
            {
                // The XXX placeholder in the header resource is replaced by forText, or removed
                // when forText is null.
                headerText = DRARIRA.AssetDesk.Printing.Resources.ADPrintingRESX.SelectTemplateHeader.Replace("XXX", forText ?? string.Empty);
                foreach (var item in lstFormFile)
                {
                    // Missing display text is filled in. FileName is used when Description is null
                    // or empty. Otherwise it is Description followed, in parentheses, by the
                    // GetStringByCharFROMLeft result for FileName and ".".
                    if (item.FileDescriptionForDisplay == null || item.FileDescriptionForDisplay == string.Empty)
                    {
                        item.FileDescriptionForDisplay = (item.Description == null || item.Description == string.Empty) ? item.FileName : item.Description + " (" + STRFunctCommonFunct.GetStringByCharFROMLeft(item.FileName, ".") + ")";
                    }
                }
            }

            LstFormFile = lstFormFile;
            if (LstFormFile != null)
            {
                // The first entry is preselected. An empty list leaves SelectedFormFileID as it
                // was and still opens the popup.
                if (LstFormFile.Count > 0) SelectedFormFileID = LstFormFile.First().FormFileID;
                // A single template is committed directly, and the popup is shown only when its file is missing.
                if (LstFormFile.Count == 1)
                {
                    await CommitSelectedFile();
                    // The task is completed only if the file existed or Directory was null. After
                    // a missing-file warning, control falls through to the popup.
                    if (_taskCompletionSource.Task.IsCompleted) return await _taskCompletionSource.Task;
                }
            }
            
            // This waits until OK commits a file or the popup closes.
            await PrintingSelectFilePopup.ShowAsync();
            return await _taskCompletionSource.Task;
        }

        /// <summary>
        /// Builds Directory plus FileName for the selected entry. For example, "C:\Forms" and
        /// "a.docx" give "C:\Forms\a.docx" with a '\' separator. A null Directory commits null
        /// without any file check.
        /// </summary>
        private async Task CommitSelectedFile()
        {
            if (SelectedFormFileID == null) return;
            string strRetVal = LstFormFile?.Where(x => x.FormFileID == SelectedFormFileID)?.FirstOrDefault()?.Directory;

            if (strRetVal != null)
            {
                if (!strRetVal.EndsWith(Path.DirectorySeparatorChar)) strRetVal = strRetVal + Path.DirectorySeparatorChar;
                strRetVal = strRetVal + LstFormFile?.Where(x => x.FormFileID == SelectedFormFileID)?.FirstOrDefault()?.FileName;

                // A missing file only shows a warning and returns, leaving the task pending so the
                // user can choose again.
                if (!File.Exists(strRetVal))
                {
                    await PopupMessageBox.ShowWarning(DRARIRA.AssetDesk.Printing.Resources.ADPrintingRESX.MsgBoxLabelFileNotFound.Replace("XXX", strRetVal));
                    return;
                }
            }
            // The result is set before CloseAsync, so a later TrySetResult(null) in PopupClosed
            // has no effect.
            _taskCompletionSource.TrySetResult(strRetVal);
            await PrintingSelectFilePopup.CloseAsync();
        }

        private async Task ButtonOKClick()
        {
            await CommitSelectedFile();
        }

        private async Task ButtonCancelClick()
        {
            await PrintingSelectFilePopup.CloseAsync();
        }

        private void PopupClosed(PopupClosedEventArgs arg)
        {
            // This completes with null unless a commit has already set the path.
            _taskCompletionSource.TrySetResult(null);
        }


        #endregion
    }
}
