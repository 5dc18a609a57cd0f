/*
 * Shows a modal password-change dialog and returns its outcome to the caller as an awaited task.
 * ShowPopup resets the form, masks the current password, opens the popup and then waits on a
 * TaskCompletionSource that the form handlers complete. A valid submit completes it with the new
 * password in two encoded forms, and closing the popup any other way completes it with null.
 * Validation rules sit on the nested model, and a helper grades the typed password's strength.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Orga.Resources;
using DRARIRA.CommonFunct.Classes;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.JSInterop;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.Orga.Detail
{
    public partial class UserPasswordPopup : ComponentBase
    {
        [Inject]
        private LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject]
        private NavigationManager Navigation { get; set; }
        [Inject]
        private IJSRuntime JsRuntime { get; set; }
        [Inject]
        private HttpClient httpClient { get; set; }

        [Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; }

        /// <summary>
        /// ShowPopup and the handlers share this field. ShowPopup replaces it on each call, so a
        /// new opening never returns an earlier result.
        /// </summary>
        private TaskCompletionSource<UserPasswordModel> _taskCompletionSource = new TaskCompletionSource<UserPasswordModel>();

        protected UserAdminIOModel UserInfo = new UserAdminIOModel();
        UserPasswordModel model = new UserPasswordModel();

        private string OldPassword_Secured = string.Empty;
        private bool displayValidationErrorMessages = false;

        private DevExpress.Blazor.DxPopup? PasswordPopup { get; set; }

        public async Task<UserPasswordModel?> ShowPopup(UserAdminIOModel userInfo)
        {
            _taskCompletionSource = new TaskCompletionSource<UserPasswordModel?>();
            displayValidationErrorMessages = false;
            UserInfo = userInfo;
            model = new UserPasswordModel();
            var oldPassword = PasswordEncodingHelper.PasswordDecode(userInfo.UserPassword) ?? string.Empty;
            // PreFill receives the decoded old password's length (0 when it is empty) and "*", so
            // the dialog can show a mask instead of the password.
            OldPassword_Secured = STRFunctCommonFunct.PreFill(OldPassword_Secured, oldPassword == string.Empty ? 0 : oldPassword?.Length, "*");

            await PasswordPopup.ShowAsync();
            // Execution resumes only when HandleValidSubmit or PopupClosed completes the task.
            return await _taskCompletionSource.Task;
        }

        private async Task HandleValidSubmit()
        {

            displayValidationErrorMessages = false;
            // An empty new password sets no result here. The popup still closes, and the caller
            // gets null through PopupClosed.
            if (model.NewPassword != string.Empty)
            {
                var userPasswordResult = new UserPasswordModel
                {
                    NewPassword = PasswordEncodingHelper.PasswordEncode(model.NewPassword),
                    NewWEBPassword = PasswordEncodingHelper.Encode(model.NewPassword)
                };
                // A completed task ignores later TrySetResult calls. If PopupClosed runs during
                // the close that follows, its null cannot overwrite this result.
                _taskCompletionSource.TrySetResult(userPasswordResult);
            }
            await PasswordPopup.CloseAsync();
        }

        private void HandleInvalidSubmit(EditContext context)
        {
            displayValidationErrorMessages = true;
        }

        private async Task ButtonCancelClick()
        {
            await PasswordPopup.CloseAsync();
        }

        private void PopupClosed(DevExpress.Blazor.PopupClosedEventArgs arg)
        {
            // If the popup is closed without saving, the task completes with null
            _taskCompletionSource.TrySetResult(null);

        }

        private string GetPasswordStrength()
        {
            if (string.IsNullOrEmpty(model.NewPassword))
            {
                return string.Empty;
            }

            // Anything shorter than six characters rates Weak, whatever its character mix.
            if (model.NewPassword.Length < 6)
            {
                return ADOrgaRESX.PWStrength_Weak;
            }

            var hasUpper = model.NewPassword.Any(char.IsUpper);
            var hasLower = model.NewPassword.Any(char.IsLower);
            var hasDigit = model.NewPassword.Any(char.IsDigit);
            var hasSpecial = model.NewPassword.Any(c => !char.IsLetterOrDigit(c));

            // The score gives one point per character class plus one for eight or more characters.
            // For example, "abc12345" has lower case, digits and eight characters, so it scores 3
            // and rates Medium.
            int score = 0;
            if (hasUpper) score++;
            if (hasLower) score++;
            if (hasDigit) score++;
            if (hasSpecial) score++;
            if (model.NewPassword.Length >= 8) score++;

            return score switch
            {
                1 or 0 => ADOrgaRESX.PWStrength_VeryWeak,
                2 => ADOrgaRESX.PWStrength_Weak,
                3 => ADOrgaRESX.PWStrength_Medium,
                4 => ADOrgaRESX.PWStrength_Strong,
                5 => ADOrgaRESX.PWStrength_VeryStrong,
                _ => ADOrgaRESX.PWStrength_ExtremelyStrong
            };
        }

        /// <summary>
        /// The form binds to this model, and it is also the returned result. In the result,
        /// NewPassword and NewWEBPassword hold two different encodings of the same typed password.
        /// </summary>
        public class UserPasswordModel
        {
            public string OldPassword { get; set; } = string.Empty;

            [Required(ErrorMessageResourceType = typeof(ADOrgaRESX), ErrorMessageResourceName = nameof(ADOrgaRESX.PswRequired))]
            public string NewPassword { get; set; } = string.Empty;

            [Required(ErrorMessageResourceType = typeof(ADOrgaRESX), ErrorMessageResourceName = nameof(ADOrgaRESX.Psw2Required))]
            [Compare("NewPassword", ErrorMessageResourceType = typeof(ADOrgaRESX), ErrorMessageResourceName = nameof(ADOrgaRESX.PswMismatch))]
            public string NewPsw2 { get; set; } = string.Empty;

            public string NewWEBPassword { get; set; } = string.Empty;
        }

    }
}
