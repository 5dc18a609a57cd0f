/*
 * Shows a popup for creating one or more chattel devices under a given parent group. ShowPopup
 * resets the form model, stores the parent ID, opens the popup and then waits on a
 * TaskCompletionSource; PopupClosed completes it with null, and that is the only completion in
 * this code. HandleValidSubmit checks the required fields and builds `count` copies of the model.
 * When number generation is on, it first fetches generated inventory numbers to name those copies.
 * It then posts the list and publishes the returned tree data through the search event service.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Tree;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Services;
using DRARIRA.AssetDesk.Lifecycle.Resources;
using DRARIRA.Controls;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System.Net.Http.Json;
using System.Text;

namespace DRARIRA.AssetDesk.Lifecycle.ObjectNewAddClone;
public partial class NewChattelPopupUp : ComponentBase
{
    [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }
    [Inject] private NavigationManager Navigation { get; set; }
    [Inject] private IJSRuntime JsRuntime { get; set; }
    [Inject] private HttpClient httpClient { get; set; }
    [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }

    /// <summary>
    /// Created at construction so PopupClosed always has a source to complete, even if the popup
    /// closes before ShowPopup has run.
    /// </summary>
    private TaskCompletionSource<string> _taskCompletionSource = new TaskCompletionSource<string>();

    private DxPopup NewChattelPopup { get; set; }
    /// <summary>
    /// DeviceGroupID is preset to Chattel because the inventory-number request reads
    /// model.DeviceGroupID.
    /// </summary>
    private NewDeviceDialogDataModel model = new NewDeviceDialogDataModel() { DeviceGroupID = (int)DeviceGroupIdEnum.Chattel };
    /// <summary>
    /// Number of devices created per submit. Each one gets its own copy of the shared form fields.
    /// </summary>
    private int count = 1;
    private bool countReadOnly = false;

    /// <summary>
    /// These CSS classes are passed by ref to ValidateFieldHelper.ValidateField, which can change
    /// them to mark a field; "text-black" is the starting state.
    /// </summary>
    private string css_ObjectName = "text-black";
    private string css_ChattelType = "text-black";

    [CascadingParameter] private DRARIRAPopupMessageBox PopupMessageBox { get; set; }
    [CascadingParameter] private EventCallback<DRARIRALoadingPanelArguments> ShowLoadingPanel { get; set; }
    [Inject] protected SearchEventService searchEventService { get; set; }
    private int ParentID { get; set; }

    public async Task<string> ShowPopup(int parentID)
    {
        // A completed TaskCompletionSource cannot be reset, so each call needs a new one;
        // otherwise a second ShowPopup would return at once.
        _taskCompletionSource = new TaskCompletionSource<string>();
        model = new NewDeviceDialogDataModel() { DeviceGroupID = (int)DeviceGroupIdEnum.Chattel };
        ParentID = parentID;
        await NewChattelPopup.ShowAsync();
        return await _taskCompletionSource.Task;
    }

    /// <summary>
    /// The name is required only when number generation is off, while the type is always required.
    /// Failures are gathered into one message box instead of stopping at the first.
    /// </summary>
    private async void HandleValidSubmit()
    {
        if (model is not null)
        {
            StringBuilder _strValidationErrors = new StringBuilder();

            //Validace povinných
            if (!model.NameByNumberGenerator)
            {
                ValidateFieldHelper.ValidateField(string.IsNullOrWhiteSpace(model.ObjectName), ADLifecycleRESX.NewChattel_ChattelName, ref css_ObjectName, _strValidationErrors);
            }
            else
            {
                css_ChattelType = "text-black";
            }
            // A type counts as missing when it is null or 0.
            ValidateFieldHelper.ValidateField(!model.DeviceTypeID.HasValue || model.DeviceTypeID == 0, ADLifecycleRESX.NewChattel_ChattelType, ref css_ChattelType, _strValidationErrors);

            if (_strValidationErrors.Length > 0)
            {
                await PopupMessageBox.Show("Asset.Desk WEB", _strValidationErrors.ToString(), DRARIRAPopupMessageBox.ButtonOk);
            }
            else
            {
                await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments() { Visible = true });
                model.ParentLogGroupID = ParentID;

                HttpClient validHttpClient = await apiHttpClient.GetAuthenticatedClient(false);
                List<NewDeviceDialogDataModel> newDeviceModelList = new List<NewDeviceDialogDataModel>();
                // For example, count = 3 with name "X" gives three separate models all named "X".
                // When generation is on, those names are replaced below.
                for (int i = 0; i < count; i++)
                {
                    NewDeviceDialogDataModel _newDeviceModel = new NewDeviceDialogDataModel()
                    {
                        ObjectName = model.ObjectName ?? string.Empty,
                        DeviceTypeID = model.DeviceTypeID,
                        DeviceGroupID = (int)DeviceGroupIdEnum.Chattel,
                        ParentLogGroupID = ParentID,
                        NameByNumberGenerator = model.NameByNumberGenerator,
                        CompanyCodeID = model.CompanyCodeID,
                        CostCenterID = model.CostCenterID
                    };
                    newDeviceModelList.Add(_newDeviceModel);
                }

                //načtení nové interní čísla a vyplnění do instancí
                Task<HttpResponseMessage> inventoryNumberRequest = null;
                if (model.NameByNumberGenerator)
                {
                    // Asks for `count` numbers for the NewAsset transaction type and the chattel
                    // group. The loop below reads Data[0] to Data[count-1], so the reply must hold
                    // at least count entries.
                    inventoryNumberRequest = validHttpClient.GetAsync($"AssetNumber/GetNewAssetNumber/{(int)InventoryNumberAssetTransTypeEnum.NewAsset}/{count}/{model.DeviceGroupID}");
                    JsonResponse<List<string>> generatedInventoryNumbers = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<string>>>(inventoryNumberRequest);
                    if (generatedInventoryNumbers != null && generatedInventoryNumbers.IsSuccess && generatedInventoryNumbers.Data != null)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            // Each generated number becomes both the object name and the inventory
                            // number of the matching model.
                            newDeviceModelList[i].ObjectName = generatedInventoryNumbers.Data[i];
                            newDeviceModelList[i].InventoryNo = generatedInventoryNumbers.Data[i];
                        }
                    }
                    else if (generatedInventoryNumbers != null && generatedInventoryNumbers.ErrorCode == ErrorCodes.Unauthorized)
                    {
                        // Drops the stored token and forces a full reload to the login route. It
                        // returns before anything is posted.
                        await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                        Navigation.NavigateTo("/redirectToLogin", true);
                        return;
                    }
                    else
                    {
                        // Sends arguments without Visible = true, unlike the call made before the
                        // requests, and then shows the error with the request for context.
                        await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments());
                        await PopupMessageBox.ShowError(inventoryNumberRequest, generatedInventoryNumbers?.Message);
                        return;
                    }
                    inventoryNumberRequest = null;
                }

                // The unawaited post task is handed to GetFromJsonAsync, and on failure it is also
                // passed to ShowError.
                var responseMessage = validHttpClient.PostAsJsonAsync("Device/AddNewDevice", newDeviceModelList);
                JsonResponse<SearchTreeResponseModel> response = await apiHttpClient.GetFromJsonAsync<JsonResponse<SearchTreeResponseModel>>(responseMessage);
                if (response?.IsSuccess ?? false)
                {
                    await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments());
                    // Publishes the created tree data so subscribers to the search event service
                    // can react to the new devices.
                    searchEventService?.Publish(response?.Data);
                    await NewChattelPopup.CloseAsync();
                }
                else if (response?.IsSuccess == false)
                {
                    await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments());
                    await PopupMessageBox.ShowError(responseMessage, response?.Message);
                    // The popup closes after the error is shown, so a failed submit does not leave
                    // the form open.
                    await NewChattelPopup.CloseAsync();
                }
            }
        }
    }

    void OnSelectedCostCenterItemChanged(CostCenterSelectListItem costcenter)
    {
        // Copies the company code of the chosen cost center; clearing the selection sets it to
        // null.
        model.CompanyCodeID = costcenter?.CompanyCodeID;
    }

    private void OnCheckedChanged(bool value)
    {
        // Clears any typed name when generation is toggled, because generated numbers replace the
        // name.
        model.NameByNumberGenerator = value;
        model.ObjectName = String.Empty;
    }

    private async void ButtonCancelClick()
    {
        await NewChattelPopup.CloseAsync();
    }

    void PopupClosed(PopupClosedEventArgs arg)
    {
        // TrySetResult does not throw if the source is already completed, for example when the
        // popup closes twice between ShowPopup calls.
        _taskCompletionSource.TrySetResult(null);
    }
}
