/*
 * Collects the data for one or more new objects under a parent node and sends them to the API in
 * one request. ShowPopup resets the model, opens the popup and returns a task that completes only
 * when the popup closes, because PopupClosed is the only place that resolves it. HandleValidSubmit
 * validates the input, builds count copies of the model and can replace their names with generated
 * asset numbers. It then posts the list and either refreshes the tree, shows a duplicate-name
 * message or shows an error. The change handlers keep the model, count and its read-only flag in
 * line with the selected asset type, cost center and generator checkbox.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Tree;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Services;
using DRARIRA.AssetDesk.Lifecycle.Resources;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.Lifecycle.ObjectNewAddClone;

public partial class NewObjectPopupUp : ComponentBase
{
    /// <summary>
    /// Replaced on every ShowPopup call, so each caller awaits its own task; it is only ever
    /// completed with null.
    /// </summary>
    TaskCompletionSource<string> _taskCompletionSource = new TaskCompletionSource<string>();
    /// <summary>
    /// Becomes true when the selected asset type has group 1, which locks count at 1.
    /// </summary>
    bool countReadOnly = false;
    protected string duplicateMessage = null!;
    private DxPopup NewObjectPopup { get; set; }

    [CascadingParameter] DRARIRAPopupMessageBox PopupMessageBox { get; set; } = null!;
    [CascadingParameter] EventCallback<DRARIRALoadingPanelArguments> ShowLoadingPanel { get; set; }
    [Inject] protected SearchEventService searchEventService { get; set; } = null!;
    private int ParentID { get; set; }
    public async Task<string> ShowPopup(int parentID)
    {
        // Must be recreated before showing; a task already completed by an earlier close would
        // make the await return at once.
        _taskCompletionSource = new TaskCompletionSource<string>();
        model = new() { DeviceTypeID = 1, DeviceGroupID = 1 };
        ParentID = parentID;
        await NewObjectPopup.ShowAsync();
        return await _taskCompletionSource.Task;
    }


    public bool DuplicateName { get; set; }

    async void HandleValidSubmit()
    {

        if (model is not null)
        {
            StringBuilder messageStringBuilder = new StringBuilder();

            // When the generator supplies names, ObjectName is not required and its field style
            // goes back to the normal color.
            if (model.NameByNumberGenerator == false)
            {
                ValidateFieldHelper.ValidateField(string.IsNullOrWhiteSpace(model.ObjectName), ADLifecycleRESX.NewObject_ObjectName, ref css_ObjectName, messageStringBuilder);
            }
            else
            {
                css_ObjectName = "text-black";
            }
            // A type of 0 counts as missing, the same as null.
            ValidateFieldHelper.ValidateField(model.DeviceTypeID == null || model.DeviceTypeID == 0, ADLifecycleRESX.NewObject_ObjectType, ref css_DeviceType, messageStringBuilder);

            // Each failed check adds text to the builder, so any text aborts the submit and all
            // messages are shown together.
            if (messageStringBuilder.Length > 0)
            {
                // Show the message box
                await PopupMessageBox.Show("Asset.Desk WEB", messageStringBuilder.ToString(), DRARIRAPopupMessageBox.ButtonOk);
            }
            else
            {
                DuplicateName = false;

                // Show loading panel
                await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments()
                {
                    Visible = true,
                });

                model.ParentLogGroupID = ParentID;
                var httpClient = await apiHttpClient.GetAuthenticatedClient();
                List<NewDeviceDialogDataModel> models = new List<NewDeviceDialogDataModel>();

                // Builds one entry per requested object; for example, count 3 gives three
                // identical entries, each with DeviceGroupID falling back to 1 when none is
                // selected.
                for (int i = 0; i < count; i++)
                {
                    NewDeviceDialogDataModel dataModel = new()
                    {
                        ObjectName = this.model.ObjectName ?? string.Empty,
                        Domain = this.model.Domain,
                        DeviceTypeID = this.model.DeviceTypeID,
                        DeviceGroupID = this.model.DeviceGroupID ?? 1,
                        ParentLogGroupID = ParentID,
                        NameByNumberGenerator = this.model.NameByNumberGenerator,
                        CompanyCodeID = this.model.CompanyCodeID,
                        CostCenterID = this.model.CostCenterID
                    };
                    models.Add(dataModel);
                }

                if (model.NameByNumberGenerator)
                {
                    // Requests count asset numbers for the chosen group and type; the loop below
                    // reads indexes 0 to count-1 of the returned list.
                    Task<HttpResponseMessage> responseMessage
                        = httpClient.GetAsync($"AssetNumber/GetNewAssetNumber/{(int)InventoryNumberAssetTransTypeEnum.NewAsset}/{count}/{model.DeviceGroupID}/{model.DeviceTypeID}");
                    JsonResponse<List<string>>? response
                        = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<string>>>(responseMessage);
                    if (response is not null && response?.IsSuccess == true && response.Data is not null)
                    {

                        for (int i = 0; i < count; i++)
                        {
                            // Each generated number becomes both the name and the inventory number
                            // of the entry at the same index.
                            models[i].ObjectName = response.Data[i];
                            models[i].InventoryNo = response.Data[i];
                        }
                    }
                    else if (response is not null && response.ErrorCode == ErrorCodes.Unauthorized) //Unauthorized
                    {
                        // On an unauthorized response the stored token is removed and a full page
                        // load goes to the login redirect, so the loading panel is not hidden
                        // first.
                        await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");

                        Navigation.NavigateTo("/redirectToLogin", true);
                        return;
                    }
                    else
                    {
                        // Hide loading panel
                        await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments());

                        // Any other failure hides the panel and shows the error, but leaves the
                        // popup open so the user can retry.
                        await PopupMessageBox.ShowError(responseMessage, response?.Message);
                        return;
                    }
                }

                // The whole list is posted in one request, whether it holds one entry or many.
                Task<HttpResponseMessage> responseMessageCreateNewObject = httpClient.PostAsJsonAsync("Device/AddNewDevice", models);
                JsonResponse<SearchTreeResponseModel>? responseCreateNewObject
                    = await apiHttpClient.GetFromJsonAsync<JsonResponse<SearchTreeResponseModel>>(responseMessageCreateNewObject);

                // On success the panel is hidden and the returned tree data is published to
                // subscribers. Closing the popup then fires PopupClosed, which completes the task
                // ShowPopup is awaiting.
                if (responseCreateNewObject?.IsSuccess ?? false)
                {

                    // Hide loading panel
                    await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments());

                    // Update the Tree
                    searchEventService?.Publish(responseCreateNewObject?.Data);
                    await NewObjectPopup.CloseAsync();
                }
                else if (responseCreateNewObject?.IsSuccess == false && responseCreateNewObject.ErrorCode == 636)
                {
                    // Hide loading panel
                    await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments());

                    // Error code 636 keeps the server message and sets DuplicateName; the popup
                    // stays open so the name can be changed.
                    duplicateMessage = responseCreateNewObject!.Message!;
                    DuplicateName = true;
                    // Triggers a re-render so the duplicate message appears.
                    await InvokeAsync(StateHasChanged);
                }
                else if (responseCreateNewObject?.IsSuccess == false)
                {
                    // Hide loading panel
                    await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments());

                    // Other failures show the error and then close the popup, which still
                    // completes the task ShowPopup returned.
                    await PopupMessageBox.ShowError(responseMessageCreateNewObject!, responseCreateNewObject?.Message);

                    await NewObjectPopup.CloseAsync();
                }
            }
        }
    }

    /// <summary>
    /// Takes both type and group from the selected asset type; group 1 forces count to 1 and makes
    /// it read-only.
    /// </summary>
    private void OnSelectedItemAssetTypeChanged(AssetTypeSelectListItem assettype)
    {
        if (assettype is not null)
        {
            if (assettype.AssetTypeID != model.DeviceTypeID)
                model.DeviceTypeID = assettype.AssetTypeID;
            model.DeviceGroupID = assettype.AssetGroupID;

            if (assettype is not null)
            {
                if (assettype.AssetGroupID == 1)
                {
                    count = 1;
                    countReadOnly = true;
                    return;
                }
            }
            // Any other group unlocks count but keeps its current value.
            countReadOnly = false;
        }
    }

    void OnValueAssetTypeChanged(int? value)
    {
        model.DeviceTypeID = value;
    }


    void OnSelectedCostCenterItemChanged(CostCenterSelectListItem costcenter)
    {
        // A null selection clears CompanyCodeID; CostCenterID is not changed here.
        model.CompanyCodeID = costcenter?.CompanyCodeID;
    }

    void OnCheckedChanged(bool value)
    {
        model.NameByNumberGenerator = value;
        // Clearing the name on each toggle stops a typed name from staying in the model when
        // generated names are used, and the other way round.
        model.ObjectName = string.Empty;
    }

    /// <summary>
    /// Acts only after a duplicate rejection, clearing the message, the flag and the rejected name
    /// together.
    /// </summary>
    void ResetName()
    {
        if (!DuplicateName)
        {
            return;
        }

        duplicateMessage = string.Empty;
        DuplicateName = false;
        model.ObjectName = string.Empty;
    }


    async void ButtonCancelClick()
    {
        // Closing fires PopupClosed, so the task returned by ShowPopup completes with null.
        await NewObjectPopup.CloseAsync();
    }

    void PopupClosed(PopupClosedEventArgs arg)
    {
        // TrySetResult does not throw if the task is already completed, so a repeated close event
        // is harmless.
        _taskCompletionSource.TrySetResult(null);
    }
}
