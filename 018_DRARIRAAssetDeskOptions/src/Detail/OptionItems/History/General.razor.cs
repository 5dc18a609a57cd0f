/*
 * Edits four on/off history settings: group move logging, group move reasons, device user history
 * and contract user history. On load each value is read from the settings helper, and a copy is
 * kept as its baseline. Edit_Click unlocks the fields. Save_Click passes only values that differ
 * from their baselines to SetValue, then stores them through the helper. Cancel_Click locks the
 * form again and reloads the values.
 */
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Options.Resources;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace DRARIRA.AssetDesk.Options.Detail.OptionItems.History;

public partial class General
{
    [Inject] private NavigationManager Navigation { get; set; }
    [Inject] private IJSRuntime JsRuntime { get; set; }
    [Inject] private HttpClient httpClient { get; set; }
    [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }
    [CascadingParameter] private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }

    [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }

    /// <summary>
    /// The form starts locked. Edit_Click unlocks it, and a successful store or Cancel_Click locks
    /// it again.
    /// </summary>
    private bool IsReadOnly = true;

    private bool groupMoves;
    /// <summary>
    /// Each setting has an _OriginalVal copy that holds the value last loaded or saved. Save_Click
    /// compares the two, so unchanged keys are never passed to SetValue.
    /// </summary>
    private bool groupMoves_OriginalVal;
    
    private bool groupMoveReason;
    private bool groupMoveReason_OriginalVal;
    
    private bool enableUserHistory_Obj;
    private bool enableUserHistory_Obj_OriginalVal;

    private bool enableContract;
    private bool enableContract_OriginalVal;
    
    protected override async Task OnParametersSetAsync()
    {
        // Every key is read with a default of false, so a setting that returns no stored value
        // shows as off.
        groupMoves = await ADManagerSetClassic.GetValueBool("IsLogGroupHistory", false);
        groupMoves_OriginalVal = groupMoves;
        
        groupMoveReason = await ADManagerSetClassic.GetValueBool("IsLogGroupHistoryReason", false);
        groupMoveReason_OriginalVal = groupMoveReason;
        
        enableUserHistory_Obj = await ADManagerSetClassic.GetValueBool("UHIST_IsActive_Device", false);
        enableUserHistory_Obj_OriginalVal = enableUserHistory_Obj;
        
        enableContract = await ADManagerSetClassic.GetValueBool("UHIST_IsActive_Contract", false);
        enableContract_OriginalVal = enableContract;
    }

    private void Edit_Click()
    {
        ADManagerSetClassic.ResetChangedValues();
        IsReadOnly = false;
    }

    private async Task Save_Click()
    {
        if (groupMoves != groupMoves_OriginalVal)
        {
            ADManagerSetClassic.SetValue("IsLogGroupHistory", groupMoves);
        }
        
        if (groupMoveReason != groupMoveReason_OriginalVal)
        {
            ADManagerSetClassic.SetValue("IsLogGroupHistoryReason", groupMoveReason);
        }
        
        if (enableUserHistory_Obj != enableUserHistory_Obj_OriginalVal)
        {
            ADManagerSetClassic.SetValue("UHIST_IsActive_Device", enableUserHistory_Obj);
        }

        if (enableContract != enableContract_OriginalVal)
        {
            ADManagerSetClassic.SetValue("UHIST_IsActive_Contract", enableContract);
        }
        
        // The store result decides the form state. True locks the form and shows the saved toast.
        // False leaves the fields editable and shows no toast.
        IsReadOnly = await ADManagerSetClassic.StoreToDBAsync();
        if (IsReadOnly)
        {
            await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments
            {
                ShowSavedDataSuccess = true,
            });
        }
        groupMoves_OriginalVal = groupMoves;
        groupMoveReason_OriginalVal = groupMoveReason;
        enableUserHistory_Obj_OriginalVal = enableUserHistory_Obj;
        enableContract_OriginalVal = enableContract;
    }

    private async Task Cancel_Click()
    {
        IsReadOnly = true;
        // Re-running the load step overwrites both the fields and their baselines with the
        // helper's values, which discards any edits that were not saved.
        await OnParametersSetAsync();
    }
}
