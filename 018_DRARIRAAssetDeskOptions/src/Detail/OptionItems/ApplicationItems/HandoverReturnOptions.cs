/*
 * Blazor options panel for handover and return receipts: it loads a receipt storage path, a
 * username, a password and a save-after-signature flag through ADManagerSetHelper, shows them in a
 * hand-built render tree, and writes changes back. The form starts read-only; Edit_Click unlocks
 * it, Save_Click queues only the fields that differ from their baselines and then stores them, and
 * Cancel_Click locks it again and reloads. Each editable value is paired with an _OriginalVal
 * copy, taken at load and after each save, and that pair decides whether SetValue is called. The
 * password is decoded after reading and encoded before writing, so the text box and every
 * comparison use the decoded form.
 */
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Options.Resources;
using DRARIRA.CommonFunct.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Linq.Expressions;
using System.Net.Http.Json;

namespace DRARIRA.AssetDesk.Options.Detail.OptionItems.ApplicationItems
{
    /// <summary>
    /// All markup comes from BuildRenderTree. The event callbacks are created with this component
    /// as receiver, so it re-renders after each handler, and that is how field edits and IsReadOnly
    /// changes reach the screen.
    /// </summary>
    public class HandoverReturnOptions : ComponentBase
    {
        [Inject]
        private NavigationManager Navigation { get; set; } = null!;

        [Inject]
        private IJSRuntime JsRuntime { get; set; } = null!;

        [Inject]
        private HttpClient httpClient { get; set; } = null!;

        [Inject]
        ApiHttpClientFactory apiHttpClient { get; set; } = null!;

        /// <summary>
        /// Supplied by an ancestor, and Save_Click invokes it only when the store succeeds. If
        /// nothing cascades it, the default EventCallback makes InvokeAsync complete without doing
        /// anything.
        /// </summary>
        [CascadingParameter]
        private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }

        [Inject]
        private ADManagerSetHelper ADManagerSetClassic { get; set; } = null!;

        /// <summary>
        /// Current values bound to the inputs. Each has an _OriginalVal twin holding the value last
        /// loaded or saved, and Save_Click writes a setting only when the two differ.
        /// </summary>
        private string _receiptPath = "";
        private string _receiptPath_OriginalVal = "";
        private string _username = "";
        private string _username_OriginalVal = "";
        /// <summary>
        /// Held in decoded form; the value passed to SetValue is
        /// PasswordEncodingHelper.PasswordEncode of this text.
        /// </summary>
        private string _receiptPassword = "";
        private string _receiptPassword_OriginalVal = "";
        /// <summary>
        /// Starts true, matching the default that GetValueBool falls back to when loading.
        /// </summary>
        private bool _saveReceiptsAfterSignature = true;
        private bool _saveReceiptsAfterSignature_OriginalVal = true;
        /// <summary>
        /// Placeholder for the password box, rebuilt on each load from the password length. Its
        /// previous value is fed back into PreFill as the first argument.
        /// </summary>
        private string _password_secured = string.Empty;

        /// <summary>
        /// Starts true so the form opens locked. It drives ReadOnly on every input and decides
        /// which footer buttons render.
        /// </summary>
        private bool IsReadOnly = true;

        /// <summary>
        /// Runs when parameters are set and again from Cancel_Click, so it both loads and resets.
        /// Each value is copied into its baseline right after reading, so a fresh load counts as
        /// unchanged.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            // The empty default and the ?? fallback keep the string fields non-null, so the !=
            // checks in Save_Click always compare two strings.
            _receiptPath = await ADManagerSetClassic.GetValueString("HandoverReturnReceiptPath", string.Empty) ?? string.Empty;
            _receiptPath_OriginalVal = _receiptPath;

            _username = await ADManagerSetClassic.GetValueString("HandoverReturnReceiptUsername", string.Empty) ?? string.Empty;
            _username_OriginalVal = _username;

            _receiptPassword = await ADManagerSetClassic.GetValueString("HandoverReturnReceiptPassword", string.Empty) ?? string.Empty;
            // Decoding happens before the baseline is taken, so Save_Click compares decoded text
            // with decoded text. If PasswordDecode returns null, the password becomes empty.
            _receiptPassword = PasswordEncodingHelper.PasswordDecode(_receiptPassword) ?? string.Empty;
            _receiptPassword_OriginalVal = _receiptPassword;

            _saveReceiptsAfterSignature = await ADManagerSetClassic.GetValueBool("HandoverReturnSaveReceiptsAfterSignature", true);
            _saveReceiptsAfterSignature_OriginalVal = _saveReceiptsAfterSignature;

