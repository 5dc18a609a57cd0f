// Stands in for the commercial DevExpress Blazor library: the grid (plain HTML table with groups, summaries and detail rows).
using Microsoft.AspNetCore.Components;

namespace DevExpress.Blazor;

public class DxGrid : DxDataViewBase, IGrid
{
    [Parameter] public GridSelectionMode SelectionMode { get; set; }
    [Parameter] public GridSelectAllCheckboxMode SelectAllCheckboxMode { get; set; }
    [Parameter] public GridColumnResizeMode ColumnResizeMode { get; set; }
    [Parameter] public GridFilterMenuButtonDisplayMode FilterMenuButtonDisplayMode { get; set; }
    [Parameter] public GridEditMode EditMode { get; set; }
    [Parameter] public GridEditorRenderMode EditorRenderMode { get; set; }
    [Parameter] public bool ValidationEnabled { get; set; }
    [Parameter] public bool AllowGroup { get; set; }
    [Parameter] public bool ShowGroupPanel { get; set; }
    [Parameter] public bool ShowGroupedColumns { get; set; }
    [Parameter] public bool AutoExpandAllGroupRows { get; set; }
    [Parameter] public RenderFragment GroupSummary { get; set; }
    [Parameter] public RenderFragment TotalSummary { get; set; }
    [Parameter] public RenderFragment<GridDetailRowTemplateContext> DetailRowTemplate { get; set; }
    [Parameter] public Action<GridCustomizeElementEventArgs> CustomizeElement { get; set; }
    [Parameter] public Action<GridCustomizeCellDisplayTextEventArgs> CustomizeCellDisplayText { get; set; }
    [Parameter] public EventCallback<GridRowClickEventArgs> RowClick { get; set; }
    [Parameter] public EventCallback<GridRowClickEventArgs> RowDoubleClick { get; set; }
    [Parameter] public EventCallback<GridFilterCriteriaChangedEventArgs> FilterCriteriaChanged { get; set; }
    [Parameter] public EventCallback<GridEditModelSavingEventArgs> EditModelSaving { get; set; }
    [Parameter] public EventCallback<GridEditCancelingEventArgs> EditCanceling { get; set; }
    [Parameter] public EventCallback<GridDataItemDeletingEventArgs> DataItemDeleting { get; set; }
    [Parameter] public Func<GridPersistentLayoutEventArgs, Task> LayoutAutoLoading { get; set; }
    [Parameter] public Func<GridPersistentLayoutEventArgs, Task> LayoutAutoSaving { get; set; }

    private readonly List<DxGridSummaryItem> _summaries = new();
    private readonly HashSet<object> _details = new();

    internal void AddSummary(DxGridSummaryItem s) { _summaries.Add(s); StateHasChanged(); }
    internal void RemoveSummary(DxGridSummaryItem s) => _summaries.Remove(s);

    private List<DxGridDataColumn> GroupColumns =>
        DataColumns.OfType<DxGridDataColumn>().Where(c => c.GroupIndex >= 0).OrderBy(c => c.GroupIndex).ToList();

    protected override bool MultiSelect => SelectionMode == GridSelectionMode.Multiple;
    protected override bool SaveOnChange => EditMode == GridEditMode.EditCell;
    protected override bool HasDetail => DetailRowTemplate != null;
    protected override bool HasFooter => _summaries.Any(s => !s.IsGroup);
    protected override int ViewFilterMode => (int)FilterMenuButtonDisplayMode;
    protected override bool CanEdit => EditModelSaving.HasDelegate;
    protected override bool CanDelete => DataItemDeleting.HasDelegate;
    protected override bool Hidden(DxColumnBase c) => !ShowGroupedColumns && c is DxGridDataColumn { GroupIndex: >= 0 };
    protected override bool DetailOpen(object item) => _details.Contains(item);
    protected override void ToggleDetail(object item) { if (!_details.Remove(item)) _details.Add(item); }

    protected override RenderFragment Summaries => b =>
    {
        b.OpenComponent<CascadingValue<bool>>(0);
        b.AddComponentParameter(1, "Name", "GroupSummary");
        b.AddComponentParameter(2, "Value", true);
        b.AddComponentParameter(3, "IsFixed", true);
        b.AddComponentParameter(4, "ChildContent", GroupSummary);
        b.CloseComponent();
        b.AddContent(5, TotalSummary);
    };

    protected override IEnumerable<DxDataColumnBase> SortColumns() => GroupColumns.Concat(base.SortColumns().Where(c => c is DxGridDataColumn { GroupIndex: < 0 }));

