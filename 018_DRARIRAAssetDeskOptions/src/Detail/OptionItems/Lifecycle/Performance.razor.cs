/*
 * Blazor component that shows and edits three lifecycle settings read from ADManagerSetClassic: a
 * week count, a month count and a boolean flag. Each value lives in a field beside an _OriginalVal
 * snapshot, and both are filled in OnParametersSetAsync. The inputs stay locked until Edit_Click.
 * Save_Click writes only the keys whose values differ from their snapshots, then calls
 * StoreToDBAsync, and its result decides whether the form locks again. Cancel_Click locks the form
 * and reloads from the helper, which throws away any unsaved input.
 */
#pragma warning disable 1591 // Missing XML
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Options.Resources;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Linq.Expressions;
using System.Net.Http.Json;
using System.Web;
using DRARIRA.Controls.Controls.Common;

namespace DRARIRA.AssetDesk.Options.Detail.OptionItems.Lifecycle
{
    public class Performance : ComponentBase
    {
        /// <summary>
        /// Starts true. It drives the ReadOnly attribute of every input and decides which footer
        /// buttons BuildRenderTree renders.
        /// </summary>
        private bool IsReadOnly = true;

        /// <summary>
        /// Nullable because it is bound to DRARIRANumeric&lt;int?&gt;, so clearing the input can
        /// leave null here; Save_Click turns null into 0 before comparing.
        /// </summary>
        private int? lastScan = 0;
        /// <summary>
        /// Snapshot of the value last loaded or saved; Save_Click compares against it to decide
        /// whether to call SetValue for the key.
        /// </summary>
        private int? lastScan_OriginalVal = 0;

        private int? inventoryDate = 0;
        private int? inventoryDate_OriginalVal = 0;
        /// <summary>
        /// Not nullable because it is bound to a bool checkbox.
        /// </summary>
        private bool enableHwHistory = false;
        private bool enableHwHistory_OriginalVal = false;

        [CascadingParameter] private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }

        [Inject] private NavigationManager Navigation { get; set; }

        [Inject] private IJSRuntime JsRuntime { get; set; }