            // An empty password passes length 0. Otherwise the character count is passed, so an
            // 8-character password passes 8 together with "*".
            _password_secured = STRFunctCommonFunct.PreFill(_password_secured, _receiptPassword == string.Empty ? 0 : _receiptPassword.Length, "*");
        }

        /// <summary>
        /// Clears the helper's changed values before editing starts; Save_Click then queues edits
        /// with SetValue, and StoreToDBAsync persists them.
        /// </summary>
        private void Edit_Click()
        {
            ADManagerSetClassic.ResetChangedValues();

            IsReadOnly = false;
        }

        /// <summary>
        /// Queues only the settings whose current value differs from its baseline, stores them, and
        /// then moves the baselines. The order matters: the comparisons must run before the
        /// baselines are overwritten.
        /// </summary>
        private async System.Threading.Tasks.Task Save_Click()
        {

            // For example, if only the username was edited, only HandoverReturnReceiptUsername is
            // set and the other three settings are not queued.
            if(_receiptPath != _receiptPath_OriginalVal)
                ADManagerSetClassic.SetValue("HandoverReturnReceiptPath", _receiptPath);

            // The comparison uses the decoded text, and only the value handed to SetValue is
            // encoded; a null encode result is stored as an empty string.
            if(_receiptPassword != _receiptPassword_OriginalVal)
                ADManagerSetClassic.SetValue("HandoverReturnReceiptPassword", PasswordEncodingHelper.PasswordEncode(_receiptPassword) ?? string.Empty);
            
            if(_username != _username_OriginalVal)
                ADManagerSetClassic.SetValue("HandoverReturnReceiptUsername", _username);
            
            // The flag is passed as a bool, unlike the string settings above.
            if(_saveReceiptsAfterSignature != _saveReceiptsAfterSignature_OriginalVal)
                ADManagerSetClassic.SetValue("HandoverReturnSaveReceiptsAfterSignature", _saveReceiptsAfterSignature);

            // This is an assignment inside the condition, so the store result becomes IsReadOnly.
            // On true the form locks and the success toast is raised; on false the inputs stay
            // editable and no toast is shown.
            if (IsReadOnly = await ADManagerSetClassic.StoreToDBAsync())
            {
                await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments()
                {
                    ShowSavedDataSuccess = true
                });
            }

            // The baselines move to the current values after the store attempt, whatever its
            // result, so a later save queues only fields edited after this point.
            _receiptPath_OriginalVal = _receiptPath;
            _receiptPassword_OriginalVal = _receiptPassword;
            _username_OriginalVal = _username;
            _saveReceiptsAfterSignature_OriginalVal = _saveReceiptsAfterSignature;
        }
        /// <summary>
        /// Locks the form first, then reloads every setting.
        /// </summary>
        private async System.Threading.Tasks.Task Cancel_Click()
        {
            IsReadOnly = true;

            // Re-reading the settings overwrites both the edited fields and their baselines, which
            // discards unsaved input and rebuilds the password placeholder.
            await OnParametersSetAsync();
        }

        /// <summary>
        /// The sequence numbers are fixed literals so Blazor's diff can match frames between
        /// renders. Each must stay unique and tied to its call site, including those inside the
        /// conditional footer branches.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "p-4 grid gap-x-4 h-full");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "max-h-full p-4 grid grid-rows-option ");
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "h-full card");
            builder.AddAttribute(6, "style", "overflow: overlay;");

            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "text-2xl card-header");
            builder.AddContent(9, ADOptionsRESX.AppHandoverReturn);
            builder.CloseElement();
            builder.AddMarkupContent(10, "\r\n            ");

            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "text-2xl card-body h-innerDetailHeightSpecial pt-8");
            builder.AddAttribute(13, "style", "overflow: overlay !important;");
            builder.OpenElement(14, "div");
            builder.AddAttribute(15, "class", "card");

            builder.OpenElement(16, "div");
            builder.AddAttribute(17, "class", "text-2xl card-header");
            builder.AddContent(18, ADOptionsRESX.DocumentAllocation);
            builder.CloseElement();
            builder.AddMarkupContent(19, "\r\n                    ");

            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "text-2xl card-body");
            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "flex gap-4");
            builder.AddContent(24, ADOptionsRESX.HandoverReturn_PathDescription);
            builder.CloseElement();
            builder.AddMarkupContent(25, "\r\n                        <br>\r\n\r\n                        ");

            builder.OpenElement(26, "div");
            builder.AddAttribute(27, "class", "text-2xl card-body grid grid-cols-[13rem_1fr] gap-x-8 gap-y-6");
            builder.AddAttribute(28, "style", "overflow: hidden");
            builder.OpenElement(29, "label");
            builder.AddAttribute(30, "class", "font-medium my-auto");
            builder.AddAttribute(31, "for", "receiptpath");
            builder.AddContent(32, ADOptionsRESX.ReceiptPath);
            builder.AddContent(33, ":");
            builder.CloseElement();
            builder.AddMarkupContent(34, "\r\n                            ");
            builder.OpenElement(35, "div");
            builder.AddAttribute(36, "class", "flex gap-4");
            builder.OpenElement(37, "div");
            builder.AddAttribute(38, "style", "min-width: 50rem !important;");
            // Two-way binding: Text pushes the field into the box, and TextChanged writes the
            // typed value back. Because the callback's receiver is this component, it re-renders
            // with the new value.
            builder.OpenComponent<DRARIRATextBox>(39);
            builder.AddComponentParameter(40, "Id", "receiptpath");
            builder.AddComponentParameter(41, "NullText", ADOptionsRESX.ReceiptPath);
            // Tied to IsReadOnly, so the box becomes editable only after Edit_Click and locks
            // again after a successful save or a cancel.
            builder.AddComponentParameter(42, "ReadOnly", IsReadOnly);
            builder.AddComponentParameter(43, "Text", _receiptPath);
            builder.AddComponentParameter(44, "TextChanged", EventCallback.Factory.Create<string>(this, (string value) => _receiptPath = value));
            builder.AddComponentParameter(45, "TextExpression", (Expression<Func<string>>)(() => _receiptPath));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(46, "\r\n\r\n                    ");

            builder.OpenElement(47, "div");
            builder.AddAttribute(48, "class", "flex gap-4 mt-8 mx-5");
            builder.AddContent(49, ADOptionsRESX.HandoverReturn_LogOnDescription);
            builder.CloseElement();
            builder.AddMarkupContent(50, "\r\n                    <br>\r\n\r\n                    ");

            builder.OpenElement(51, "div");
            builder.AddAttribute(52, "class", "card mt-0 mb-5 mx-8");
            builder.OpenElement(53, "div");
            builder.AddAttribute(54, "class", "text-2xl card-header");
            builder.AddContent(55, ADOptionsRESX.HandoverReturnHeaderLoginInfo);
            builder.CloseElement();
            builder.AddMarkupContent(56, "\r\n                        ");
            builder.OpenElement(57, "div");
            builder.AddAttribute(58, "class", "text-2xl card-body");
            builder.OpenElement(59, "div");
            builder.AddAttribute(60, "class", "text-2xl card-body grid grid-cols-[13rem_1fr] gap-x-8 gap-y-6");
            builder.AddAttribute(61, "style", "overflow: hidden");

            builder.OpenElement(62, "label");
            builder.AddAttribute(63, "class", "font-medium my-auto");
            builder.AddAttribute(64, "for", "username");
            builder.AddContent(65, ADOptionsRESX.Username);
            builder.AddContent(66, ":");
            builder.CloseElement();
            builder.AddMarkupContent(67, "\r\n                                ");
            builder.OpenElement(68, "div");
            builder.AddAttribute(69, "class", "flex gap-4");
            builder.OpenElement(70, "div");
            builder.AddAttribute(71, "style", "min-width: 50rem !important;");
            builder.OpenComponent<DRARIRATextBox>(72);
            builder.AddComponentParameter(73, "Id", "username");
            builder.AddComponentParameter(74, "NullText", ADOptionsRESX.Username);
            builder.AddComponentParameter(75, "ReadOnly", IsReadOnly);
            builder.AddComponentParameter(76, "Text", _username);
            builder.AddComponentParameter(77, "TextChanged", EventCallback.Factory.Create<string>(this, (string value) => _username = value));
            builder.AddComponentParameter(78, "TextExpression", (Expression<Func<string>>)(() => _username));
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(79, "\r\n                                    ");
            builder.OpenElement(80, "div");
            builder.AddAttribute(81, "class", "text-xl my-auto pl-4");
            builder.AddAttribute(82, "style", "font-style: italic;");
            builder.AddContent(83, ADOptionsRESX.HandoverReturn_LoginTip);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(84, "\r\n\r\n                                ");

            builder.OpenElement(85, "label");
            builder.AddAttribute(86, "class", "font-medium my-auto");
            builder.AddAttribute(87, "for", "password");
            builder.AddContent(88, ADOptionsRESX.ADPassword);
            builder.AddContent(89, ":");
            builder.CloseElement();
            builder.AddMarkupContent(90, "\r\n                                ");
            builder.OpenElement(91, "div");
            builder.AddAttribute(92, "class", "flex gap-4");
            builder.OpenElement(93, "div");
            builder.AddAttribute(94, "style", "min-width: 50rem !important;");
            // Same binding pattern as the other boxes, but with Password set. NullText takes the
            // _password_secured placeholder built from the stored password length, not a resource
            // label.
            builder.OpenComponent<DRARIRATextBox>(95);
            builder.AddComponentParameter(96, "Id", "password");
            builder.AddComponentParameter(97, "NullText", _password_secured);
            builder.AddComponentParameter(98, "ReadOnly", IsReadOnly);
            builder.AddComponentParameter(99, "Password", true);
            builder.AddComponentParameter(100, "Text", _receiptPassword);
            builder.AddComponentParameter(101, "TextChanged", EventCallback.Factory.Create<string>(this, (string value) => _receiptPassword = value));
            builder.AddComponentParameter(102, "TextExpression", (Expression<Func<string>>)(() => _receiptPassword));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(103, "\r\n\r\n                    ");

            builder.OpenElement(104, "div");
            builder.AddAttribute(105, "class", "flex my-6 mx-5");
            // The checkbox follows the text-box pattern, using Checked and CheckedChanged bound to
            // _saveReceiptsAfterSignature and locked by IsReadOnly.
            builder.OpenComponent<DRARIRACheckBox<bool>>(106);
            builder.AddComponentParameter(107, "Id", "saveReceipt");
            builder.AddComponentParameter(108, "ReadOnly", IsReadOnly);
            builder.AddComponentParameter(109, "Checked", _saveReceiptsAfterSignature);
            builder.AddComponentParameter(110, "CheckedChanged", EventCallback.Factory.Create<bool>(this, (bool value) => _saveReceiptsAfterSignature = value));
            builder.AddComponentParameter(111, "CheckedExpression", (Expression<Func<bool>>)(() => _saveReceiptsAfterSignature));
            builder.CloseComponent();
            builder.AddMarkupContent(112, "\r\n                        ");
            builder.OpenElement(113, "label");
            builder.AddAttribute(114, "class", "font-medium my-auto ml-6");
            builder.AddAttribute(115, "for", "saveReceipt");
            builder.AddContent(116, ADOptionsRESX.SaveAfterSignature);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(117, "\r\n\r\n            ");

            builder.OpenElement(118, "div");
            builder.AddAttribute(119, "class", "card-footer");
            builder.OpenElement(120, "div");
            builder.AddAttribute(121, "class", "flex px-10 pb-6");
            // Both if blocks test the same field and nothing changes it during rendering, so
            // exactly one of them renders: Edit while locked, Save and Cancel while editable.
            if (IsReadOnly)
            {
                builder.OpenComponent<DRARIRAButton>(122);
                builder.AddComponentParameter(123, "CssClass", "fcsbtn-green rounded-lg text-xl font-semibold");
                // Edit_Click is synchronous, so it is wrapped as an Action; the callback still
                // re-renders afterwards, which swaps in the editable inputs and the Save and
                // Cancel buttons.
                builder.AddComponentParameter(124, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(Edit_Click)));
                builder.AddAttribute(125, "ChildContent", (RenderFragment)(content => content.AddContent(126, ADOptionsRESX.Edit)));
                builder.CloseComponent();
            }
            if (!IsReadOnly)
            {
                builder.OpenElement(127, "div");
                builder.AddAttribute(128, "class", "col-start-1 col-end-2 grid grid-cols-2 gap-x-6");
                builder.OpenComponent<DRARIRAButton>(129);
                builder.AddComponentParameter(130, "CssClass", "fcsbtn-green rounded-lg text-xl");
                // Wrapped as Func<Task> so the re-render waits for StoreToDBAsync and picks up the
                // IsReadOnly value it assigned.
                builder.AddComponentParameter(131, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(Save_Click)));
                builder.AddAttribute(132, "ChildContent", (RenderFragment)(content => content.AddContent(133, ADOptionsRESX.Save)));
                builder.CloseComponent();
                builder.AddMarkupContent(134, "\r\n                            ");
                builder.OpenComponent<DRARIRAButton>(135);
                builder.AddComponentParameter(136, "CssClass", "fcsbtn-secondary rounded-lg text-xl");
                // Wrapped as Func<Task> so the callback waits for the reload inside Cancel_Click
                // before re-rendering.
                builder.AddComponentParameter(137, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(Cancel_Click)));
                builder.AddAttribute(138, "ChildContent", (RenderFragment)(content => content.AddContent(139, ADOptionsRESX.Cancel)));
                builder.CloseComponent();
                builder.CloseElement();
            }
            // These closes end the footer and then the wrappers opened at the top of the method.
            // Their count must match the opened elements, or the builder's frame structure is
            // unbalanced.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
