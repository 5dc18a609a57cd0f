/*
 * Renders a grid of extra contract fields (SLA response times, file place, booking number, last
 * update date and user, and a remark memo) bound two-way to the ContractInfo object passed in.
 * BuildRenderTree writes the markup by hand and hands label and text-box pairs to two helpers.
 * Each helper wraps its output in a region, so the helpers' own sequence numbers can restart at
 * zero without clashing with the caller's. Each edit flows back through a callback that assigns
 * straight into a property of that same contract object.
 */
using System;
using System.Linq.Expressions;
using System.Net.Http;
using DRARIRA.AssetDesk.Contract.Resources;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace DRARIRA.AssetDesk.Contract.Components.ContractManagement.Detail.Tab;

public class Contract_Overview_Other : ComponentBase
{
    [Parameter]
    public API.BLL.IOModels.GenerateFromClassic.ContractIOModel? ContractInfo { get; set; }

    [Parameter]
    public bool IsReadOnly { get; set; } = true;

    [Inject]
    private ADManagerSetHelper ADManagerSetClassic { get; set; } = default!;

    [Inject]
    private LocalizationDataHelper DBLocalizationData { get; set; } = default!;

    [Inject]
    private SaleTaxHelper SaleTaxClassic { get; set; } = default!;

    [Inject]
    private NavigationManager Navigation { get; set; } = default!;

    [Inject]
    private IJSRuntime JsRuntime { get; set; } = default!;

    [Inject]
    private HttpClient httpClient { get; set; } = default!;

    [Inject]
    private ApiHttpClientFactory apiHttpClient { get; set; } = default!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The parameter is read into a local once, so the null check and every binding lambda
        // below refer to the same instance.
        var contract = ContractInfo;
        if (contract == null)
        {
            // Without a contract nothing is rendered at all, not even the outer container.
            return;
        }

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "style", "overflow:auto; height:calc((90vh - 20rem)/2) !important;");
        // Grid children are placed in the order they are emitted, so each label is directly
        // followed by its field.
        builder.AddAttribute(2, "class", "grid grid-cols-14rem1fr14rem1fr p-2 pt-8 py-4 px-10 gap-y-4 gap-x-8 w-full border rounded-xl text-xl align-content-start");

        AddLabel(builder, 3, "contract-SLAResponseTimes", ADContractRESX.SLAResponseTimes);
        AddTextBox(builder, 4, "contract-SLAResponseTimes", IsReadOnly,
            contract.SLAResponseTimes, value => contract.SLAResponseTimes = value, () => contract.SLAResponseTimes);

        AddLabel(builder, 5, "contract-FilePlace", ADContractRESX.FilePlace);
        AddTextBox(builder, 6, "contract-FilePlace", IsReadOnly,
            contract.FilePlace, value => contract.FilePlace = value, () => contract.FilePlace);

        AddLabel(builder, 7, "contract-BookingNo", ADContractRESX.BookingNumber);
        AddTextBox(builder, 8, "contract-BookingNo", IsReadOnly,
            contract.BookingNo, value => contract.BookingNo = value, () => contract.BookingNo);

        // The two empty divs take up grid cells after the booking number. Removing them would
        // shift every later label and field into different cells.
        builder.AddMarkupContent(9, "<div></div>\r\n<div></div>");

        AddLabel(builder, 10, "contract-LastUpdate", ADContractRESX.LastUpdate);
        builder.OpenComponent<DRARIRADatePicker<DateTime>>(11);
        builder.AddComponentParameter(12, "Id", "contract-LastUpdate");
        // Hard-coded read-only, ignoring IsReadOnly; DateChanged is still wired, so a value the
        // picker raises would still reach the contract.
        builder.AddComponentParameter(13, "ReadOnly", true);
        builder.AddComponentParameter(14, "Date", contract.LastUpdate);
        builder.AddComponentParameter(15, "DateChanged",
            EventCallback.Factory.Create<DateTime>(this, value => contract.LastUpdate = value));
        // The cast gives the lambda an expression-tree type, since an untyped lambda cannot be
        // passed as an object parameter.
        builder.AddComponentParameter(16, "DateExpression", (Expression<Func<DateTime>>)(() => contract.LastUpdate));
        builder.CloseComponent();

        AddLabel(builder, 17, "contract-From", ADContractRESX.by);
        // Passes true instead of IsReadOnly, so the user who last updated the contract can never
        // be edited here.
        AddTextBox(builder, 18, "contract-From", true,
            contract.LastUpdateUser, value => contract.LastUpdateUser = value, () => contract.LastUpdateUser);

        AddLabel(builder, 19, "contract-CountContractMemo", ADContractRESX.Notice);
        builder.OpenElement(20, "div");
        // Gives the memo the three columns left in its row after its label.
        builder.AddAttribute(21, "class", "col-span-3");
        builder.OpenComponent<DRARIRAMemoEdit>(22);
        builder.AddComponentParameter(23, "Rows", 3);
        builder.AddComponentParameter(24, "Id", "contract-CountContractMemo");
        builder.AddComponentParameter(25, "ReadOnly", IsReadOnly);
        builder.AddComponentParameter(26, "Text", contract.Remark);
        builder.AddComponentParameter(27, "TextChanged",
            EventCallback.Factory.Create<string>(this, value => contract.Remark = value));
        builder.AddComponentParameter(28, "TextExpression", (Expression<Func<string>>)(() => contract.Remark));
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();
    }

    /// <summary>
    /// The region gives the label's frames their own sequence scope, so two calls with different
    /// outer numbers, such as 3 and 5, never collide.
    /// </summary>
    private static void AddLabel(RenderTreeBuilder builder, int sequence, string forId, string text)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "label");
        builder.AddAttribute(1, "class", "font-medium my-auto");
        builder.AddAttribute(2, "for", forId);
        builder.AddContent(3, text);
        builder.AddContent(4, ":");
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// setValue is wrapped in an EventCallback with this component as receiver, so after the
    /// assignment the component is asked to render again and shows the new value.
    /// </summary>
    private void AddTextBox(RenderTreeBuilder builder, int sequence, string id, bool readOnly,
        string value, Action<string> setValue, Expression<Func<string>> valueExpression)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.OpenComponent<DRARIRATextBox>(1);
        builder.AddComponentParameter(2, "Id", id);
        builder.AddComponentParameter(3, "ReadOnly", readOnly);
        builder.AddComponentParameter(4, "Text", value);
        builder.AddComponentParameter(5, "TextChanged", EventCallback.Factory.Create<string>(this, setValue));
        builder.AddComponentParameter(6, "TextExpression", valueExpression);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseRegion();
    }
}
