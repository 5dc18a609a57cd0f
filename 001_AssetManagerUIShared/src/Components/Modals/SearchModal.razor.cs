/*
 * Renders a search box, a search button and a results popup. It sends the typed text to the
 * search-tree endpoint and lets the user pick a result to load its related tree. OnSearch posts
 * SearchText, stores the returned nodes in searchResults and their count in visibleRowCount, then
 * opens the popup by setting _visible. The popup's grid lists the nodes by DisplayName, and
 * clicking a row passes that row's TreeNodeID to OnRowClick, which requests the related tree and
 * publishes it through SearchEventService. A 401 error code clears the stored token and forces a
 * reload to the login route, and other failures go to the cascaded PopupMessageBox.
 */
using AssetManagerUI.Resources;
using AssetManagerUI.Shared.Components.Reports.Resources;
using Blazored.LocalStorage;
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Tree;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Services;
using DRARIRA.Controls.Controls.Common;
using DRARIRA.Controls.Resources;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;


namespace AssetManagerUI.Shared.Components.Modals
{
    public class SearchModal : ComponentBase
    {
        // components
        [Inject] private LocalizationDataHelper DBLocalizationData { get; set; }
        [Inject] private DictionaryHelper DBDictionary { get; set; }
        [Inject] private ADManagerSetHelper ADManagerSetClassic { get; set; }
        [Inject] private NavigationManager Navigation { get; set; }
        [Inject] private IJSRuntime JsRuntime { get; set; }
        [Inject] private ApiHttpClientFactory apiHttpClient { get; set; }
        [Inject] private ILocalStorageService LocalStorage { get; set; }
        [Inject] private HttpClient httpClient { get; set; }
        [Inject] private Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedSessionStorage ProtectedSessionStore { get; set; }
        [Inject] private Microsoft.AspNetCore.Components.Server.ProtectedBrowserStorage.ProtectedLocalStorage ProtectedLocalStore { get; set; }
        // Services
        [Inject] protected SearchEventService searchEventService { get; set; }
        // data
        private string SearchText { get; set; } = "";
        private List<TreeNodeIOModel> searchResults { get; set; }

        /// <summary>
        /// The popup binds to this field, not to Visible. It is seeded from Visible and then
        /// changed by searches, by the popup's VisibleChanged callback and by the OK button.
        /// </summary>
        private bool _visible;
        [Parameter] public bool Visible { get; set; } = false;
        [CascadingParameter] private DRARIRAPopupMessageBox PopupMessageBox { get; set; }

        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            // Each parameter update from the parent overwrites _visible with Visible, so a parent
            // re-render that still passes false hides a popup that a search had opened.
            _visible = Visible;
            StateHasChanged();
        }

        protected async Task OnKeyUp(KeyboardEventArgs e)
        {
            // Only the Enter key starts a search. The typed text already reaches SearchText
            // through the search box's TextChanged callback, so no value is read from the key
            // event.
            if (e.Key == "Enter")
                await OnSearch();
        }

        public async Task OnSearch()
        {
            var postBody = new SearchIOModel
            {
                SearchText = this.SearchText,
            };

            var client = await apiHttpClient.GetAuthenticatedClient(false);

            var InputJSON = await client.PostAsJsonAsync("SearchContent/search-tree", postBody);
            // The count is cleared before the status check. A failed request therefore leaves the
            // toolbar at 0, keeps the previous searchResults and does not open the popup.
            visibleRowCount = 0;
            if (InputJSON.IsSuccessStatusCode)
            {
                string resultJson = await InputJSON.Content.ReadAsStringAsync();

                var result = JsonConvert.DeserializeObject<JsonResponse<List<TreeNodeIOModel>>>(resultJson);

                searchResults = result?.Data;

                // A missing envelope or Data gives null results and a count of 0. For example,
                // three returned nodes give visibleRowCount 3 and the toolbar text CaptionCount +
                // ": 3".
                visibleRowCount = searchResults?.Count ?? 0;

                _visible = true;
            }

            // InvokeAsync schedules the re-render on the component's dispatcher after the awaited
            // HTTP calls.
            await InvokeAsync(StateHasChanged);
        }

