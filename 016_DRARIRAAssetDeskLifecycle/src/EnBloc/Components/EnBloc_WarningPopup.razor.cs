/*
 * Shows a DevExpress warning popup and lets the caller await the user's answer. ShowPopup opens
 * the popup and returns a task that completes with true for Yes, false for No, or null when the
 * popup is closed another way.
 */
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Printing;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http.Connections;
using Microsoft.JSInterop;
using System;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;
using DevExpress.Blazor;
using static System.Net.Mime.MediaTypeNames;
using DRARIRA.Controls.Controls.Common;
using Microsoft.JSInterop;
using Microsoft.AspNetCore.Components.Rendering;
using System.Threading.Tasks;
using DRARIRA.AssetDesk.Lifecycle.Resources;

namespace DRARIRA.AssetDesk.Lifecycle.EnBloc.Components
{
    public partial class EnBloc_WarningPopup : ComponentBase
    {
        [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject] private NavigationManager? Navigation { get; set; }
        [Inject] private IJSRuntime JsRuntime { get; set; }
        private DxPopup Warning_Popup { get; set; }
        [Inject] private HttpClient httpClient { get; set; }
        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }
        private TaskCompletionSource<bool?> _taskCompletionSource = new TaskCompletionSource<bool?>();
        private string warningMsg = ADLifecycleReportRESX.MsgWarningEnBlocDiffentObjectGroup;

        /// <summary>
        /// Show popup and response object popup
        /// </summary>
        public async Task<bool?> ShowPopup()
        {
            // A new source for each call keeps a result completed during an earlier showing from
            // returning at once.
            _taskCompletionSource = new TaskCompletionSource<bool?>();
            await Warning_Popup.ShowAsync();
            return await _taskCompletionSource.Task;
        }

        private async Task ButtonYesClick()
        {
            // The result is set before closing, so the null that PopupClosed tries to set
            // afterwards is ignored.
            _taskCompletionSource.TrySetResult(true);
            await Warning_Popup.CloseAsync();
        }

        private async Task ButtonNoClick()
        {
            _taskCompletionSource.TrySetResult(false);
            await Warning_Popup.CloseAsync();
        }

        private void PopupClosed(PopupClosedEventArgs arg)
        {
            // TrySetResult does nothing if a button already set the result, so null only comes
            // from closing without a button.
            _taskCompletionSource.TrySetResult(null);
        }
    }
}
