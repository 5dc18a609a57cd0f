/*
 * Creates handover or return protocols through the API after a yes/no confirmation, then prints
 * them. The component renders only a HandoverReturnPrintProcess child and captures a reference to
 * it, so that PrintProtocol can pass the returned protocol IDs to DoPrint. Both HandoverReturn
 * overloads send a SaveHandoverProtocolIOModel by PUT to "ObjectHandoverProtocol" using an
 * authenticated client, then branch on the JsonResponse. On success they print and show a toast;
 * on Unauthorized they remove the stored access token and force a login redirect; otherwise they
 * show an error popup. Exceptions are logged to file and shown together with the log file name.
 */
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Protocol.Logging;
using DRARIRA.AssetDesk.Protocol.Printing;
using DRARIRA.AssetDesk.Protocol.Resources;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System.Net.Http.Json;

namespace DRARIRA.AssetDesk.Protocol.HandoverReturn;

public class HandoverReturnProcess : ComponentBase
{
    /// <summary>
    /// Set by the reference capture in BuildRenderTree, so it stays null until the component has
    /// rendered once.
    /// </summary>
    private HandoverReturnPrintProcess? HandoverReturnPrint;

    [CascadingParameter] 
    private DRARIRAPopupMessageBox? PopupMessageBox { get; set; }

    [CascadingParameter]
    private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }

    [CascadingParameter]
    public List<int>? RightsList { get; set; }

    [Inject]
    LocalizationDataHelper? DBLocalizationData { get; set; }

    [Inject]
    ADManagerSetHelper? ADManagerSetClassic { get; set; }

    [Inject]
    NavigationManager? Navigation { get; set; }

    [Inject]
    IJSRuntime JsRuntime { get; set; }

    [Inject]
    HttpClient httpClient { get; set; }

    [Inject]
    ApiHttpClientFactory apiHttpClient { get; set; }

    /// <summary>
    /// Renders no markup of its own; the child component only exists so it can print.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<HandoverReturnPrintProcess>(0);
        builder.AddComponentReferenceCapture(1, value => HandoverReturnPrint = (HandoverReturnPrintProcess)value);
        builder.CloseComponent();
    }

    /// <summary>
    /// Tree-node overload: isReturn chooses the confirmation text, the form type and the toast. A
    /// null treeNodeID is sent as LogGroupID 0 but still used in the navigation URL, where it
    /// yields "/".
    /// </summary>
    public async Task HandoverReturn(long? treeNodeID, bool isReturn) //UI
    {
        try
        {
            // If RightsList is null or lacks 281, the method returns without any message.
            if (RightsList != null && RightsList.Contains(281))
            {
                var answer = await PopupMessageBox!
                        .Show("Asset.Desk WEB",
                              isReturn ? ADProtocolRESX.MsgBoxCreateReturnProtocol : ADProtocolRESX.MsgBoxCreateHandOverProtocolForEmployee,
                              DRARIRAPopupMessageBox.ButtonYes,
                              DRARIRAPopupMessageBox.ButtonNo);

                // Only an explicit No aborts; any other answer value goes on to the request.
                if (answer == DRARIRAPopupMessageBox.ButtonNo)
                    return;

                SaveHandoverProtocolIOModel input = new SaveHandoverProtocolIOModel
                {
                    IsReturn = isReturn,
                    LogGroupID = treeNodeID ?? 0
                };

                var httpClient = await apiHttpClient.GetAuthenticatedClient();

                // The PUT task is not awaited here. GetFromJsonAsync awaits it, and the same task
                // is passed to ShowError if the call fails.
                Task<HttpResponseMessage> response = httpClient.PutAsJsonAsync("ObjectHandoverProtocol", input);

                var result = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<long>>>(response);
                if (result?.IsSuccess == true)
                {
                    // A success with null Data skips printing but still shows the toast and
                    // navigates.
                    if (result.Data != null)
                        await PrintProtocol(result.Data, isReturn ? TypeOfFormType.ReturnProtocol : TypeOfFormType.HandoveProtocol);

                    await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments
                    {
                        Text = isReturn ? ADProtocolRESX.MsgBoxReturnSuccessful : ADProtocolRESX.MsgBoxHandoverSuccessful
                    });

                    // forceLoad true makes a full reload of the node route, so treeNodeID 42 leads
                    // to "/42".
                    Navigation!.NavigateTo($"/{treeNodeID}", true);
                }
                else if (result?.ErrorCode == ErrorCodes.Unauthorized)
                {
                    // The token is removed before the forced navigation, so the reloaded page
                    // cannot reuse it.
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation!.NavigateTo("/redirectToLogin", true);
                }
                else
                    await PopupMessageBox!.ShowError(response, result?.Message);
            }
        }
        catch (Exception ex)
        {
            LogToFileAssetDeskProtocol.LOGFILE._LogToFile(ex);
            await PopupMessageBox!.ShowError(ex.Message, LogToFileAssetDeskProtocol.LOGFILE.LogFileName);
        }
    }

    /// <summary>
    /// Device-list overload that always creates a return protocol. It returns true only when the
    /// API succeeds and gives at least one protocol ID. It returns false on No, a missing right, an
    /// API failure, empty data or an exception. It does not navigate, so any refresh is left to the
    /// caller.
    /// </summary>
    public async Task<bool> HandoverReturn(List<long> lstDeviceIDs) //UI
    {
        bool isReturn = false;
        try
        {
            if (RightsList != null && RightsList.Contains(281))
            {
                var answer = await PopupMessageBox!
                        .Show("Asset.Desk WEB",
                              ADProtocolRESX.MsgBoxCreateReturnProtocol,
                              DRARIRAPopupMessageBox.ButtonYes,
                              DRARIRAPopupMessageBox.ButtonNo);

                if (answer == DRARIRAPopupMessageBox.ButtonNo)
                    return isReturn;

                SaveHandoverProtocolIOModel input = new SaveHandoverProtocolIOModel
                {
                    IsReturn = true,
                    LstDeviceIDs = lstDeviceIDs
                };

                var httpClient = await apiHttpClient.GetAuthenticatedClient();

                Task<HttpResponseMessage> response = httpClient.PutAsJsonAsync("ObjectHandoverProtocol", input);
                    
                var result = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<long>>>(response);
                if (result?.IsSuccess == true)
                {
                    // An empty ID list means no print and no toast, and the method returns false
                    // even though the API reported success.
                    if (result.Data != null && result.Data.Count > 0)
                    {
                        await PrintProtocol(result.Data, TypeOfFormType.ReturnProtocol);
                        await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments
                        {
                            Text = ADProtocolRESX.MsgBoxReturnSuccessful
                        });
                        isReturn = true;
                    }
                }
                else if (result?.ErrorCode == ErrorCodes.Unauthorized)
                {
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    Navigation!.NavigateTo("/redirectToLogin", true);
                }
                else
                    await PopupMessageBox!.ShowError(response, result?.Message);
            }

        }
        catch (Exception ex)
        {
            LogToFileAssetDeskProtocol.LOGFILE._LogToFile(ex);
            await PopupMessageBox!.ShowError(ex.Message, LogToFileAssetDeskProtocol.LOGFILE.LogFileName);
        }

        return isReturn;
    }

    /// <summary>
    /// Does nothing if the print child has not been captured yet, for example when called before
    /// the first render.
    /// </summary>
    private async Task PrintProtocol(List<long> lstObjectHandoverProtocolID, TypeOfFormType formType)
    {
        if (HandoverReturnPrint != null)
            await HandoverReturnPrint.DoPrint(lstObjectHandoverProtocolID, formType);

    }
}