    protected override List<ViewRow> BuildRows(IEnumerable<object> sorted, Func<object, bool> match)
    {
        var rows = new List<ViewRow>();
        var groups = GroupColumns;
        void Add(IEnumerable<object> items, int level, string path)
        {
            if (level == groups.Count) { rows.AddRange(items.Select(i => new ViewRow { Item = i, Level = level })); return; }
            foreach (var g in items.GroupBy(i => Text(groups[level], i, -1)))
            {
                var key = path + "\u001f" + g.Key;
                var r = new ViewRow { Level = level, Key = key, Expandable = true, GroupColumn = groups[level], GroupText = g.Key, GroupItems = g.ToList() };
                r.Expanded = Expanded.GetValueOrDefault(key, AutoExpandAllGroupRows);
                rows.Add(r);
                if (r.Expanded) Add(g, level + 1, key);
            }
        }
        Add(sorted.Where(match), 0, "");
        return rows;
    }

    protected override RenderFragment GroupContent(ViewRow r, int visibleIndex)
    {
        var c = (DxGridDataColumn)r.GroupColumn;
        if (c.GroupRowTemplate != null)
            return c.GroupRowTemplate(new GridDataColumnGroupRowTemplateContext
            {
                Grid = this, VisibleIndex = visibleIndex, GroupValue = DxData.Get(r.GroupItems[0], c.FieldName), GroupValueDisplayText = r.GroupText
            });
        var sums = string.Join(", ", _summaries.Where(s => s.IsGroup).Select(s => s.Compute(r.GroupItems)));
        return b => b.AddContent(0, $"{c.Caption ?? c.FieldName}: {r.GroupText}" + (sums.Length > 0 ? $" ({sums})" : ""));
    }

    protected override RenderFragment Detail(object item, int visibleIndex) =>
        DetailRowTemplate(new GridDetailRowTemplateContext { Grid = this, DataItem = item, VisibleIndex = visibleIndex });

    protected override RenderFragment Footer(DxColumnBase c) => b =>
        b.AddContent(0, string.Join(", ", _summaries.Where(s => !s.IsGroup && c is DxDataColumnBase d && s.FieldName == d.FieldName).Select(s => s.Compute(FilteredItems))));

    protected override (string css, string style) Customize(int elementType, int visibleIndex, object column)
    {
        if (CustomizeElement == null) return default;
        var e = new GridCustomizeElementEventArgs { ElementType = (GridElementType)elementType, VisibleIndex = visibleIndex, Column = column, Grid = this };
        CustomizeElement(e);
        return (e.CssClass, e.Style);
    }

    protected override string CustomizeText(DxDataColumnBase c, object item, int visibleIndex, object value, string text)
    {
        if (CustomizeCellDisplayText == null) return text;
        var e = new GridCustomizeCellDisplayTextEventArgs { Grid = this, FieldName = c.FieldName, Column = c, DataItem = item, VisibleIndex = visibleIndex, Value = value, DisplayText = text };
        CustomizeCellDisplayText(e);
        return e.DisplayText;
    }

    protected override async Task RowClicked(int visibleIndex, object column, bool dbl) =>
        await (dbl ? RowDoubleClick : RowClick).InvokeAsync(new GridRowClickEventArgs { Grid = this, VisibleIndex = visibleIndex, Column = column });

    protected override Task FilterChanged() => FilterCriteriaChanged.InvokeAsync(new GridFilterCriteriaChangedEventArgs { Grid = this });

    protected override async Task<bool> Saving(object editModel, object item)
    {
        var e = new GridEditModelSavingEventArgs { Grid = this, EditModel = editModel, DataItem = item };
        await EditModelSaving.InvokeAsync(e);
        return e.Cancel;
    }

    protected override async Task<bool> Canceling(object editModel, object item)
    {
        var e = new GridEditCancelingEventArgs { Grid = this, EditModel = editModel, DataItem = item };
        await EditCanceling.InvokeAsync(e);
        return e.Cancel;
    }

    protected override async Task<bool> Deleting(object item)
    {
        var e = new GridDataItemDeletingEventArgs { Grid = this, DataItem = item };
        await DataItemDeleting.InvokeAsync(e);
        return e.Cancel;
    }

    protected override async Task LayoutEvent(bool loading)
    {
        var handler = loading ? LayoutAutoLoading : LayoutAutoSaving;
        if (handler == null) return;
        var e = new GridPersistentLayoutEventArgs { Grid = this, Layout = loading ? null : SaveLayout() };
        await handler(e);
        if (loading) LoadLayout(e.Layout);
    }

    public GridPersistentLayout SaveLayout() => SaveLayoutCore<GridPersistentLayout>();
    public void LoadLayout(GridPersistentLayout layout) => LoadLayoutCore(layout);
    public IReadOnlyList<IGridSummaryItem> GetGroupSummaryItems() => _summaries.Where(s => s.IsGroup).ToList();

    public string GetGroupSummaryDisplayText(IGridSummaryItem item, int visibleIndex) =>
        visibleIndex >= 0 && visibleIndex < Rows.Count && item is DxGridSummaryItem s
            ? s.Compute(Rows[visibleIndex].GroupItems ?? new List<object> { Rows[visibleIndex].Item })
            : "";
}
