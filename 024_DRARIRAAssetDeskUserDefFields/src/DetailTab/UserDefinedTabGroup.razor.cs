/*
 * Renders one group of user-defined fields as a Blazor component: an optional header bar, then a
 * grid container with one UserDefinedField child per field, then an inline style block. Whether
 * the header appears depends on the group pair and on the tab dictionary from the parent. A group
 * keyed "NONE" gets a header only when the "NONE" tab holds more than one group, while any other
 * group always gets one. The IsReadOnly value is passed down to every child field.
 */
#pragma warning disable CS8618, CS8603, CS0169

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage;
using Microsoft.JSInterop;
using DRARIRA.AssetDesk.Controls;

namespace DRARIRA.AssetDesk.UserDefFields.DetailTab;

public class UserDefinedTabGroup : ComponentBase {

    #region "comment"
    /// <summary>
    /// Key that marks an unnamed tab or group; a group with this key is headed by the TabCommon
    /// resource text instead of its key.
    /// </summary>
    const string none = "NONE";
    #endregion

    /// <summary>
    /// Emitted after the grid on every render. The grid-cols-colcountN rules lay out N pairs of a
    /// 13rem label column and a 1fr value column, so colcount2 yields four columns. The checkbox
    /// rules colour checked and indeterminate boxes green.
    /// </summary>
    const string styleMarkup = "<style>\r\n    .dxbl-checkbox:not(.dxbl-checkbox-switch):not(.dxbl-checkbox-radio).dxbl-readonly.dxbl-checkbox-checked .dxbl-checkbox-check-element,\r\n    .dxbl-checkbox:not(.dxbl-checkbox-switch):not(.dxbl-checkbox-radio).dxbl-readonly.dxbl-checkbox-indeterminate .dxbl-checkbox-check-element {\r\n        background-color: green !important;\r\n        border: black !important;\r\n        align-self: center !important;\r\n    }\r\n\r\n    .dxbl-checkbox:not(.dxbl-checkbox-switch):not(.dxbl-checkbox-radio):not(.dxbl-disabled):not(:disabled):not(.dxbl-readonly).dxbl-checkbox-checked\r\n    .dxbl-checkbox-check-element, .dxbl-checkbox:not(.dxbl-checkbox-switch):not(.dxbl-checkbox-radio):not(.dxbl-disabled):not(:disabled):not(.dxbl-readonly).dxbl-checkbox-indeterminate\r\n    .dxbl-checkbox-check-element {\r\n        background-color: green !important;\r\n        align-self: center !important;\r\n    }\r\n\r\n    .dxbl-checkbox:not(.dxbl-checkbox-switch):not(.dxbl-checkbox-radio).dxbl-checkbox-unchecked .dxbl-checkbox-check-element {\r\n        align-self: center !important;\r\n    }\r\n\r\n    .dxbl-list-box-render-container:not(.dxbl-disabled):not(:disabled):not(.dxbl-readonly) > .dxbl-scroll-viewer > .dxbl-scroll-viewer-content > :not(.dxbl-list-box-empty-data-container) > li {\r\n        font-size: small !important;\r\n    }\r\n\r\n    .dxbl-tag-box > .dxbl-tag > .dxbl-tag-text {\r\n        font-size: small !important;\r\n    }\r\n\r\n    .grid-cols-colcount1 {\r\n        grid-template-columns: 13rem 1fr !important;\r\n    }\r\n\r\n    .grid-cols-colcount2 {\r\n        grid-template-columns: 13rem 1fr 13rem 1fr !important;\r\n    }\r\n\r\n    .grid-cols-colcount3 {\r\n        grid-template-columns: 13rem 1fr 13rem 1fr 13rem 1fr !important;\r\n    }\r\n\r\n    .grid-cols-colcount4 {\r\n        grid-template-columns: 13rem 1fr 13rem 1fr 13rem 1fr 13rem 1fr !important;\r\n    }\r\n\r\n    .grid-cols-colcount5 {\r\n        grid-template-columns: 13rem 1fr 13rem 1fr 13rem 1fr 13rem 1fr 13rem 1fr !important;\r\n    }\r\n\r\n    .grid-cols-colcount6 {\r\n        grid-template-columns: 13rem 1fr 13rem 1fr 13rem 1fr 13rem 1fr 13rem 1fr 13rem 1fr !important;\r\n    }\r\n</style>";

    [Inject]
    private NavigationManager Navigation { get; set; }
    [Inject]
    private IJSRuntime JsRuntime { get; set; }

    #region "comment HttpClient"
    [Inject]
    private HttpClient httpClient { get; set; }
    [Inject]
    private ProtectedSessionStorage ProtectedSessionStore { get; set; }
    [Inject]
    private ProtectedLocalStorage ProtectedLocalStore { get; set; }
    [Inject]
    private ADManagerSetHelper ADManagerSetClassic { get; set; }
    [Inject]
    private Controls.Controllers.ApiHttpClientFactory apiHttpClient { get; set; }
    #endregion

    [Parameter]
    public bool IsReadOnly { get; set; } = true;

    [Parameter]
    public KeyValuePair<string, List<API.BLL.IOModels.Special.UserDefInfosIOModel>> KeyValuePairGroupAndFieldList { get; set; }

    [Parameter]
    public KeyValuePair<API.Core.Enums.TypeOfTableUserDefInfos, Dictionary<string, Dictionary<string, List<API.BLL.IOModels.Special.UserDefInfosIOModel>>>> KeyValuePairTableAndTab { get; set; }

    /// <summary>
    /// Class applied to the container div that wraps the fields.
    /// </summary>
    [Parameter]
    public string ClassnameGrid { get; set; }

    /// <summary>
    /// FormActionBtnsState.FormWithEditBtn in UserDefinedTabGroup
    /// </summary>
    [Parameter]
    public bool DetailFormWithEditBtn { get; set; } = false;

    protected override void OnParametersSet() {
        base.OnParametersSet();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder) {
        var tabGroups = KeyValuePairTableAndTab.Value;
        // ContainsKey guards the indexer, which would throw if the "NONE" tab were absent. For
        // example, if the "NONE" tab holds only the "NONE" group, no header is drawn. If it also
        // holds an "Address" group, the "NONE" group is headed "TabCommon" and "Address" by its
        // own name.
        bool showHeader = (tabGroups.ContainsKey(none) && tabGroups[none].Count > 1)
            || KeyValuePairGroupAndFieldList.Key != none;

        if (showHeader) {
            string header = KeyValuePairGroupAndFieldList.Key == none
                ? Resources.ADUserDefFieldsRESX.TabCommon
                : KeyValuePairGroupAndFieldList.Key;
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "bg-[#83888c] font-bold p-3 rounded-lg text-xl");
            builder.AddContent(2, header);
            builder.CloseElement();
        }

        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", ClassnameGrid);
        // The loop reuses sequence numbers 5–7 for each field, so the diff matches children by
        // position. An empty list leaves an empty grid div.
        foreach (var field in KeyValuePairGroupAndFieldList.Value) {
            builder.OpenComponent<UserDefinedField>(5);
            builder.AddComponentParameter(6, "IsReadOnly", IsReadOnly);
            builder.AddComponentParameter(7, "UserDefInfosInfo", field);
            builder.CloseComponent();
        }
        builder.CloseElement();
        builder.AddMarkupContent(8, "\r\n\r\n");
        // Each group instance writes its own copy of the same style block.
        builder.AddMarkupContent(9, styleMarkup);
    }
}
#pragma warning restore CS8618, CS8603, CS0169
