/*
 * Edits three stored document allocation settings: a path, a username and a password. Values load
 * from ADManagerSetClassic when parameters are set, and each loaded value is kept as a baseline so
 * Save_Click writes back only the fields that differ. The password is decoded on load and encoded
 * before storing. Edit_Click unlocks the form, Save_Click stores and relocks on success, and
 * Cancel_Click relocks and reloads.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using static DRARIRA.CommonFunct.Classes.STRFunctCommonFunct;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.Bot.Helper;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Options.Resources;
using DRARIRA.CommonFunct.Classes;
using DRARIRA.Controls;
using DRARIRA.Controls.Controls.Common;

namespace DRARIRA.AssetDesk.Options.Detail.OptionItems.ApplicationItems;

public partial class DocumentOptions : ComponentBase
{
    #region Injects
    [Inject]
    NavigationManager Navigation { get; set; } = default!;

    [Inject]
    IJSRuntime JsRuntime { get; set; } = default!;

    [Inject]
    HttpClient httpClient { get; set; } = default!;

    [Inject]
    ApiHttpClientFactory apiHttpClient { get; set; } = default!;

    [Inject]
    ADManagerSetHelper ADManagerSetClassic { get; set; } = default!;
    #endregion

    #region Methods
    /// <summary>
    /// Supplied by an ancestor component and used only to show the saved-data toast after a
    /// successful save.
    /// </summary>
    [CascadingParameter]
    private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }
    protected override async Task OnParametersSetAsync()
    {
        // This runs on every parameter set and on cancel, so unsaved edits are replaced by the
        // stored values.
        _documentPath = await ADManagerSetClassic.GetValueString("DocumentAllocationPath", "");
        _documentPath_OriginalVal = _documentPath.DeepClone();

        _username = await ADManagerSetClassic.GetValueString("DocumentAllocationUsername", "");
        _username_OriginalVal = _username.DeepClone();

        _password = await ADManagerSetClassic.GetValueString("DocumentAllocationPassword", "");
        // A null decode result becomes an empty string, so later length and comparison checks
        // never see null.
        _password = PasswordEncodingHelper.PasswordDecode(_password) ?? string.Empty;
        _password_OriginalVal = _password.DeepClone();
        // Passes the password length, or zero when it is empty, together with "*" to build the
        // masked display text.
        _password_secured = PreFill(_password_secured, _password == string.Empty ? 0 : _password.Length, "*");
    }

    private void Edit_Click()
    {
        // Clears pending changes in the helper, so only edits from this session get stored.
        ADManagerSetClassic.ResetChangedValues();
        IsReadOnly = false;
    }

    private async Task Save_Click()
    {
        if (_documentPath != _documentPath_OriginalVal)
        {
            ADManagerSetClassic.SetValue("DocumentAllocationPath", _documentPath);
        }

        if (_password != _password_OriginalVal)
        {
            ADManagerSetClassic.SetValue("DocumentAllocationPassword", PasswordEncodingHelper.PasswordEncode(_password) ?? string.Empty);
        }

        if (_username != _username_OriginalVal)
        {
            ADManagerSetClassic.SetValue("DocumentAllocationUsername", _username);
        }
        // The stored result decides whether the form locks again; on false it stays editable.
        IsReadOnly = await ADManagerSetClassic.StoreToDBAsync();
        if (IsReadOnly)
        {
            await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments
            {
                ShowSavedDataSuccess = true,
            });
        }
        // Baselines move to the current values, so a second save without edits sets no keys.
        _documentPath_OriginalVal = _documentPath;
        _password_OriginalVal = _password;
        _username_OriginalVal = _username;
    }

    private async Task Cancel_Click()
    {
        IsReadOnly = true;
        await OnParametersSetAsync();
    }
    #endregion

    #region Variables
    private string _documentPath = "";
    private string _documentPath_OriginalVal = "";

    private string _username = "";
    private string _username_OriginalVal = "";
    
    private string _password = "";
    private string _password_OriginalVal = "";
    private string _password_secured = string.Empty;
    private bool IsReadOnly = true;
    #endregion
}
