/*
 * Runs the disposal dialog for a tree node. ShowPopup loads the node's disposable objects from the
 * API and stops with a warning or error when there are none, when the request fails with any error
 * other than unauthorized, or when an object is in device group 20. An unauthorized answer clears
 * the stored token and forces a reload to the login redirect. Otherwise ShowPopup asks about
 * active contracts, fills the title, confirmation text and a fresh form model, and opens the
 * popup. Submitting the form posts one disposal record per object, optionally prints, and
 * refreshes the tree or navigates. The fields disposableObjects, model, treeNodeData and
 * PrintDisposalDocument carry state from ShowPopup to HandleValidSubmit, so ShowPopup must run
 * before the form is submitted.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Tree;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.MasterData;
using DRARIRA.AssetDesk.Controls.Services;
using DRARIRA.AssetDesk.Lifecycle.Resources;
using DRARIRA.AssetDesk.Printing.Disposal;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.Lifecycle.Disposal;
/// <summary>
/// The component has no markup file: its popup, form and footer are built by hand in
/// BuildRenderTree and the Build* helpers below. It is driven from outside through ShowPopup.
/// </summary>
public class DisposeModal : ComponentBase
{
    [Inject]
    private ADManagerSetHelper ADManagerSetClassic { get; set; } = null!;

    [Inject]
    private NavigationManager Navigation { get; set; } = null!;

    [Inject]
    private IJSRuntime JsRuntime { get; set; } = null!;

    [Inject]
    private HttpClient httpClient { get; set; } = null!;

    [Inject]
    private ApiHttpClientFactory apiHttpClient { get; set; } = null!;

    /// <summary>
    /// Set by the component reference capture in BuildRenderTree, so it stays null until the
    /// component has rendered once. Every show and close of the dialog goes through it.
    /// </summary>
    DxPopup? DisposeModalPopup { get; set; } = null!;

    [CascadingParameter(Name = nameof(LoginUser))]
    protected DRARIRA.AssetDesk.API.BLL.IOModels.Special.UserIOModel LoginUser { get; set; } = null!;

    /// <summary>
    /// Filled by ShowPopup from the API response and read again at submit time and by
    /// PrintAssetDisposed. The list must still hold the objects the user confirmed, or the wrong
    /// devices would be posted or printed.
    /// </summary>
    List<DisposableObjects> disposableObjects = new();
    /// <summary>
    /// Built in ShowPopup from the node's DisplayName and shown in the yes/no box that
    /// HandleValidSubmit opens before posting.
    /// </summary>
    private string confirmationMessage = string.Empty;
    /// <summary>
    /// Starts as the generic title and is replaced in ShowPopup by the single-object or
    /// multi-object title. BuildRenderTree passes it to the popup as HeaderText.
    /// </summary>
    private string DisposeModalTitle = ADLifecycleRESX.DisposeModal_Title;
    /// <summary>
    /// Turns the ValidationSummary block in BuildFormContent on and off. HandleInvalidSubmit sets
    /// it, and both HandleValidSubmit and ShowPopup clear it.
    /// </summary>
    private bool displayValidationErrorMessages;
    /// <summary>
    /// Becomes true in ShowPopup when the logged-in user has a non-empty EmployeeFullName. The
    /// employee combo box is then locked to that name.
    /// </summary>
    private bool employeeIsReadOnly = false;


    /// <summary>
    /// Holds the form's values and is bound by the EditForm. ShowPopup replaces it with a new
    /// instance each time the dialog opens, so values typed earlier do not carry over.
    /// </summary>
    private DisposeDialogDataModel model = new DisposeDialogDataModel()
    {
        DisposalDate = DateTime.Now
    };

    /// <summary>
    /// The node passed to ShowPopup. Its ID and ParentNodeID decide what is loaded, what is posted
    /// and where the view goes after a successful disposal.
    /// </summary>
    private TreeNodeData treeNodeData = null!;

    [CascadingParameter]
    private DRARIRAPopupMessageBox PopupMessageBox { get; set; } = null!;

    [CascadingParameter]
    EventCallback<DRARIRALoadingPanelArguments> ShowLoadingPanel { get; set; }

    /// <summary>
    /// ShowPopup returns this source's task. ShowPopup replaces the source on each call so that an
    /// earlier completion does not finish the new call at once. In every path shown, the result it
    /// is completed with is null.
    /// </summary>
    private TaskCompletionSource<string> _taskCompletionSource = new();
    [Inject]
    protected SearchEventService searchEventService { get; set; } = null!;

    /// <summary>
    /// Closing the popup raises its Closed event, which completes the task returned by ShowPopup.
    /// </summary>
    private async void ButtonCancelClick()
    {
        await DisposeModalPopup?.CloseAsync()!;
    }

    /// <summary>
    /// Bound to the check box in the form. It is read after a successful post to decide whether
    /// PrintAssetDisposed runs.
    /// </summary>
    bool PrintDisposalDocument = false;

    /// <summary>
    /// Runs only after the EditForm passes data-annotation validation. It asks for confirmation,
    /// builds one AssetDisposedDataIOModel per disposable object from the object's own location
    /// data plus the shared form values, and posts them all in one request. Answering No only
    /// closes the popup.
    /// </summary>
    private async void HandleValidSubmit()
    {
        displayValidationErrorMessages = false;
        // The answer is compared with the ButtonYes constant. Any other result, including
        // ButtonNo, takes the else branch and closes the dialog.
        string result = await PopupMessageBox.Show(ADLifecycleRESX.DisposeModal_Title,
                                                   confirmationMessage,
                                                   new string[] { DRARIRAPopupMessageBox.ButtonYes, DRARIRAPopupMessageBox.ButtonNo });
        if (result == DRARIRAPopupMessageBox.ButtonYes)
        {
            await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments { Visible = true });
            var disposeAssetDisposedDataList = new List<AssetDisposedDataIOModel>();

            // Starts with the node's own ID, or an empty string when there is no node. Each
            // object's LogGroupID is then appended after a pipe. Example: TreeNodeID 5 with
            // objects in log groups 7 and 9 gives "5|7|9". Without a node it gives "|7|9".
            var LogGroupIds = this.treeNodeData?.TreeNodeID.ToString() ?? string.Empty;
            var LastUpdateUser = string.Empty;

            foreach (var obj in this.disposableObjects)
            {
                // Fields named Last* copy where the object currently sits. The disposal fields
                // come from the form model and are the same for every object in the batch.
                disposeAssetDisposedDataList.Add(new AssetDisposedDataIOModel()
                {
                    AssetID = obj.DeviceID,

                    AssetValue = obj.AssetValue,
                    CompanyCodeID = obj.CompanyCodeID,
                    CostCenter = obj.CostCenterName,
                    CostUnit = obj.CostUnit,
                    LastLocation = obj.Location,
                    LastBuilding = obj.Building,
                    LastFloor = obj.Floor,
                    LastDepartment = obj.Department,
                    LastRoom = obj.Room,
                    LastEmployee = obj.Employee,

                    EmployeeDisposed = this.model.EmployeeDisposed,
                    Consumer = this.model.Consumer,
                    DisposalDate = this.model.DisposalDate,
                    DisposalReason = this.model.DisposalReason,

                    LastUpdate = DateTime.Now,
                    LastUpdateUser = LastUpdateUser,
                    LastUpdateLogOnUser = string.Empty,

                    ReceiptPrinted = false,
                });

                // String concatenation inside the loop. Each object adds one "|id" segment, so
                // duplicate log group IDs appear more than once.
                LogGroupIds += ("|" + obj.LogGroupID);
            }

            // DeleteOnlyUnderGroup is 0 when the node's ConnectedNodeType is 3, and 1 for any
            // other type or when there is no node.
            DisposeObjectPostModel disposeObjPostModel = new DisposeObjectPostModel()
            {
                Models = disposeAssetDisposedDataList,
                LogGroupIds = LogGroupIds,
                DeleteOnlyUnderGroup = treeNodeData?.ConnectedNodeType == 3 ? 0 : 1
            };

            // The post task is not awaited here. It is handed to apiHttpClient.GetFromJsonAsync,
            // and the same task is passed to ShowError if the call fails.
            var http = await apiHttpClient.GetAuthenticatedClient();
            var response = http.PostAsJsonAsync<DisposeObjectPostModel>("AssetDisposedData/DisposeObjects", disposeObjPostModel);
            var jsonResponse = await apiHttpClient.GetFromJsonAsync<JsonResponse>(response);

            await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments { Visible = false });
            // A success closes the popup first, which completes ShowPopup's task, and only then
            // prints and refreshes the tree.
            if (jsonResponse?.IsSuccess ?? false)
            {
                await DisposeModalPopup?.CloseAsync()!;

                // Printing runs after the popup is closed and uses the disposableObjects list that
                // was just posted.
                if (PrintDisposalDocument)
                    await PrintAssetDisposed();

                // With a parent node, the related tree is rebuilt in place. Without one, the app
                // reloads from the root path.
                if (treeNodeData?.ParentNodeID != null)
                {
                    // Reuses the authenticated client from the post to fetch the tree around the
                    // parent node.
                    var responseTree = http.GetAsync($"LogGroup/{treeNodeData.ParentNodeID}/BuildRelatedTree");
                    var jsonResponseTree = await apiHttpClient.GetFromJsonAsync<JsonResponse<SearchTreeResponseModel>>(responseTree);

                    if (jsonResponseTree?.IsSuccess == true && jsonResponseTree?.Data != null)
                    {
                        var model = jsonResponseTree?.Data;
                        // DoExpandNode asks the subscribers of searchEventService to expand the
                        // node when they receive the tree.
                        model.DoExpandNode = true;
                        searchEventService?.Publish(model);

                        await InvokeAsync(StateHasChanged);
                    }
                    else
                    {
                        // If the tree rebuild fails, the view falls back to a full page load at
                        // the parent node's path.
                        Navigation.NavigateTo($"/{treeNodeData.ParentNodeID}", true);
                    }
                }
                else
                {
                    Navigation.NavigateTo("/", true);
                }
            }
            else if (jsonResponse?.IsSuccess == false)
            {
                // Passes the request task and the server's message to the shared error box. The
                // popup stays open so the user can retry or cancel.
                await PopupMessageBox.ShowError(response, jsonResponse?.Message);
            }
        }
        else
        {
            // A No answer leaves nothing posted and closes the dialog, which completes ShowPopup's
            // task through PopupClosed.
            await DisposeModalPopup?.CloseAsync()!;
        }
    }

    /// <summary>
    /// Only sets the flag. The re-render after the EditForm callback then shows the
    /// ValidationSummary block.
    /// </summary>
    private void HandleInvalidSubmit(EditContext context)
    {
        displayValidationErrorMessages = true;
    }

    /// <summary>
    /// Opens the dialog for a tree node. Loads its disposable objects, rejects the node when it
    /// holds none or contains an abstract product, and asks for confirmation when contracts are
    /// active. Only then does it show the form. Once the form is shown, the returned task completes
    /// when PopupClosed runs, not when this method reaches its last line.
    /// </summary>
    public async Task<string> ShowPopup(TreeNodeData contextMenuTargetNode)
    {
        // A new source per call means the returned task belongs to this opening of the dialog
        // only.
        _taskCompletionSource = new TaskCompletionSource<string>();
        displayValidationErrorMessages = false;

        this.treeNodeData = contextMenuTargetNode;

        await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments { Visible = true });
        // A missing node falls back to ID 0, which is still sent to the API.
        var ID = this.treeNodeData?.TreeNodeID ?? 0;

        // send authorized request
        var http = await apiHttpClient.GetAuthenticatedClient();
        // As in the submit path, the un-awaited request task is passed straight into
        // GetFromJsonAsync.
        var response = http.GetAsync($"AssetDisposedData/{ID}/GetDisposableObjs");
        var jsonResponse = await apiHttpClient.GetFromJsonAsync<JsonResponse<DisposeDataIOModel>>(response);

        List<int> devicesWithContract = new();

        if (jsonResponse?.IsSuccess ?? false)
        {
            // If the response has no data, the list from the previous opening is kept, because the
            // null-coalescing falls back to the existing field.
            disposableObjects = jsonResponse?.Data?.DisposableObjects ?? disposableObjects;
            devicesWithContract = jsonResponse?.Data?.DevicesWithContract ?? devicesWithContract;

            if (disposableObjects.Count == 0)
            {
                await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments { Visible = false });
                await PopupMessageBox.ShowWarning(ADLifecycleRESX.Dispose_NoObjects);

                // Stops before the popup is shown. The task is completed here, as in the other
                // early exits.
                _taskCompletionSource.TrySetResult(null!);
                return await _taskCompletionSource.Task;
            }
        }
        else
        {
            // An unauthorized answer removes the access token from localStorage and forces a full
            // reload to the login redirect. This branch has no early return.
            if (jsonResponse?.ErrorCode == ErrorCodes.Unauthorized)
            {
                await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments());
                await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                Navigation.NavigateTo("/redirectToLogin", true);
            }
            else
            {
                await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments());
                await PopupMessageBox.ShowError(response, jsonResponse?.Message);

                _taskCompletionSource.TrySetResult(null!);
                return await _taskCompletionSource.Task;
            }
        }

        // Any single object in group 20 rejects the whole batch, with a warning.
        foreach (var obj in disposableObjects)
        {
            if (obj.DeviceGroupID == 20)  // 20 = AbstractProduct
            {
                await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments());
                await PopupMessageBox.ShowWarning(ADLifecycleRESX.Dispose_Abstract);
                _taskCompletionSource.TrySetResult(null!);
                return await _taskCompletionSource.Task;
            }
        }

        // Only a Yes answer goes on to the form. Any other answer ends the call with a null
        // result.
        if (devicesWithContract.Count > 0)
        {
            await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments());
            var dialogResult = await PopupMessageBox.Show("Asset.Desk WEB", ADLifecycleRESX.Dispose_ActiveContract, new string[] { DRARIRAPopupMessageBox.ButtonYes, DRARIRAPopupMessageBox.ButtonNo });
            if (dialogResult == DRARIRAPopupMessageBox.ButtonNo)
            {
                _taskCompletionSource.TrySetResult(null!);
                return await _taskCompletionSource.Task;
            }
        }

        // Exactly one object uses the single-object title. Any other count puts the count in place
        // of "XXX" in the multi-object title, so 3 objects gives "XXX" replaced by "3".
        this.DisposeModalTitle = disposableObjects.Count != 1 ? ADLifecycleRESX.DisposeMultiObjectModal_Title.Replace("XXX", disposableObjects.Count.ToString()) : ADLifecycleRESX.DisposeOneObjectModal_Title;

        // More than one object uses the group text, and one object uses the single text. The
        // node's DisplayName fills the format placeholder.
        this.confirmationMessage = string.Format(disposableObjects.Count > 1 ? ADLifecycleRESX.DisposeModal_ConfirmationMessage_Group : ADLifecycleRESX.DisposeModal_ConfirmationMessage_Single, this.treeNodeData?.DisplayName);

        model = new DisposeDialogDataModel
        {
            DisposalDate = DateTime.Now
        };

        // The employee is filled in and locked only when the logged-in user has a non-empty full
        // name. Otherwise the user types or picks one.
        if (this.LoginUser != null)
            if (this.LoginUser.EmployeeFullName != null && this.LoginUser.EmployeeFullName != string.Empty)
            {
                this.employeeIsReadOnly = true;
                model.EmployeeDisposed = this.LoginUser.EmployeeFullName;
            }

        await ShowLoadingPanel.InvokeAsync(new DRARIRALoadingPanelArguments { Visible = false });

        // From here the method waits until the popup closes, either through Cancel, a No answer or
        // a successful submit, all of which run PopupClosed.
        await DisposeModalPopup?.ShowAsync()!;

        return await _taskCompletionSource.Task;
    }

    /// <summary>
    /// Handler for the popup's Closed event. TrySetResult ignores calls after the first, so a
    /// second close of the same opening does nothing.
    /// </summary>
    void PopupClosed(PopupClosedEventArgs arg)
    {
        _taskCompletionSource.TrySetResult(null!);
    }

    /// <summary>
    /// Captured from the PRINT_AssetDisposedData component rendered in BuildRenderTree. It is null
    /// until that render has happened.
    /// </summary>
    PRINT_AssetDisposedData PrintAssetDisposedData;
    /// <summary>
    /// Collects every disposable object's DeviceID in list order and passes them to the print
    /// component in one call.
    /// </summary>
    async Task PrintAssetDisposed()
    {
        var printIDs = new List<Int64>();
        foreach (var obj in disposableObjects)
        {
            printIDs.Add(obj.DeviceID);
        }
        // Printing is skipped silently when no component reference has been captured.
        if (PrintAssetDisposedData != null)
            await PrintAssetDisposedData.DoPrint(printIDs);
    }

    /// <summary>
    /// The sequence numbers are fixed per source position so the renderer can diff frames. Changing
    /// the order of calls means renumbering them.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<DxPopup>(0);
        // The popup starts hidden and is opened only through ShowAsync on the captured reference.
        // CloseOnEscape, CloseOnOutsideClick and ShowCloseButton are all off, so the footer
        // buttons are the only way to close it.
        builder.AddAttribute(1, "Visible", false);
        builder.AddAttribute(2, "HeaderText", DisposeModalTitle);
        builder.AddAttribute(3, "ShowFooter", true);
        builder.AddAttribute(4, "CloseOnEscape", false);
        builder.AddAttribute(5, "CloseOnOutsideClick", false);
        builder.AddAttribute(6, "ShowCloseButton", false);
        // Closed completes the task returned by ShowPopup once the form has been shown.
        builder.AddAttribute(7, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, PopupClosed));
        // The templates ignore the popup info and render the form and footer from the current
        // fields, so changes to model or the flags show up on re-render.
        builder.AddAttribute(8, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(info => BuildBodyContent));
        builder.AddAttribute(9, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(info => BuildFooterContent));
        builder.AddComponentReferenceCapture(10, value => DisposeModalPopup = (DxPopup)value);
        builder.CloseComponent();

        // The print component is rendered next to the popup so its reference exists before any
        // print request.
        builder.OpenComponent<PRINT_AssetDisposedData>(11);
        builder.AddComponentReferenceCapture(12, value => PrintAssetDisposedData = (PRINT_AssetDisposedData)value);
        builder.CloseComponent();

        // Adds the PopupStyle stylesheet as raw markup after the components.
        builder.AddMarkupContent(13, PopupStyle);
    }

    /// <summary>
    /// The EditForm validates model. Its id "DisposeEditForm" lets the OK button in the popup
    /// footer, which sits outside this form element, submit it.
    /// </summary>
    private void BuildBodyContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<EditForm>(0);
        builder.AddAttribute(1, "Model", model);
        builder.AddAttribute(2, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, HandleValidSubmit));
        builder.AddAttribute(3, "OnInvalidSubmit", EventCallback.Factory.Create<EditContext>(this, HandleInvalidSubmit));
        builder.AddAttribute(4, "id", "DisposeEditForm");
        builder.AddAttribute(5, "ChildContent", (RenderFragment<EditContext>)(context => BuildFormContent));
        builder.CloseComponent();
    }

    /// <summary>
    /// Lays out label and input pairs in a two-column grid. Each input binds a value, a changed
    /// callback and an expression that lets validation link messages to the right model field.
    /// </summary>
    private void BuildFormContent(RenderTreeBuilder builder)
    {
        // Applies the data annotations declared on the model's type when the form is submitted.
        builder.OpenComponent<DataAnnotationsValidator>(0);
        builder.CloseComponent();

        builder.OpenElement(1, "div");
        builder.AddAttribute(2, "class", "mb-4 grid grid-cols-2 gap-y-4");

        // disposal date
        builder.OpenElement(3, "label");
        builder.AddAttribute(4, "class", "text-2xl whitespace-nowrap mr-8 mt-3 basis-1/4");
        builder.AddContent(5, ADLifecycleRESX.DisposeModal_DisposeDate);
        builder.AddContent(6, ":");
        builder.CloseElement();

        builder.OpenComponent<DRARIRADatePicker<DateTime>>(7);
        // "G" is the .NET general date and time pattern, so the picker shows the date with the
        // long time.
        builder.AddAttribute(8, "DisplayFormat", "G");
        builder.AddAttribute(9, "Id", "disposalDate");
        builder.AddAttribute(10, "Date", model.DisposalDate);
        builder.AddAttribute(11, "DateChanged", EventCallback.Factory.Create<DateTime>(this, value => model.DisposalDate = value));
        builder.AddAttribute(12, "DateExpression", (System.Linq.Expressions.Expression<Func<DateTime>>)(() => model.DisposalDate));
        builder.CloseComponent();

        // employee
        builder.OpenElement(13, "label");
        builder.AddAttribute(14, "class", "text-2xl font-medium my-auto");
        builder.AddAttribute(15, "for", "employeeID");
        builder.AddContent(16, ADLifecycleRESX.Employee);
        builder.AddContent(17, ":");
        builder.CloseElement();

        builder.OpenComponent<DRARIRAComboBoxEmployee>(18);
        builder.AddAttribute(19, "OnlyBindText", true);
        builder.AddAttribute(20, "AllowUserInput", true);
        // Reads employeeIsReadOnly, which ShowPopup sets when the logged-in user's name was filled
        // in.
        builder.AddAttribute(21, "ReadOnly", employeeIsReadOnly);
        builder.AddAttribute(22, "Text", model.EmployeeDisposed);
        builder.AddAttribute(23, "TextChanged", EventCallback.Factory.Create<string>(this, value => model.EmployeeDisposed = value));
        builder.AddAttribute(24, "TextExpression", (System.Linq.Expressions.Expression<Func<string>>)(() => model.EmployeeDisposed));
        builder.CloseComponent();

        // reason
        builder.OpenElement(25, "label");
        builder.AddAttribute(26, "class", "text-2xl whitespace-nowrap mr-8 mt-3 basis-1/4 row-span-2");
        builder.AddContent(27, ADLifecycleRESX.Reason);
        builder.AddContent(28, ":");
        builder.CloseElement();

        builder.OpenElement(29, "div");
        builder.AddAttribute(30, "class", "row-span-2");
        builder.OpenComponent<DRARIRAMemoEdit>(31);
        builder.AddAttribute(32, "Rows", 3);
        builder.AddAttribute(33, "Id", "DisposalReason");
        builder.AddAttribute(34, "Text", model.DisposalReason);
        builder.AddAttribute(35, "TextChanged", EventCallback.Factory.Create<string>(this, value => model.DisposalReason = value));
        builder.AddAttribute(36, "TextExpression", (System.Linq.Expressions.Expression<Func<string>>)(() => model.DisposalReason));
        builder.CloseComponent();
        builder.CloseElement();

        // vendor
        builder.OpenElement(37, "label");
        builder.AddAttribute(38, "class", "text-2xl font-medium my-auto");
        builder.AddAttribute(39, "for", "Consumer");
        builder.AddContent(40, ADLifecycleRESX.DisposeModal_Vendor);
        builder.AddContent(41, ":");
        builder.CloseElement();

        builder.OpenComponent<DRARIRAComboBoxVendor>(42);
        builder.AddAttribute(43, "AllowUserInput", true);
        builder.AddAttribute(44, "ReadOnly", false);
        builder.AddAttribute(45, "NullText", ADLifecycleRESX.DisposeModal_Vendor);
        builder.AddAttribute(46, "Text", model.Consumer);
        builder.AddAttribute(47, "TextChanged", EventCallback.Factory.Create<string>(this, value => model.Consumer = value));
        builder.AddAttribute(48, "TextExpression", (System.Linq.Expressions.Expression<Func<string>>)(() => model.Consumer));
        builder.CloseComponent();

        // print disposal document
        builder.OpenElement(49, "label");
        builder.AddAttribute(50, "class", "text-2xl font-medium my-auto");
        builder.AddAttribute(51, "for", "PrintDisposalDoc");
        builder.AddContent(52, ADLifecycleReportRESX.CaptionPrintDisposalDocument);
        builder.AddContent(53, ":");
        builder.CloseElement();

        // The check box writes straight to PrintDisposalDocument, which HandleValidSubmit reads
        // after a successful post.
        builder.OpenComponent<DRARIRACheckBox<bool>>(54);
        builder.AddAttribute(55, "Id", "PrintDisposalDoc");
        builder.AddAttribute(56, "Checked", PrintDisposalDocument);
        builder.AddAttribute(57, "CheckedChanged", EventCallback.Factory.Create<bool>(this, value => PrintDisposalDocument = value));
        builder.AddAttribute(58, "CheckedExpression", (System.Linq.Expressions.Expression<Func<bool>>)(() => PrintDisposalDocument));
        builder.CloseComponent();

        // The block is rendered only after a failed validation. It spans both grid columns.
        if (displayValidationErrorMessages)
        {
            builder.OpenElement(59, "div");
            builder.AddAttribute(60, "class", "text-red-500 text-2xl grid gap-2 w-5/6 m-auto border border-red-500 rounded-2xl p-2 col-start-1 col-end-3");
            builder.AddAttribute(61, "style", "margin-top:10px");
            builder.OpenComponent<ValidationSummary>(62);
            builder.AddAttribute(63, "class", "text-red-500 text-2xl w-5/6 m-auto border border-red-500 rounded-2xl p-2");
            builder.CloseComponent();
            builder.CloseElement();
        }

        builder.CloseElement();
    }

    /// <summary>
    /// The OK button has no click handler. It submits the form by id, so the EditForm's validation
    /// decides between HandleValidSubmit and HandleInvalidSubmit. Cancel only closes the popup.
    /// </summary>
    private void BuildFooterContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<DRARIRAButton>(0);
        builder.AddAttribute(1, "RenderStyle", ButtonRenderStyle.None);
        // Ties this footer button to the form with id "DisposeEditForm" in the popup body.
        builder.AddAttribute(2, "form", "DisposeEditForm");
        builder.AddAttribute(3, "SubmitFormOnClick", true);
        builder.AddAttribute(4, "Text", ADLifecycleRESX.OK);
        builder.AddAttribute(5, "CssClass", "fcsbtn-green text-xl");
        builder.CloseComponent();

        builder.OpenComponent<DRARIRAButton>(6);
        builder.AddAttribute(7, "RenderStyle", ButtonRenderStyle.Secondary);
        builder.AddAttribute(8, "Text", ADLifecycleRESX.Cancel);
        builder.AddAttribute(9, "CssClass", "fcsbtn-secondary text-xl");
        builder.AddAttribute(10, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, ButtonCancelClick));
        builder.CloseComponent();
    }

    /// <summary>
    /// Raw style block added by BuildRenderTree. It sets the popup header font size, the footer's
    /// flex layout and padding, and the body padding.
    /// </summary>
    private const string PopupStyle =
        "<style>\r\n" +
        "    /* Header */\r\n" +
        "    .dxbl-modal > .dxbl-modal-root > .dxbl-popup > .dxbl-modal-content .dxbl-popup-header > .dxbl-modal-header .dxbl-modal-header-default,\r\n" +
        "    .dxbl-modal > .dxbl-modal-root > .dxbl-popup > .dxbl-modal-content > .dxbl-modal-header .dxbl-modal-header-default {\r\n" +
        "        font-size: medium;\r\n" +
        "    }\r\n\r\n" +
        "    /* Footer */\r\n" +
        "    .dxbl-modal > .dxbl-modal-root > .dxbl-popup > .dxbl-modal-content > .dxbl-modal-footer {\r\n" +
        "        display: flex;\r\n" +
        "        gap: 5px;\r\n" +
        "        align-items: center;\r\n" +
        "        -webkit-justify-content: flex-end;\r\n" +
        "        justify-content: flex-start;\r\n" +
        "        padding-top: 5px;\r\n" +
        "        padding-bottom: 5px;\r\n" +
        "    }\r\n\r\n" +
        "    /* Body */\r\n" +
        "    .dxbl-modal > .dxbl-modal-root > .dxbl-popup > .dxbl-modal-content > .dxbl-modal-body {\r\n" +
        "        padding: 2rem;\r\n" +
        "    }\r\n" +
        "</style>";
}