        [Inject] private HttpClient httpClient { get; set; }

        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }


        [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }

        /// <summary>
        /// Runs whenever parameters are set, and Cancel_Click calls it directly to reload. Each
        /// read passes a default of 0 or false. Refreshing every snapshot here means the next Save
        /// compares against the freshly loaded values.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            lastScan = await ADManagerSetClassic.GetValueInt("Audit_LastScanDateOlderThanWeeks", 0);
            lastScan_OriginalVal = lastScan;

            inventoryDate = await ADManagerSetClassic.GetValueInt("Inventory_InventoryDateOlderThanMonth", 0);
            inventoryDate_OriginalVal = inventoryDate;

            enableHwHistory = await ADManagerSetClassic.GetValueBool("Inventory_InventoryDateOlderThanWhenNoScanDateIsPresent", false);
            enableHwHistory_OriginalVal = enableHwHistory;
        }

        private void Edit_Click()
        {
            // ResetChangedValues is called on the helper before the inputs unlock, and only then
            // do Save_Click's SetValue calls follow.
            ADManagerSetClassic.ResetChangedValues();
            IsReadOnly = false;
        }
        private async Task Save_Click()
        {
            // An empty field counts as 0. Example: lastScan is cleared while its snapshot is 3; it
            // becomes 0, 0 != 3, so 0 is written.
            if (!lastScan.HasValue)
                lastScan = 0;
            if (!inventoryDate.HasValue)
                inventoryDate = 0;

            // Keys whose values are unchanged are skipped. Example: inventoryDate 6 against a
            // snapshot of 6 makes no SetValue call for that key.
            if (lastScan != lastScan_OriginalVal)
                ADManagerSetClassic.SetValue("Audit_LastScanDateOlderThanWeeks", lastScan);

            if (inventoryDate != inventoryDate_OriginalVal)
                ADManagerSetClassic.SetValue("Inventory_InventoryDateOlderThanMonth", inventoryDate);

            if (enableHwHistory != enableHwHistory_OriginalVal)
                ADManagerSetClassic.SetValue("Inventory_InventoryDateOlderThanWhenNoScanDateIsPresent", enableHwHistory);

            // StoreToDBAsync's bool becomes IsReadOnly. When it is true the form locks and a toast
            // is shown; when it is false the form stays editable and Save and Cancel remain
            // visible.
            IsReadOnly = await ADManagerSetClassic.StoreToDBAsync();

            if (IsReadOnly)
                await ShowToastNotification.InvokeAsync(new DRARIRAToastNotificationArguments { ShowSavedDataSuccess = true });

            // After the store call the snapshots take the values just submitted, so the next Save
            // compares against them.
            lastScan_OriginalVal = lastScan;
            inventoryDate_OriginalVal = inventoryDate;
            enableHwHistory_OriginalVal = enableHwHistory;
        }
        /// <summary>
        /// Setting IsReadOnly first and then reloading overwrites the edited fields and their
        /// snapshots with the values the helper returns.
        /// </summary>
        private async Task Cancel_Click()
        {
            IsReadOnly = true;
            await OnParametersSetAsync();
        }

        /// <summary>
        /// The render tree is written by hand. Blazor's diffing matches frames between renders by
        /// these sequence numbers, so each must stay a fixed literal, unique within its builder;
        /// gaps in the numbering do no harm. Every OpenElement or OpenComponent needs its matching
        /// Close call in the same order.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "p-4 grid gap-x-4 h-optionDetailHeight");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "max-h-full p-4 grid grid-rows-option ");
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "h-full card");

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "text-2xl card-header");
            // The outer card header holds the localized section title.
            builder.AddContent(8, ADOptionsRESX.LifecyclePerformance);
            builder.CloseElement();

            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "text-2xl card-body h-innerDetailHeight pt-8");

            // Audit card
            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "card");
            builder.OpenElement(14, "div");
            builder.AddAttribute(15, "class", "text-2xl card-header");
            builder.AddContent(16, ADOptionsRESX.RequiresAudit);
            builder.CloseElement();
            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", "text-2xl card-body grid grid-cols-[20rem_1fr] gap-8");
            builder.OpenElement(20, "label");
            builder.AddAttribute(21, "class", "font-medium my-auto");
            builder.AddAttribute(22, "for", "lastScan");
            builder.AddContent(23, ADOptionsRESX.LastScan);
            builder.AddContent(24, ":");
            builder.CloseElement();
            builder.OpenElement(26, "div");
            builder.AddAttribute(27, "class", "flex gap-4");
            // Value, ValueChanged and ValueExpression together give two-way binding. The
            // ValueChanged lambda writes lastScan, and because it runs as an EventCallback bound
            // to this component, the component re-renders afterwards. MinValue is passed as the
            // string "0".
            builder.OpenComponent<DRARIRANumeric<int?>>(28);
            builder.AddAttribute(29, "CssClass", "w-1/2");
            builder.AddAttribute(30, "Id", "lastScan");
            builder.AddAttribute(31, "MinValue", "0");
            builder.AddAttribute(32, "ReadOnly", IsReadOnly);
            builder.AddAttribute(33, "Value", lastScan);
            builder.AddAttribute(34, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => lastScan = value));
            builder.AddAttribute(35, "ValueExpression", (Expression<Func<int?>>)(() => lastScan));
            builder.CloseComponent();
            builder.OpenElement(37, "label");
            builder.AddAttribute(38, "class", "font-medium my-auto");
            builder.AddContent(39, ADOptionsRESX.Weeks);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            // These three calls close, in order, the flex wrapper, the audit card body and the
            // audit card.
            builder.CloseElement();

            // Inventory card
            builder.OpenElement(41, "div");
            builder.AddAttribute(42, "class", "card mt-8");
            builder.OpenElement(43, "div");
            builder.AddAttribute(44, "class", "text-2xl card-header");
            builder.AddContent(45, ADOptionsRESX.RequiresInventory);
            builder.CloseElement();
            builder.OpenElement(47, "div");
            builder.AddAttribute(48, "class", "text-2xl card-body grid grid-cols-[20rem_1fr] gap-8");
            builder.OpenElement(49, "label");
            builder.AddAttribute(50, "class", "font-medium my-auto");
            // The label's for attribute and the Id below reuse "lastScan", the same identifier as
            // the audit input.
            builder.AddAttribute(51, "for", "lastScan");
            builder.AddContent(52, ADOptionsRESX.InventoryDateAge);
            builder.AddContent(53, ":");
            builder.CloseElement();
            builder.OpenElement(55, "div");
            builder.AddAttribute(56, "class", "flex gap-4");
            builder.OpenComponent<DRARIRANumeric<int?>>(57);
            builder.AddAttribute(58, "CssClass", "w-1/2");
            builder.AddAttribute(59, "Id", "lastScan");
            builder.AddAttribute(60, "MinValue", "0");
            builder.AddAttribute(61, "ReadOnly", IsReadOnly);
            // Bound to inventoryDate the same way as the audit input, with months as the unit
            // label.
            builder.AddAttribute(62, "Value", inventoryDate);
            builder.AddAttribute(63, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => inventoryDate = value));
            builder.AddAttribute(64, "ValueExpression", (Expression<Func<int?>>)(() => inventoryDate));
            builder.CloseComponent();
            builder.OpenElement(66, "label");
            builder.AddAttribute(67, "class", "font-medium my-auto");
            builder.AddContent(68, ADOptionsRESX.Months);
            builder.CloseElement();
            builder.CloseElement();
            // Closes the flex wrapper and the grid body. The inventory card opened at sequence 41
            // stays open for the checkbox section.
            builder.CloseElement();

            builder.OpenElement(70, "div");
            builder.AddAttribute(71, "class", "card-body");
            builder.OpenElement(72, "div");
            builder.AddAttribute(73, "class", "flex");
            // Checked, CheckedChanged and CheckedExpression bind enableHwHistory two-way, just as
            // the numeric inputs bind their values.
            builder.OpenComponent<DRARIRACheckBox<bool>>(74);
            builder.AddAttribute(75, "Id", "enableHwHistory");
            builder.AddAttribute(76, "ReadOnly", IsReadOnly);
            builder.AddAttribute(77, "Checked", enableHwHistory);
            builder.AddAttribute(78, "CheckedChanged", EventCallback.Factory.Create<bool>(this, value => enableHwHistory = value));
            builder.AddAttribute(79, "CheckedExpression", (Expression<Func<bool>>)(() => enableHwHistory));
            builder.CloseComponent();
            builder.OpenElement(81, "label");
            builder.AddAttribute(82, "class", "font-medium my-auto ml-6");
            builder.AddAttribute(83, "for", "emailTo");
            builder.AddContent(84, ADOptionsRESX.ApplyToRequireAudit);
            builder.CloseElement();
            builder.CloseElement();
            // These close the checkbox card-body, the inventory card and the outer card body
            // opened at sequence 10, which leaves the footer as a sibling of that body inside the
            // card.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Footer with buttons
            builder.OpenElement(86, "div");
            builder.AddAttribute(87, "class", "card-footer");
            builder.OpenElement(88, "div");
            builder.AddAttribute(89, "class", "flex px-10 pb-6");
            // The two conditions exclude each other, so either Edit alone or Save and Cancel are
            // rendered, never both.
            if (IsReadOnly)
            {
                builder.OpenComponent<DRARIRAButton>(90);
                builder.AddAttribute(91, "CssClass", "fcsbtn-green rounded-lg text-xl font-semibold");
                // Edit_Click is synchronous and ignores the MouseEventArgs; the component
                // re-renders after it runs, which unlocks the inputs and swaps the buttons.
                builder.AddAttribute(92, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, Edit_Click));
                // The child fragment has its own builder, so sequence 94 only needs to be unique
                // inside this fragment.
                builder.AddAttribute(93, "ChildContent", (RenderFragment)(childBuilder => childBuilder.AddContent(94, ADOptionsRESX.Edit)));
                builder.CloseComponent();
            }
            if (!IsReadOnly)
            {
                builder.OpenElement(95, "div");
                builder.AddAttribute(96, "class", "col-start-1 col-end-2 grid grid-cols-2 gap-x-6");
                builder.OpenComponent<DRARIRAButton>(97);
                builder.AddAttribute(98, "CssClass", "fcsbtn-green rounded-lg text-xl");
                // Save_Click is awaited, so the re-render that swaps the buttons reflects the
                // IsReadOnly value returned by StoreToDBAsync.
                builder.AddAttribute(99, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, Save_Click));
                builder.AddAttribute(100, "ChildContent", (RenderFragment)(childBuilder => childBuilder.AddContent(101, ADOptionsRESX.Save)));
                builder.CloseComponent();
                builder.OpenComponent<DRARIRAButton>(103);
                builder.AddAttribute(104, "CssClass", "fcsbtn-secondary rounded-lg text-xl");
                builder.AddAttribute(105, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel_Click));
                builder.AddAttribute(106, "ChildContent", (RenderFragment)(childBuilder => childBuilder.AddContent(107, ADOptionsRESX.Cancel)));
                builder.CloseComponent();
                builder.CloseElement();
            }
            // These close, from inside out, the footer flex, the footer, the card, the grid
            // wrapper and the root div.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
