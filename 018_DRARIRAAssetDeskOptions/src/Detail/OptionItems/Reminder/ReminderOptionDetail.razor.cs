/*
 * Loads one reminder email setting by its key when the detail form receives parameters. If the
 * subject or body is blank, it fills in the default text for that reminder type and subtype, then
 * keeps a deep clone as the unchanged baseline. Store compares the edited object with that
 * baseline, turns any text still equal to the default back into null, and sends it with PUT.
 * Cancel passes the same pair to the data-changed warning component. An Unauthorized error code
 * removes the stored access token and forces a full reload to the login route; any other failure
 * opens the popup message box.
 */
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls;
using DRARIRA.AssetDesk.Controls.Helper.DataIsChangedHelper;
using DRARIRA.AssetDesk.Options.Detail.OptionItems.Reminder.Resources;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using ReturnCodeResult = DRARIRA.AssetDesk.API.Core.Enums.ErrorCodes;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System.Net.Http.Json;

namespace DRARIRA.AssetDesk.Options.Detail.OptionItems.Reminder
{
    public partial class ReminderOptionDetail : DRARIRAEditFormTemplateAPI, IFormDetailBase
    {
        [Parameter] public FormDetailBaseData DetailDataInfo { get; set; }

        [CascadingParameter] private DRARIRAPopupMessageBox PopupMessageBox { get; set; }

        protected override async Task OnParametersSetAsync()
        {
            // The component's type name is recorded in LstNotReload on the first pass, so later
            // parameter sets with the same DetailDataInfo return early instead of reloading and
            // overwriting the user's edits; a null DetailDataInfo also returns here.
            if (DetailDataInfo != null && !DetailDataInfo.LstNotReload.Contains(this.GetType().Name))
            {
                DetailDataInfo.LstNotReload.Add(this.GetType().Name);
            }
			else
			{
                return;
            }

            if (DetailDataInfo?.PKID != null)
            {
                var client = await GetAuthenticatedClient(apiHttpClient);
                // The request task is not awaited here: it is handed to the JSON helper and, on
                // failure, also to ShowError.
                var response = client.GetAsync($"ADMRemindEmailSettings/{DetailDataInfo.PKID}");
                var returnJson = await apiHttpClient.GetFromJsonAsync<JsonResponse<ADMRemindEmailSettingsIOModel>>(response);

                if (returnJson?.Data != null && returnJson?.IsSuccess == true)
                {
                    remindEmailSettingsInfo = returnJson.Data;

                    // Blank subject or content is replaced by the type-specific default so the
                    // editor shows real text instead of an empty box.
                    if (string.IsNullOrEmpty(remindEmailSettingsInfo.EmailSubject))
                        remindEmailSettingsInfo.EmailSubject = ReminderEmailDefaultTextHelper.GetDefaultEmailSubject(remindEmailSettingsInfo.ReminderType, remindEmailSettingsInfo.ReminderSubType);
                    
                    
                    if (string.IsNullOrEmpty(remindEmailSettingsInfo.EmailContent))
                        remindEmailSettingsInfo.EmailContent = ReminderEmailDefaultTextHelper.GetDefaultEmailContent(remindEmailSettingsInfo.ReminderType, remindEmailSettingsInfo.ReminderSubType);

                    // The baseline is cloned after the defaults are filled in, so defaults the
                    // user never touched do not count as a change in Store or Cancel.
                    remindEmailSettingsOriginalInfo = remindEmailSettingsInfo.DeepClone() ?? new ADMRemindEmailSettingsIOModel();

                    // The raw type and subtype values are turned into display text for the
                    // read-only labels.
                    reminderType = ColumnEntryDic.Current.CorrectDisplayText("ReminderTypeName", remindEmailSettingsInfo.ReminderType);
                    reminderSubType = ColumnEntryDic.Current.CorrectDisplayText("ReminderSubTypeName", remindEmailSettingsInfo.ReminderSubType);
                }
                else if (returnJson?.ErrorCode == ReturnCodeResult.Unauthorized)
                {
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation.NavigateTo("/redirectToLogin", true);
                }
                else
                {
                    await PopupMessageBox.ShowError(response, returnJson?.Message);
                }
            }
        }

        [CascadingParameter] private Microsoft.AspNetCore.Components
        .EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }

        private ADMRemindEmailSettingsIOModel remindEmailSettingsInfo = new ADMRemindEmailSettingsIOModel();
        private ADMRemindEmailSettingsIOModel remindEmailSettingsOriginalInfo = new ADMRemindEmailSettingsIOModel();
        private string reminderType = "";
        private string reminderSubType = "";

        public async Task<TypeOfStoreResult> Store()
        {
            // No request is made when no property differs from the baseline.
            if (!DataIsChangedHelper.HasPropItemChanged(remindEmailSettingsInfo, remindEmailSettingsOriginalInfo))
                return TypeOfStoreResult.NoDataChanged;   //沒有修改過, 直接回應

            // Text the user left equal to the default is sent as null, so the record keeps no copy
            // of the default; this changes remindEmailSettingsInfo itself, so after saving, such a
            // field holds null in memory.
            if (remindEmailSettingsInfo.EmailSubject == ReminderEmailDefaultTextHelper.GetDefaultEmailSubject(remindEmailSettingsInfo.ReminderType, remindEmailSettingsInfo.ReminderSubType))
                remindEmailSettingsInfo.EmailSubject = null;
            if (remindEmailSettingsInfo.EmailContent == ReminderEmailDefaultTextHelper.GetDefaultEmailContent(remindEmailSettingsInfo.ReminderType, remindEmailSettingsInfo.ReminderSubType))
                remindEmailSettingsInfo.EmailContent = null;

            var client = await GetAuthenticatedClient(apiHttpClient);

            var response = client.PutAsJsonAsync("ADMRemindEmailSettings", remindEmailSettingsInfo);
            var returnJson = await apiHttpClient.GetFromJsonAsync<JsonResponse>(response);

            if (returnJson?.IsSuccess == true)
            {
                await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments { ShowSavedDataSuccess = true });
                return TypeOfStoreResult.ModifySuccessfully;
            }
            else if (returnJson?.ErrorCode == ReturnCodeResult.Unauthorized)
            {
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo("/redirectToLogin", true);
            }
            else
            {
                await PopupMessageBox.ShowError(response, returnJson?.Message);
            }

            // Both the Unauthorized path and the error-popup path end here with Failed.
            return TypeOfStoreResult.Failed;
        }

        [CascadingParameter] private DRARIRAEditFormWarningDataChanged EditFormWarningDataChanged { get; set; }

        public async Task<TypeOfCancelResult> Cancel()
        {
            // The decision to discard or keep editing depends on the same current and baseline
            // objects that Store compares.
            return await EditFormWarningDataChanged.CheckForDataChangedAsync(remindEmailSettingsInfo, remindEmailSettingsOriginalInfo);
        }
    }
}
