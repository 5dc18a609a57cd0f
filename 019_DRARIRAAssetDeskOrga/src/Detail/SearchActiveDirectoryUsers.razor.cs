/*
 * Shows a modal popup where the user searches directory users by text, browses the results in a
 * grid and picks one, while the caller awaits ShowPopup until the popup closes. ShowPopup replaces
 * a TaskCompletionSource, builds the grid settings on first use, fetches an authenticated HTTP
 * client and opens the popup; on later openings it also reloads the grid through its API path. A
 * search, started by Enter in the search box or by the Search button, calls the user endpoint with
 * the search text appended when there is any, and feeds the returned list into the grid. Apply or
 * a row double-click completes the task with the selected row's ADguid and UserName and closes the
 * popup; a close without a result completes the task with null. The whole UI is emitted in code by
 * BuildRenderTree.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid;
using static DRARIRA.AssetDesk.Orga.Logging.LogToFileAssetDeskOrga;
using DRARIRA.AssetDesk.Orga.Resources;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using DRARIRA.Controls.Controls.DRARIRADxBase;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Linq.Expressions;
using System.Net.Http.Json;

namespace DRARIRA.AssetDesk.Orga.Detail
{
    /// <summary>
    /// The popup and grid properties are filled by reference captures in BuildRenderTree, so
    /// ShowPopup can only open the popup after this component has rendered once.
    /// </summary>
    public class SearchActiveDirectoryUsers : ComponentBase
    {
        [Inject] LocalizationDataHelper DBLocalizationData { get; set; } = null!;
        [Inject] private NavigationManager Navigation { get; set; } = null!;
        [Inject] private IJSRuntime JsRuntime { get; set; } = null!;
        [Inject] private HttpClient httpClient { get; set; } = null!;
        [Inject] ApiHttpClientFactory apiHttpClient { get; set; } = null!;
        /// <summary>
        /// Set on every ShowPopup and, if still null, at the start of a search; both places pass
        /// false to GetAuthenticatedClient.
        /// </summary>
        private HttpClient _apiClient = null!;
        private DxPopup ADUser_Popup { get; set; } = null!;
        /// <summary>
        /// Initialized up front so PopupClosed and ButtonApplyClick have a target before the first
        /// ShowPopup; each ShowPopup replaces it, so a caller awaits the source of its own opening.
        /// </summary>
        private TaskCompletionSource<ActiveDirectoryUserDataResponseModel> _taskCompletionSource = new TaskCompletionSource<ActiveDirectoryUserDataResponseModel>();
        /// <summary>
        /// Drives the loading panel's Visible parameter; every path out of
        /// OnSearchActiveDirectoryUser, including the catch, sets it back to false.
        /// </summary>
        private bool isLoading;
        public async Task<ActiveDirectoryUserDataResponseModel> ShowPopup()
        {
            // A fresh source per opening, and the previous result list is dropped so the grid does
            // not show the last search.
            _taskCompletionSource = new TaskCompletionSource<ActiveDirectoryUserDataResponseModel>();
            lstActiveDirectoryUserData = null!;
            // Computed before LoadGridSetting runs, so it is true only on the second and later
            // openings, when the grid settings already exist and the grid's data is fetched again
            // after the popup is shown.
            bool reload = gridSetting != null;
            if (gridSetting == null)
            {
                LoadGridSetting();
            }
            _apiClient = await apiHttpClient.GetAuthenticatedClient(false);
            await ADUser_Popup.ShowAsync();
            if (reload && DxReportGridActiveDirectoryUser != null)
                await DxReportGridActiveDirectoryUser.LoadDataFromAPI();
            // Suspends the caller until ButtonApplyClick sets the chosen user or PopupClosed sets
            // null.
            return await _taskCompletionSource.Task;
        }
        private GridSetting gridSetting = null!;
        /// <summary>
        /// Called once, from the first ShowPopup; the object is then kept. Its RequestUri is the
        /// same bare endpoint a search without text uses, columns come from CreateColumnSetting,
        /// and a row double-click routes to OnGridDblClick.
        /// </summary>
        private void LoadGridSetting()
        {
            gridSetting = new GridSetting
            {
                Name = "ListUserFromActiveDirectory",
                GridUISettingID = 901,
                RequestUri = "UserAdmin/GetActiveDirectoryUser",
                OnCreateColumnSetting = CreateColumnSetting,
                OpenTreeBtn = false,
                AllowPrintAndExport = false,
                OnGridRowDblClick = OnGridDblClick
            };
        }
        /// <summary>
        /// Maps each data key to a localized caption, except OU, which keeps the literal text as
        /// its caption. The data and dicColumnTypeCode are handed to GridColumnSettingList, whose
        /// built list is returned.
        /// </summary>
        private List<GridColumnSetting> CreateColumnSetting(List<Dictionary<string, object>> lstgridData, Dictionary<string, TypeCode> dicColumnTypeCode = null!, object lstUserDefInfosSettingIOModel = null!)
        {
            GridColumnSettingList gridColumnSettingList = new GridColumnSettingList(lstgridData, dicColumnTypeCode);
            gridColumnSettingList.Add("Name", ADOrgaRESX.Name);
            gridColumnSettingList.Add("Prename", ADOrgaRESX.Prename);
            gridColumnSettingList.Add("UserName", ADOrgaRESX.UserName);
            gridColumnSettingList.Add("OU", "OU");
            gridColumnSettingList.Add("Phone", ADOrgaRESX.Phone);
            gridColumnSettingList.Add("Fax", ADOrgaRESX.Fax);
            gridColumnSettingList.Add("Mobile", ADOrgaRESX.Mobile);
            gridColumnSettingList.Add("Email", ADOrgaRESX.Email);
            return gridColumnSettingList.LstGridColumnSetting;
        }

        [CascadingParameter] private DRARIRAPopupMessageBox PopupMessageBox { get; set; } = null!;
        [CascadingParameter] private EventCallback<DRARIRALoadingPanelArguments> ShowLoadingPanel { get; set; }
        [CascadingParameter] private EventCallback<DRARIRAToastNotificationArguments> ShowToastNotification { get; set; }


        private DRARIRADxReportGridTValue<ActiveDirectoryUserDataResponseModel> DxReportGridActiveDirectoryUser { get; set; } = null!;
        private List<ActiveDirectoryUserDataResponseModel> lstActiveDirectoryUserData { get; set; } = null!;
        private string SearchText { get; set; } = null!;
        protected async Task OnKeyUp(KeyboardEventArgs e)
        {
            // Only Enter starts a search; other keys just update SearchText through the
            // TextChanged binding.
            if (e.Key == "Enter")
            {
                await OnSearchActiveDirectoryUser();
            }
        }
        private async Task OnSearchActiveDirectoryUser()
        {
            isLoading = true;
            // Covers a search fired before ShowPopup has set the client.
            if (_apiClient == null)
            {
                _apiClient = await apiHttpClient.GetAuthenticatedClient(false);
            }
            try
            {
                // Example: SearchText "mil" gives UserAdmin/GetActiveDirectoryUser/mil; null or
                // empty gives the bare UserAdmin/GetActiveDirectoryUser.
                string requestUrl = SearchText != null && SearchText != string.Empty ? "UserAdmin/GetActiveDirectoryUser/" + SearchText : "UserAdmin/GetActiveDirectoryUser";
                // The request task is not awaited here; it is passed on to
                // apiHttpClient.GetFromJsonAsync, which yields the wrapped response.
                var result = _apiClient.GetAsync(requestUrl);
                var response = await apiHttpClient.GetFromJsonAsync<JsonResponse<List<ActiveDirectoryUserDataResponseModel>>>(result);
                // Three outcomes: success fills the grid's data source, an Unauthorized error code
                // clears the stored token and forces a full reload onto the login route, and any
                // other result, a null response included, shows an error box.
                if (response?.IsSuccess == true)
                {
                    lstActiveDirectoryUserData = response.Data;
                    isLoading = false;
                    // InvokeAsync runs the re-render on the renderer's context, so the new list
                    // reaches the grid's MyDataSource parameter.
                    await InvokeAsync(StateHasChanged);
                }
                else if (response?.ErrorCode == ErrorCodes.Unauthorized)
                {
                    // Remove the token from local storage
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");
                    // Redirect to the login page
                    isLoading = false;
                    Navigation.NavigateTo("/redirectToLogin", true);  // Forced reload
                }
                else
                {
                    isLoading = false;
                    await PopupMessageBox.ShowError(result, response?.Message!);
                }
            }
            catch (Exception ex)
            {
                // The exception is written to the log file, and the message box shows that file's
                // name. isLoading is set back to false so the loading panel hides.
                isLoading = false;
                LOGFILE._LogToFile(ex);
                await PopupMessageBox.ShowError(ex.Message, LOGFILE.LogFileName);
            }
        }

        /// <summary>
        /// A row double-click applies the selection the same way as the Apply button.
        /// </summary>
        private void OnGridDblClick(GridRowClickEventArgs e)
        {
            this.ButtonApplyClick();
        }
        private async Task ButtonApplyClick()
        {
            try
            {
                // With nothing selected, Apply does nothing: the popup stays open and the caller
                // keeps waiting.
                if (DxReportGridActiveDirectoryUser?.SelectedDataItems != null && DxReportGridActiveDirectoryUser.SelectedDataItems.Count > 0)
                {
                    // Only the first selected row is used, and only its ADguid and UserName are
                    // copied into a new model; the other columns are not returned.
                    var response = DxReportGridActiveDirectoryUser?.SelectedDataItems.FirstOrDefault() as ActiveDirectoryUserDataResponseModel;
                    _taskCompletionSource.SetResult(new ActiveDirectoryUserDataResponseModel() { ADguid = response?.ADguid, UserName = response?.UserName });
                    // Closing fires PopupClosed, whose TrySetResult finds the task already
                    // complete and leaves the chosen user in place.
                    await ADUser_Popup.CloseAsync();
                }
            }
            catch (Exception ex)
            {
                LOGFILE._LogToFile(ex);
                await PopupMessageBox.ShowError(ex.Message, LOGFILE.LogFileName);
            }

        }

        /// <summary>
        /// No result is set here; PopupClosed then completes the caller's task with null.
        /// </summary>
        private async Task ButtonCancelClick()
        {
            await ADUser_Popup.CloseAsync();
        }
        private void PopupClosed(PopupClosedEventArgs arg)
        {
            // TrySetResult rather than SetResult, because after Apply the task is already complete
            // and SetResult on a completed source throws.
            _taskCompletionSource.TrySetResult(null!);
        }

        /// <summary>
        /// The sequence numbers 0 to 63 are fixed per call site, so Blazor's diffing can match
        /// elements and components between renders.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<DxPopup>(0);
            builder.AddComponentParameter(1, "HeaderText", ADOrgaRESX.CaptionAddActiveDirectoryUser);
            builder.AddComponentParameter(2, "ShowFooter", true);
            builder.AddComponentParameter(3, "CssClass", "specialModal");
            builder.AddComponentParameter(4, "FooterCssClass", "aduser-popup-footer");
            builder.AddComponentParameter(5, "Scrollable", false);
            // Escape, outside clicks and the close button are all turned off, so the popup closes
            // only through Apply, Close or a double-click, and each close ends in PopupClosed.
            builder.AddComponentParameter(6, "CloseOnEscape", false);
            builder.AddComponentParameter(7, "CloseOnOutsideClick", false);
            builder.AddComponentParameter(8, "ShowCloseButton", false);
            builder.AddComponentParameter(9, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, PopupClosed));
            builder.AddAttribute(10, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(popupInfo => body =>
            {
                body.OpenElement(11, "div");
                body.AddAttribute(12, "class", "px-2");
                body.OpenComponent<DRARIRALoadingPanel>(13);
                // Read on each render, so the panel follows isLoading once StateHasChanged runs.
                body.AddComponentParameter(14, "Visible", isLoading);
                body.AddComponentParameter(15, "IsContentBlocked", true);
                body.AddComponentParameter(16, "Text", ADOrgaRESX.OnLoading);
                body.AddAttribute(17, "ChildContent", (RenderFragment)(panel =>
                {
                    panel.OpenElement(18, "div");
                    panel.AddAttribute(19, "class", "grid max-h-infoTreeHeight content-start pl-5 pt-1");
                    panel.AddAttribute(20, "style", "overflow:auto; height: calc(100vh - 40rem) !important");

                    panel.OpenElement(21, "div");
                    panel.AddAttribute(22, "class", "grid grid-cols-10rem1fr15rem gap-4 px-12 py-10 w-full ronded-xl text-xl content-start mt-2 rounded-lg border");
                    panel.AddAttribute(23, "style", "overflow:auto");

                    panel.OpenElement(24, "label");
                    panel.AddAttribute(25, "class", "font-medium my-auto");
                    panel.AddContent(26, ADOrgaRESX.CaptionSearchName);
                    panel.AddContent(27, ":");
                    panel.CloseElement();

                    panel.OpenComponent<DxSearchBox>(28);
                    panel.AddComponentParameter(29, "NullText", ADOrgaRESX.CaptionInputSearchText);
                    panel.AddComponentParameter(30, "ClearButtonDisplayMode", DataEditorClearButtonDisplayMode.Auto);
                    panel.AddComponentParameter(31, "SizeMode", (SizeMode?)SizeMode.Large);
                    panel.AddComponentParameter(32, "onkeyup", EventCallback.Factory.Create<KeyboardEventArgs>(this, OnKeyUp));
                    // Two-way binding: TextChanged writes SearchText back, and TextExpression
                    // tells the editor which field it is bound to.
                    panel.AddComponentParameter(33, "Text", SearchText);
                    panel.AddComponentParameter(34, "TextChanged", EventCallback.Factory.Create<string>(this, value => SearchText = value));
                    panel.AddComponentParameter(35, "TextExpression", (Expression<Func<string>>)(() => SearchText));
                    panel.CloseComponent();

                    panel.OpenComponent<DRARIRAButton>(36);
                    panel.AddComponentParameter(37, "Text", ADOrgaRESX.Search);
                    panel.AddComponentParameter(38, "CssClass", "fcsbtn-green rounded-lg text-xl");
                    // The Search button and the Enter key run the same search method.
                    panel.AddComponentParameter(39, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, OnSearchActiveDirectoryUser));
                    panel.CloseComponent();

                    panel.CloseElement();

                    panel.AddMarkupContent(40, "<br>");

                    panel.OpenElement(41, "div");
                    panel.AddAttribute(42, "class", "bg-[#83888c] font-bold p-3 rounded-lg text-xl");
                    panel.AddContent(43, ADOrgaRESX.ActiveDirectoryUsers);
                    panel.CloseElement();

                    panel.OpenElement(44, "div");
                    panel.AddAttribute(45, "class", "h-400 gap-4 px-12 py-10 w-full ronded-xl text-xl content-start mt-2 rounded-lg border");
                    panel.AddAttribute(46, "style", "overflow:auto");
                    panel.OpenComponent<DRARIRADxReportGridTValue<ActiveDirectoryUserDataResponseModel>>(47);
                    // Null until a search succeeds, since ShowPopup clears the list on each
                    // opening.
                    panel.AddComponentParameter(48, "MyDataSource", lstActiveDirectoryUserData);
                    panel.AddComponentParameter(49, "GridSet", gridSetting);
                    // Captured reference that ShowPopup uses to reload the grid and
                    // ButtonApplyClick uses to read SelectedDataItems.
                    panel.AddComponentReferenceCapture(50, value => DxReportGridActiveDirectoryUser = (DRARIRADxReportGridTValue<ActiveDirectoryUserDataResponseModel>)value);
                    panel.CloseComponent();
                    panel.CloseElement();

                    panel.CloseElement();
                }));
                body.CloseComponent();
                body.CloseElement();
            }));
            builder.AddAttribute(51, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(popupInfo => footer =>
            {
                footer.OpenComponent<DRARIRAButton>(52);
                footer.AddComponentParameter(53, "RenderStyle", ButtonRenderStyle.Primary);
                footer.AddComponentParameter(54, "Text", ADOrgaRESX.Apply);
                footer.AddComponentParameter(55, "CssClass", "fcsbtn-green text-xl align-self-end");
                footer.AddComponentParameter(56, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, ButtonApplyClick));
                footer.CloseComponent();

                footer.OpenComponent<DRARIRAButton>(57);
                footer.AddComponentParameter(58, "RenderStyle", ButtonRenderStyle.Primary);
                footer.AddComponentParameter(59, "Text", ADOrgaRESX.Close);
                footer.AddComponentParameter(60, "CssClass", "fcsbtn-green text-xl align-self-end");
                footer.AddComponentParameter(61, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, ButtonCancelClick));
                footer.CloseComponent();
            }));
            // Captured popup reference needed by ShowPopup, ButtonApplyClick and
            // ButtonCancelClick.
            builder.AddComponentReferenceCapture(62, value => ADUser_Popup = (DxPopup)value);
            builder.CloseComponent();

            // Widens the popup through the specialModal class and right-aligns the footer buttons
            // through aduser-popup-footer, matching the CssClass and FooterCssClass set on the
            // popup.
            builder.AddMarkupContent(63, "<style>\r\n    .specialModal {\r\n        max-width: 85vw !important;\r\n    }\r\n\r\n    .aduser-popup-footer {\r\n        justify-content: flex-end !important;\r\n    }\r\n</style>");
        }
    }
}
