/*
 * A modal dialog that asks the user to pick a label template file and whether child objects are
 * printed, and returns the choice as a PRINT_LabelResponseSet from the awaitable ShowPopup.
 * ShowPopup loads the template list from the API and fills in display texts. It can finish without
 * showing the dialog when there is exactly one template. Otherwise it opens the DxPopup and waits
 * on a TaskCompletionSource. CommitSelectedFile completes that task with the chosen file, and the
 * popup's Closed handler completes it with null, so cancelling returns null.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Tree;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.CommonFunct.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Linq.Expressions;
using System.Net.Http.Json;

namespace DRARIRA.AssetDesk.Printing.Label;

public class PrintLabel_SelectLabelFileModal: ComponentBase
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
    /// Defaults to true and is not reset in ShowPopup, so the last checkbox state carries over to
    /// later calls on the same instance.
    /// </summary>
    private bool printChildObjects = true;
    private bool CheckBoxReadOnly;

    DxPopup PrintingSelectFilePopup { get; set; } = null!;
    List<FormFileResponseModel>? LstFormFile;
    /// <summary>
    /// Kept across ShowPopup calls, so a previous choice stays selected while that template is
    /// still in the freshly loaded list.
    /// </summary>
    int? SelectedFormFileID;
    TreeNodeData _treeNodeData = null!;
    /// <summary>
    /// Created at construction so PopupClosed always has a target; ShowPopup replaces it on each
    /// call so every call awaits its own result.
    /// </summary>
    TaskCompletionSource<PRINT_LabelResponseSet> _taskCompletionSource = new();

    [CascadingParameter]
    private DRARIRAPopupMessageBox PopupMessageBox { get; set; } = null!;

    public async Task<PRINT_LabelResponseSet> ShowPopup(TreeNodeData treeNodeData)
    {
        _taskCompletionSource = new();
        _treeNodeData = treeNodeData;

        // Chooses 2 when the current thread culture's two-letter name is "en" and 1 otherwise. For
        // example, "de-DE" gives "de", so 1 is requested.
        int formType = (Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName == "en") ? 2 : 1;

        HttpClient authenticatedClient = await apiHttpClient.GetAuthenticatedClient(false);
        // The request task is not awaited here; it goes to GetFromJsonAsync and, on failure, to
        // ShowError, which also receives the task.
        Task<HttpResponseMessage> responseGetDataTask = authenticatedClient.GetAsync($"FormFile/GetByType/{1}/{formType}");
        JsonResponse<List<FormFileResponseModel>>? jsonResponseLabelFileList = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<FormFileResponseModel>>>(responseGetDataTask)!;

        if (jsonResponseLabelFileList?.IsSuccess == true)
        {
            LstFormFile = jsonResponseLabelFileList.Data;
            if (LstFormFile != null)
                foreach (FormFileResponseModel item in LstFormFile)
                {
                    // Builds a display text only when none was supplied. With an empty Description
                    // it is the bare FileName. Otherwise it is Description followed by the part of
                    // FileName that GetStringByCharFROMLeft returns for ".", in parentheses.
                    if (item.FileDescriptionForDisplay == null || item.FileDescriptionForDisplay == string.Empty)
                        item.FileDescriptionForDisplay = item.Description == null || item.Description == string.Empty ? item.FileName :
                            item.Description + " (" + STRFunctCommonFunct.GetStringByCharFROMLeft(item.FileName, ".") + ")";
                }
            if (LstFormFile != null)
            {
                if (LstFormFile.Count > 0)
                {
                    // Falls back to the first template when nothing is selected yet or the earlier
                    // selection is no longer in the list.
                    if (!SelectedFormFileID.HasValue || !LstFormFile.Where(x => x.FormFileID == SelectedFormFileID).Any())
                        SelectedFormFileID = LstFormFile.First().FormFileID;
                }

                // Auto-commit applies only to a single template and a node type other than 3. For
                // type 3 the dialog is always shown, because only then is the checkbox editable
                // (see OnShowing).
                if (LstFormFile.Count == 1 && treeNodeData.ConnectedNodeType != 3)
                {
                    await CommitSelectedFile();

                    // When CommitSelectedFile has set the result, this await returns without the
                    // popup being shown. Otherwise the popup is shown below.
                    if (_taskCompletionSource.Task.IsCompleted)
                    {
                        return await _taskCompletionSource.Task;
                    }
                }
            }
        }
        else if (jsonResponseLabelFileList?.ErrorCode == ErrorCodes.Unauthorized)
        {
            // On an unauthorized response, the stored token is removed and forceLoad makes the
            // browser fully reload at the login redirect.
            await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
            Navigation.NavigateTo("/redirectToLogin", true);
        }
        else
        {
            await PopupMessageBox.ShowError(responseGetDataTask, jsonResponseLabelFileList?.Message);
        }

        // Reached after an API error, and also when auto-commit did not set a result, for example
        // because the file was missing. The caller then waits until OK or Cancel completes the
        // task.
        await PrintingSelectFilePopup.ShowAsync();
        {
            return await _taskCompletionSource.Task;
        }
    }

    async Task CommitSelectedFile()
    {
        // With no selection, nothing is returned and the popup stays open, so pressing OK with an
        // empty combo box does nothing.
        if (!SelectedFormFileID.HasValue)
            return;

        // The selection can fail to match when LstFormFile is null; the file name then stays null
        // and the result is still set.
        FormFileResponseModel? selectedFileItem = LstFormFile?.Where(x => x.FormFileID == SelectedFormFileID).FirstOrDefault();
        string? fullFileName;
        if (selectedFileItem != null && selectedFileItem.Directory != null)
        {
            string directory = selectedFileItem.Directory;
            // Appends the separator only when missing. For example, on a platform where it is '/',
            // "labels" and "box.lbl" give "labels/box.lbl", and "labels/" is not doubled.
            if (!directory.EndsWith(Path.DirectorySeparatorChar))
                directory += Path.DirectorySeparatorChar;

            fullFileName = directory + selectedFileItem.FileName;

            // A missing file shows a warning with XXX replaced by the path, and returns without a
            // result, so the dialog stays open for another choice.
            if (!File.Exists(fullFileName))
            {
                await PopupMessageBox.ShowWarning(Resources.ADPrintingRESX.MsgBoxLabelFileNotFound.Replace("XXX", fullFileName));
                return;
            }
        }
        else
            fullFileName = null;

        var fileResponse = new PRINT_LabelResponseSet()
        {
            FileName = fullFileName,
            PrintChildObjects = printChildObjects
        };

        // TrySetResult is used because a later Closed event (or a repeated OK) targets the same
        // task; after the first result those calls are ignored instead of throwing.
        _taskCompletionSource.TrySetResult(fileResponse);
        await PrintingSelectFilePopup.CloseAsync();
    }

    async Task ButtonOKClick()
    {
        await CommitSelectedFile();
    }

    async Task ButtonCancelClick()
    {
        // Cancel only closes the popup; the null result comes from PopupClosed.
        await PrintingSelectFilePopup.CloseAsync();
    }

    void OnShowing()
    {
        // The checkbox is editable only when the node's ConnectedNodeType is 3; for every other
        // type it is read-only and keeps printChildObjects as it was.
        if (_treeNodeData != null)
            CheckBoxReadOnly = !(_treeNodeData.ConnectedNodeType == 3);
    }

    void PopupClosed(PopupClosedEventArgs arg)
    {
        // Signals cancellation with null. After OK has already set a result, this call has no
        // effect, so OK still returns the chosen file.
        _taskCompletionSource.TrySetResult(null!);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<DxPopup>(0);
        // The popup starts hidden and is only opened through ShowAsync on the reference captured
        // below.
        builder.AddComponentParameter(1, "Visible", false);
        builder.AddComponentParameter(2, "HeaderText", Resources.ADPrintingRESX.SelectLabelTemplateHeader);
        builder.AddComponentParameter(3, "ShowFooter", true);
        builder.AddComponentParameter(4, "SizeMode", (SizeMode?)SizeMode.Large);
        builder.AddComponentParameter(5, "Scrollable", false);
        builder.AddComponentParameter(6, "Showing", EventCallback.Factory.Create<PopupShowingEventArgs>(this, OnShowing));
        // With no close button, no Escape and no outside click, the footer buttons are the only
        // way this markup offers to close the popup.
        builder.AddComponentParameter(7, "ShowCloseButton", false);
        builder.AddComponentParameter(8, "CloseOnEscape", false);
        builder.AddComponentParameter(9, "CloseOnOutsideClick", false);
        builder.AddComponentParameter(10, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, PopupClosed));
        builder.AddAttribute(11, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(context => body =>
        {
            body.OpenElement(12, "p");
            body.AddContent(13, Resources.ADPrintingRESX.SelectTemplate_Description);
            body.CloseElement();
            body.AddMarkupContent(14, "\r\n        <br>\r\n\r\n        ");
            body.OpenElement(15, "label");
            body.AddAttribute(16, "class", "font-medium my-auto");
            body.AddAttribute(17, "for", "label-type");
            body.AddContent(18, Resources.ADPrintingRESX.LabelType);
            body.AddContent(19, ": ");
            body.CloseElement();
            body.AddMarkupContent(20, "\r\n        ");
            // Two-way binding: ValueChanged writes the picked FormFileID into SelectedFormFileID,
            // which CommitSelectedFile reads; ValueExpression points at the same field.
            body.OpenComponent<DRARIRAComboBox<FormFileResponseModel, int?>>(21);
            body.AddComponentParameter(22, "Data", LstFormFile);
            body.AddComponentParameter(23, "Id", "label-type");
            body.AddComponentParameter(24, "ValueFieldName", "FormFileID");
            body.AddComponentParameter(25, "TextFieldName", "FileDescriptionForDisplay");
            body.AddComponentParameter(26, "ReadOnly", false);
            body.AddComponentParameter(27, "AllowUserInput", false);
            body.AddComponentParameter(28, "NullText", Resources.ADPrintingRESX.SelectLabel_Placeholder);
            body.AddComponentParameter(29, "Value", SelectedFormFileID);
            body.AddComponentParameter(30, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => SelectedFormFileID = value));
            body.AddComponentParameter(31, "ValueExpression", (Expression<Func<int?>>)(() => SelectedFormFileID));
            body.CloseComponent();
            body.AddMarkupContent(32, "\r\n\r\n        ");
            body.OpenElement(33, "div");
            body.AddAttribute(34, "class", "flex");
            body.OpenElement(35, "label");
            body.AddAttribute(36, "class", "font-medium my-auto");
            body.AddAttribute(37, "for", "label-childobjects");
            body.AddContent(38, Resources.ADPrintingRESX.PrintSubordinates);
            body.AddContent(39, ": ");
            body.CloseElement();
            body.AddMarkupContent(40, "\r\n            ");
            body.OpenComponent<DRARIRACheckBox<bool>>(41);
            body.AddComponentParameter(42, "Id", "label-childobjects");
            // CheckBoxReadOnly is set in OnShowing, which runs as the popup opens, so each
            // ShowPopup call applies the current node's rule.
            body.AddComponentParameter(43, "ReadOnly", CheckBoxReadOnly);
            body.AddComponentParameter(44, "Checked", printChildObjects);
            // Checkbox changes update printChildObjects, which is copied into the result when the
            // choice is committed.
            body.AddComponentParameter(45, "CheckedChanged", EventCallback.Factory.Create<bool>(this, value => printChildObjects = value));
            body.AddComponentParameter(46, "CheckedExpression", (Expression<Func<bool>>)(() => printChildObjects));
            body.CloseComponent();
            body.CloseElement();
        }));
        builder.AddAttribute(47, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(context => footer =>
        {
            footer.OpenComponent<DRARIRAButton>(48);
            footer.AddComponentParameter(49, "RenderStyle", ButtonRenderStyle.None);
            footer.AddComponentParameter(50, "Text", "OK");
            footer.AddComponentParameter(51, "CssClass", "fcsbtn-green text-xl");
            // OK goes through the same CommitSelectedFile path as the single-template shortcut, so
            // the missing-file check and the empty-selection check apply here too.
            footer.AddComponentParameter(52, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, ButtonOKClick));
            footer.CloseComponent();
            footer.AddMarkupContent(53, "\r\n        ");
            footer.OpenComponent<DRARIRAButton>(54);
            footer.AddComponentParameter(55, "RenderStyle", ButtonRenderStyle.Secondary);
            footer.AddComponentParameter(56, "Text", Resources.ADPrintingRESX.Cancel);
            footer.AddComponentParameter(57, "CssClass", "fcsbtn-secondary text-xl");
            footer.AddComponentParameter(58, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, ButtonCancelClick));
            footer.CloseComponent();
        }));
        // The reference is assigned during rendering, so the component must have rendered before
        // ShowPopup calls ShowAsync or CloseAsync on it.
        builder.AddComponentReferenceCapture(59, value => PrintingSelectFilePopup = (DxPopup)value);
        builder.CloseComponent();
        builder.AddMarkupContent(60, "\r\n\r\n\r\n");
        // Global style rules for modal header font size, footer button layout and body padding.
        // They are emitted next to the popup and apply to any DevExpress modal on the page.
        builder.AddMarkupContent(61, "<style>\r\n    /* Header */\r\n    .dxbl-modal > .dxbl-modal-root > .dxbl-popup > .dxbl-modal-content .dxbl-popup-header > .dxbl-modal-header .dxbl-modal-header-default,\r\n    .dxbl-modal > .dxbl-modal-root > .dxbl-popup > .dxbl-modal-content > .dxbl-modal-header .dxbl-modal-header-default {\r\n        font-size: medium;\r\n    }\r\n\r\n    /* Footer */\r\n    .dxbl-modal > .dxbl-modal-root > .dxbl-popup > .dxbl-modal-content > .dxbl-modal-footer {\r\n        display: flex;\r\n        gap: 5px;\r\n        align-items: center;\r\n        -webkit-justify-content: flex-end;\r\n        justify-content: flex-start;\r\n        padding-top: 5px;\r\n        padding-bottom: 5px;\r\n    }\r\n\r\n    /* Body */\r\n    .dxbl-modal > .dxbl-modal-root > .dxbl-popup > .dxbl-modal-content > .dxbl-modal-body {\r\n        padding: 2rem;\r\n    }\r\n</style>");
    }
}
