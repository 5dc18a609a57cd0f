/*
 * Renders a DevExpress grid over a caller-supplied list, with a header toolbar and a per-user
 * column layout stored through an API. On the first parameter set the toolbar settings are built,
 * and BuildRenderTree then draws that toolbar above a DxGrid wired to this class's handlers. When
 * the grid loads its layout, the stored layout for gridUISettingId is fetched and its record id
 * kept in userGridSettingId. Each layout save PUTs the layout with that id and keeps the id the
 * reply returns; saves are chained through layoutSaved. Row edits go to RowSaving, and filter or
 * search changes recount visible rows and report them through VisibleRowCountChanged.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.Controls;
using DRARIRA.AssetDesk.Controls.Controllers;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Resources;
using Microsoft.AspNetCore.Components.Infrastructure;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.Cloud.EntraID
{
    /// <summary>
    /// Items of type TValue are bound to the grid, which keys rows by a member named ADguid.
    /// </summary>
    public class CloudGrid<TValue> : Microsoft.AspNetCore.Components.ComponentBase
    {
        /// <summary>
        /// Holds the reason phrase of the last failed layout save; it is only written and printed
        /// to the console.
        /// </summary>
        private string? errorMessage;

        #region properties

        /// <summary>
        /// Starts true and is cleared on the first parameter set, so the toolbar is built once and
        /// later parameter changes, such as a new reportCaption, do not rebuild it.
        /// </summary>
        private bool ReloadDataOnParameterSet { get; set; } = true;

        [Microsoft.AspNetCore.Components.Parameter]
        public string? reportCaption { get; set; }

        /// <summary>
        /// Selects which stored layout is loaded and saved; 0 makes layout loading auto-fit the
        /// columns, and only values above 0 give the toolbar its buttons.
        /// </summary>
        [Microsoft.AspNetCore.Components.Parameter]
        public int gridUISettingId { get; set; }

        /// <summary>
        /// While this is null nothing is rendered at all, and row edits are ignored.
        /// </summary>
        [Microsoft.AspNetCore.Components.Parameter]
        public IEnumerable<TValue>? dataList { get; set; }

        [Microsoft.AspNetCore.Components.Parameter]
        public List<GridColumnSetting>? LstGridColumnSetting { get; set; }

        /// <summary>
        /// Receives the grid's edit model when a row is saved; an exception thrown here marks the
        /// save as cancelled.
        /// </summary>
        [Microsoft.AspNetCore.Components.Parameter]
        public Microsoft.AspNetCore.Components.EventCallback<object> RowSaving { get; set; }

        [Microsoft.AspNetCore.Components.Parameter]
        public Microsoft.AspNetCore.Components.EventCallback<IReadOnlyList<object>> SelectedItemsChanged { get; set; }

        [Microsoft.AspNetCore.Components.Parameter]
        public int pageSize { get; set; } = 20;

        [Microsoft.AspNetCore.Components.Parameter]
        public IReadOnlyList<int> PageSizeSelectorItems { get; set; } = new[] { 10, 20, 30, 50, 100 };

        private bool PreRendered { get; set; }

        #endregion

        #region injects

        [Microsoft.AspNetCore.Components.Inject]
        private Microsoft.AspNetCore.Components.NavigationManager Navigation { get; set; }

        [Microsoft.AspNetCore.Components.Inject]
        private IJSRuntime JsRuntime { get; set; }

        [Microsoft.AspNetCore.Components.Inject]
        private HttpClient httpClient { get; set; }

        [Microsoft.AspNetCore.Components.Inject]
        private ApiHttpClientFactory apiHttpClient { get; set; }

        #endregion

        #region event methods

        /// <summary>
        /// The first call builds the toolbar settings and clears the flag; every later call does
        /// nothing.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            await Task.Run(() =>
            {
                if (this.ReloadDataOnParameterSet == true)
                {
                    this.ReloadDataOnParameterSet = false;
                    this.SetToolBarHeaderSettings();
                }
            });
        }

        #endregion

        #region GridLayaout

        /// <summary>
        /// Captured once, from the grid's own layout on the first layout load, before any stored
        /// layout is applied, so the reset button can return to it.
        /// </summary>
        protected GridPersistentLayout? DefaultGridLayout { get; set; }

        /// <summary>
        /// Called by the grid when it loads its layout; it may replace e.Layout with the user's
        /// stored layout and learns the stored record's id.
        /// </summary>
        private async Task Grid_LayoutAutoLoading(GridPersistentLayoutEventArgs e)
        {
            try
            {
                if (e.Grid != null && DefaultGridLayout == null)
                {
                    DefaultGridLayout = e.Grid.SaveLayout();
                }
                if (gridUISettingId == 0)
                {
                    e.Grid?.AutoFitColumnWidths();
                }

                var _httpClient = await apiHttpClient.GetAuthenticatedClient();
                // The request is started here and its task is handed to the factory helper, which
                // awaits it and reads the JSON reply.
                var _reqResult = _httpClient.GetAsync($"ADW_UserGridSetting/grid/{gridUISettingId}");
                var _result = await apiHttpClient.GetFromJsonAsync<JsonResponse<ADW_UserGridSettingIOModel>>(_reqResult);

                if (_result?.IsSuccess == true)
                {
                    if (_result.Data != null)
                    {
                        // The stored Setting is a JSON-serialized GridPersistentLayout, written by
                        // Grid_LayoutAutoSaving.
                        e.Layout = JsonConvert.DeserializeObject<GridPersistentLayout>(_result.Data?.Setting ?? string.Empty);
                        // Kept so that later saves send this id and so target the same stored
                        // record.
                        userGridSettingId = _result.Data!.ADW_UserGridSettingID;
                    }
                }
                else if (_result?.ErrorCode == ErrorCodes.Unauthorized)
                {
                    // An unauthorized reply drops the stored access token and forces a full page
                    // load of the login route.
                    await JsRuntime.InvokeVoidAsync("localStorage.removeItem", "accessToken");

                    Navigation.NavigateTo("/redirectToLogin", true);
                }
            }
            catch (System.Exception ex)
            { }
        }

        /// <summary>
        /// Sends the grid's current layout to the API and keeps the record id from the reply.
        /// </summary>
        private async Task Grid_LayoutAutoSaving(GridPersistentLayoutEventArgs e)
        {
            var _jsonLayout = System.Text.Json.JsonSerializer.Serialize(e.Layout);

            // On a first save userGridSettingId is still 0; the reply's Data then carries the new
            // id, for example "42", which becomes 42 for every later save.
            var _gridLayout = new ADW_UserGridSettingIOModel()
            {
                GridID = gridUISettingId,
                Setting = _jsonLayout,
                ADW_UserGridSettingID = userGridSettingId
            };

            var _httpClient = await apiHttpClient.GetAuthenticatedClient();
            var _result = await _httpClient.PutAsJsonAsync("ADW_UserGridSetting", _gridLayout);

            // Handle the response
            if (!_result.IsSuccessStatusCode)
            {
                // A failed status is only logged; userGridSettingId stays as it was.
                errorMessage = _result.ReasonPhrase;
                Console.WriteLine("There was an error! " + errorMessage);
            }
            else
            {
                // Optionally, read the response content if needed
                var jsonString = await _result.Content.ReadAsStringAsync();
                var _resultObj = JsonConvert.DeserializeObject<JsonResponse<string>>(jsonString);
                if (_resultObj?.Data != null)
                {
                    // long.Parse throws a FormatException if Data is not a whole number, and that
                    // exception leaves this method.
                    userGridSettingId = long.Parse(_resultObj.Data);
                }
            }
        }

        /// <summary>
        /// Forwards a saved row to the parent; a missing edit model or data list skips the call.
        /// </summary>
        private async Task Grid_EditModelSaving(GridEditModelSavingEventArgs e)
        {
            try
            {
                if (e.EditModel == null || dataList is null)
                {
                    return;
                }
                if (RowSaving.HasDelegate)
                {
                    await RowSaving.InvokeAsync(e.EditModel);
                }
            }
            catch
            {
                // Any exception from the parent's handler marks the grid's save as cancelled.
                e.Cancel = true;
            }
        }

        #endregion

        #region Toolbar

        protected ToolbarSetting? HeaderToolBarSet { get; set; }

        /// <summary>
        /// The toolbar always gets reportCaption as title; its items stay empty unless
        /// gridUISettingId is above 0.
        /// </summary>
        private void SetToolBarHeaderSettings()
        {
            this.HeaderToolBarSet = new ToolbarSetting();
            this.HeaderToolBarSet.Items = new List<ToolbarItemSetting>();
            this.HeaderToolBarSet.Title = reportCaption;

            if (this.gridUISettingId > 0)
            {
                // Each button calls one of the virtual click methods below, so a derived class can
                // change what it does.
                this.HeaderToolBarSet.Items = new List<ToolbarItemSetting>()
            {
                new ToolbarItemSetting() { Text = DRARIRAControlsRESX.AutoFitColumns, BeginGroup = true,
                    Click = Microsoft.AspNetCore.Components.EventCallback.Factory.Create<DevExpress.Blazor.ToolbarItemClickEventArgs>(this, e => this.AutoFitColumnWidths_Click()) },
                new ToolbarItemSetting() { Text = DRARIRAControlsRESX.CaptionColumnChooser, BeginGroup = true,
                    Click = Microsoft.AspNetCore.Components.EventCallback.Factory.Create<DevExpress.Blazor.ToolbarItemClickEventArgs>(this, e => this.ShowColumnChooser_Click()) },
                new ToolbarItemSetting() { Text = DRARIRAControlsRESX.ResetLayout, BeginGroup = true,
                    Click = Microsoft.AspNetCore.Components.EventCallback.Factory.Create<DevExpress.Blazor.ToolbarItemClickEventArgs>(this, e => this.ResizeColumns_Click()) }
            };
            }
        }

        protected virtual void AutoFitColumnWidths_Click()
        {
            this.Grid?.AutoFitColumnWidths();
        }

        /// <summary>
        /// Reloads the layout captured on the first layout load; does nothing if none was captured
        /// yet.
        /// </summary>
        protected virtual void ResizeColumns_Click()
        {
            // Restore the saved grid appearance
            if (this.DefaultGridLayout != null)
            {
                this.Grid?.LoadLayout(this.DefaultGridLayout);
            }
        }

        protected virtual void ShowColumnChooser_Click()
        {
            this.Grid?.ShowColumnChooser();
        }

        #endregion

        #region Grid Object

        [Microsoft.AspNetCore.Components.Parameter]
        public int VisibleRowCount { get; set; }

        [Microsoft.AspNetCore.Components.Parameter]
        public Microsoft.AspNetCore.Components.EventCallback<int> VisibleRowCountChanged { get; set; }

        /// <summary>
        /// Set by the reference capture in BuildRenderTree, so it stays null until the grid has
        /// rendered; callers use null checks for that reason.
        /// </summary>
        private IGrid Grid { get; set; }

        /// <summary>
        /// 0 until a layout load or a save reply supplies the stored record's id.
        /// </summary>
        private long userGridSettingId { get; set; } = 0;

        /// <summary>
        /// The last layout save. The next waits until it is answered (or failed), so that it sends
        /// the id the reply gave and the user's last layout is stored last.
        /// </summary>
        private Task layoutSaved = Task.CompletedTask;

        /// <summary>
        /// Filtering changes how many rows are visible, so the count is recomputed.
        /// </summary>
        protected virtual void Grid_FilterCriteriaChanged(GridFilterCriteriaChangedEventArgs e)
        {
            RefreshVisibleCount();
        }

        protected virtual void Grid_SearchTextChanged(string newSearchText)
        {
            RefreshVisibleCount();
        }

        /// <summary>
        /// With the flag set, the count is the whole data list, for example 120 for 120 items
        /// whatever the filter; otherwise it is the grid's visible rows, and if the grid is not yet
        /// captured the previous count is reported again.
        /// </summary>
        protected void RefreshVisibleCount(bool refreshByGridDataCount = false)
        {
            try
            {
                if (refreshByGridDataCount)
                {
                    this.VisibleRowCount = this.dataList is null ? 0 : this.dataList.Count();
                }
                else if (Grid != null)
                {
                    this.VisibleRowCount = this.Grid.GetVisibleRowCount();
                }
                this.VisibleRowCountChanged.InvokeAsync(this.VisibleRowCount);
            }
            catch { }
        }

        private bool PopupVisible { get; set; }

        /// <summary>
        /// Passed to the grid as its selection; changes are raised through SelectedItemsChanged,
        /// and the parent decides what is passed back here.
        /// </summary>
        [Microsoft.AspNetCore.Components.Parameter]
        public IReadOnlyList<object> selectedItems { get; set; }

        #endregion

        #region Render

        /// <summary>
        /// Sequence numbers are fixed constants so that Blazor's diffing matches elements between
        /// renders.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (dataList is null)
            {
                return;
            }

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "grid p-1");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "flex justify-end gap-4 pb-4");
            builder.AddAttribute(4, "style", "overflow:hidden !important;");
            // The toolbar is built from HeaderToolBarSet as set by SetToolBarHeaderSettings.
            builder.AddContent(5, ToolbarBuilder.BuildToolbar(HeaderToolBarSet, null, null));
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(7, "div");
            builder.OpenComponent<DxGrid>(8);
            builder.AddComponentParameter(9, "Data", dataList);
            // Each TValue item must expose an ADguid member, used as the row key and selection
            // identity.
            builder.AddComponentParameter(10, "KeyFieldName", "ADguid");
            builder.AddComponentParameter(11, "AutoExpandAllGroupRows", true);
            builder.AddComponentParameter(12, "SelectAllCheckboxMode", GridSelectAllCheckboxMode.AllPages);
            builder.AddComponentParameter(13, "SelectionMode", GridSelectionMode.Multiple);
            builder.AddComponentParameter(14, "ColumnResizeMode", GridColumnResizeMode.ColumnsContainer);
            builder.AddComponentParameter(15, "ShowSearchBox", true);
            builder.AddComponentParameter(16, "FilterMenuButtonDisplayMode", GridFilterMenuButtonDisplayMode.Always);
            builder.AddComponentParameter(17, "ShowGroupPanel", true);
            builder.AddComponentParameter(18, "CssClass", "grid-class");
            builder.AddComponentParameter(19, "ValidationEnabled", false);
            builder.AddComponentParameter(20, "EditMode", GridEditMode.EditRow);
            builder.AddComponentParameter(21, "EditorRenderMode", GridEditorRenderMode.Integrated);
            builder.AddComponentParameter(22, "EditModelSaving",
                Microsoft.AspNetCore.Components.EventCallback.Factory.Create<GridEditModelSavingEventArgs>(this, Grid_EditModelSaving));
            builder.AddComponentParameter(23, "PageSizeSelectorVisible", true);
            builder.AddComponentParameter(24, "PageSizeSelectorAllRowsItemVisible", true);
            builder.AddComponentParameter(25, "PageSizeSelectorItems", PageSizeSelectorItems);
            builder.AddComponentParameter(26, "PageSize", pageSize);
            builder.AddComponentParameter(27, "SizeMode", SizeMode.Large);
            builder.AddComponentParameter(28, "FilterCriteriaChanged",
                Microsoft.AspNetCore.Components.EventCallback.Factory.Create<GridFilterCriteriaChangedEventArgs>(this, Grid_FilterCriteriaChanged));
            builder.AddComponentParameter(29, "SearchTextChanged",
                Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, Grid_SearchTextChanged));
            // The grid awaits this handler, so a stored layout set on e.Layout is applied before
            // the grid is shown.
            builder.AddComponentParameter(30, "LayoutAutoLoading", new Func<GridPersistentLayoutEventArgs, Task>(Grid_LayoutAutoLoading));
            // Each save is wrapped by SaveAfter behind the previous save task, and the returned
            // task replaces layoutSaved so the next save is chained behind it.
            builder.AddComponentParameter(31, "LayoutAutoSaving", new Func<GridPersistentLayoutEventArgs, Task>(e => layoutSaved = DRARIRA.Controls.Controls.DRARIRADxBase.DRARIRADxGridTreeListBase<TValue>.SaveAfter(layoutSaved, () => Grid_LayoutAutoSaving(e))));
            builder.AddComponentParameter(32, "SelectedDataItems", selectedItems);
            builder.AddComponentParameter(33, "SelectedDataItemsChanged",
                Microsoft.AspNetCore.Components.EventCallback.Factory.Create<IReadOnlyList<object>>(this, SelectedItemsChanged));
            // A selection column pinned to the left comes first, followed by the columns built
            // from LstGridColumnSetting.
            builder.AddAttribute(34, "Columns", new Microsoft.AspNetCore.Components.RenderFragment(columns =>
            {
                columns.OpenComponent<DxGridSelectionColumn>(35);
                columns.AddComponentParameter(36, "AllowSelectAll", true);
                columns.AddComponentParameter(37, "FixedPosition", GridColumnFixedPosition.Left);
                columns.CloseComponent();
                columns.AddContent(39, GridColumnBuilder.BuildColumnsGrid(LstGridColumnSetting));
            }));
            // Stores the rendered DxGrid so the toolbar actions and the visible-row count can call
            // it.
            builder.AddComponentReferenceCapture(40, value => Grid = (DxGrid)value);
            builder.CloseComponent();
            builder.CloseElement();
        }

        #endregion
    }
}