        private int visibleRowCount { get; set; }

        private async Task OnRowClick(GridRowClickEventArgs e)
        {
            if (e.Grid is not null)
            {
                // Reads the TreeNodeID of the clicked row by its visible index, and a null cell
                // converts to 0. For ID 42 the request below becomes LogGroup/42/BuildRelatedTree.
                long param = System.Convert.ToInt64(e.Grid.GetRowValue(e.VisibleIndex, nameof(TreeNodeIOModel.TreeNodeID)));

                var httpClient = await apiHttpClient.GetAuthenticatedClient(false);
                var responseJSON = httpClient.GetAsync($"LogGroup/{param}/BuildRelatedTree");

                // The pending request task is handed to the factory's GetFromJsonAsync, which
                // yields the JsonResponse envelope checked below.
                var response = await apiHttpClient
                                                    .GetFromJsonAsync<JsonResponse<SearchTreeResponseModel>>(responseJSON);


                if (response?.IsSuccess == true)
                {
                    // Subscribers of SearchEventService receive the SearchTreeResponseModel, and
                    // the popup stays open afterwards.
                    searchEventService?.Publish(response.Data);
                    await InvokeAsync(StateHasChanged);
                    return;
                }

                // This check runs only when IsSuccess is not true, and the code is read from the
                // response envelope rather than from the HTTP status.
                if (response?.ErrorCode == 401) // if token is invalid
                {
                    // Removing accessToken from browser localStorage through JS interop happens
                    // before the forced navigation, which reloads the app at /redirectToLogin.
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    // перенаправляем пользователя на страницу входа
                    Navigation.NavigateTo("/redirectToLogin", true);
                    return;
                }

                // Any other outcome, including a null envelope, is reported here, and this relies
                // on a DRARIRAPopupMessageBox being cascaded from an ancestor.
                await PopupMessageBox.ShowError(responseJSON, response?.Message);
            }
        }

        private void ButtonOKClick()
        {
            // Hides the popup and re-renders. Escape closing is off and no close button is shown,
            // so this button and an outside click are the only ways to close it.
            _visible = false;
            Visible = false;
            StateHasChanged();
        }

        /// <summary>
        /// The tree is built by hand, and Blazor's diffing pairs elements by these sequence
        /// numbers. Each call site must keep its own fixed, increasing number, and a new element
        /// needs numbers not used elsewhere in this method.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<DxSearchBox>(0);
            builder.AddComponentParameter(1, "NullText", LocalizationRESX.CaptionInputSearchText);
            builder.AddComponentParameter(2, "ClearButtonDisplayMode", DataEditorClearButtonDisplayMode.Auto);
            builder.AddComponentParameter(3, "SizeMode", (SizeMode?)SizeMode.Large);
            builder.AddComponentParameter(4, "onkeyup", EventCallback.Factory.Create<KeyboardEventArgs>(this, OnKeyUp));
            builder.AddComponentParameter(5, "aria-label", LocalizationRESX.Search);
            // Text, TextChanged and TextExpression together form a two-way binding of SearchText,
            // which is the value OnSearch sends.
            builder.AddComponentParameter(6, "Text", SearchText);
            builder.AddComponentParameter(7, "TextChanged", EventCallback.Factory.Create<string>(this, value => SearchText = value));
            builder.AddComponentParameter(8, "TextExpression", (Expression<Func<string>>)(() => SearchText));
            builder.CloseComponent();
            builder.AddMarkupContent(9, "\r\n");

            builder.OpenComponent<DRARIRAButton>(10);
            builder.AddComponentParameter(11, "Text", LocalizationRESX.Search);
            builder.AddComponentParameter(12, "CssClass", "fcsbtn-green rounded-lg text-xl");
            builder.AddComponentParameter(13, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, OnSearch));
            builder.CloseComponent();
            builder.AddMarkupContent(14, "\r\n\r\n");

            builder.OpenComponent<DxPopup>(15);
            builder.AddComponentParameter(16, "HeaderText", LocalizationRESX.SearchResults);
            builder.AddComponentParameter(17, "ShowFooter", true);
            builder.AddComponentParameter(18, "FooterCssClass", "bot-popup-footer");
            builder.AddComponentParameter(19, "Scrollable", false);
            builder.AddComponentParameter(20, "CloseOnEscape", false);
            builder.AddComponentParameter(21, "CloseOnOutsideClick", true);
            builder.AddComponentParameter(22, "ShowCloseButton", false);
            builder.AddComponentParameter(23, "Visible", _visible);
            // VisibleChanged writes back into _visible when the popup closes itself on an outside
            // click, so the next render does not reopen it.
            builder.AddComponentParameter(24, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => _visible = value));
            builder.AddAttribute(25, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(popupInfo => body =>
            {
                body.OpenComponent<DxGrid>(26);
                // searchResults is null until a search succeeds. The grid shows ten rows per page
                // and only the DisplayName column, while row clicks still read TreeNodeID from the
                // bound item.
                body.AddComponentParameter(27, "Data", searchResults);
                body.AddComponentParameter(28, "CssClass", "grid-class");
                body.AddComponentParameter(29, "EditorRenderMode", GridEditorRenderMode.Integrated);
                body.AddComponentParameter(30, "ShowFilterRow", false);
                body.AddComponentParameter(31, "HighlightRowOnHover", true);
                body.AddComponentParameter(32, "ColumnResizeMode", GridColumnResizeMode.NextColumn);
                body.AddComponentParameter(33, "PageSize", 10);
                body.AddComponentParameter(34, "SizeMode", (SizeMode?)SizeMode.Large);
                body.AddComponentParameter(35, "RowClick", EventCallback.Factory.Create<GridRowClickEventArgs>(this, OnRowClick));
                body.AddAttribute(36, "Columns", (RenderFragment)(columns =>
                {
                    columns.OpenComponent<DxGridDataColumn>(37);
                    columns.AddComponentParameter(38, "FieldName", "DisplayName");
                    columns.AddComponentParameter(39, "Caption", LocalizationReportRESX.Caption);
                    columns.AddComponentParameter(40, "ReadOnly", true);
                    columns.CloseComponent();
                }));
                body.CloseComponent();
                body.AddMarkupContent(41, "\r\n        ");

                body.OpenComponent<DxToolbar>(42);
                body.AddAttribute(43, "ChildContent", (RenderFragment)(toolbar =>
                {
                    // The count is built at render time from visibleRowCount as set by OnSearch,
                    // not from the rows the grid holds.
                    string countText = DRARIRAControlsRESX.CaptionCount + ": " + visibleRowCount.ToString();
                    toolbar.OpenComponent<DxToolbarItem>(44);
                    toolbar.AddComponentParameter(45, "Text", countText);
                    toolbar.AddComponentParameter(46, "RenderStyleMode", ToolbarItemRenderStyleMode.Plain);
                    toolbar.AddComponentParameter(47, "RenderStyle", ButtonRenderStyle.Primary);
                    toolbar.AddComponentParameter(48, "CssClass", "drarira-lblcount");
                    toolbar.CloseComponent();
                }));
                body.CloseComponent();
            }));
            builder.AddAttribute(49, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(popupInfo => footer =>
            {
                footer.OpenComponent<DRARIRAButton>(50);
                footer.AddComponentParameter(51, "RenderStyle", ButtonRenderStyle.Primary);
                footer.AddComponentParameter(52, "Text", "OK");
                footer.AddComponentParameter(53, "CssClass", "fcsbtn-green text-xl align-self-end");
                // The OK button routes to ButtonOKClick, which clears both visibility flags.
                footer.AddComponentParameter(54, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, ButtonOKClick));
                footer.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }
}
