// Stands in for the commercial DevExpress Blazor library: the logic DxGrid and DxTreeList share (columns, filter, search, sort, paging, selection, editing, layout).
using System.Collections;
using System.Dynamic;
using System.Globalization;
using Microsoft.AspNetCore.Components;

namespace DevExpress.Blazor;

public abstract partial class DxDataViewBase : ComponentBase
{
    [Parameter] public object Data { get; set; }
    [Parameter] public string KeyFieldName { get; set; }
    [Parameter] public RenderFragment Columns { get; set; }
    [Parameter] public string CssClass { get; set; }
    [Parameter] public SizeMode? SizeMode { get; set; }
    [Parameter] public bool ShowFilterRow { get; set; }
    [Parameter] public bool HighlightRowOnHover { get; set; }
    [Parameter] public bool TextWrapEnabled { get; set; } = true;
    [Parameter] public bool VirtualScrollingEnabled { get; set; }
    [Parameter] public int PageSize { get; set; } = 10;
    [Parameter] public bool PageSizeSelectorVisible { get; set; }
    [Parameter] public IEnumerable<int> PageSizeSelectorItems { get; set; }
    [Parameter] public bool PageSizeSelectorAllRowsItemVisible { get; set; }
    [Parameter] public bool ShowSearchBox { get; set; }
    [Parameter] public string SearchText { get; set; }
    [Parameter] public EventCallback<string> SearchTextChanged { get; set; }
    [Parameter] public bool AllowSelectRowByClick { get; set; }
    [Parameter] public IReadOnlyList<object> SelectedDataItems { get; set; }
    [Parameter] public EventCallback<IReadOnlyList<object>> SelectedDataItemsChanged { get; set; }

    /// <summary>One visible row: a data row (Item set) or a group row (GroupItems set).</summary>
    protected internal sealed class ViewRow
    {
        public object Item;
        public int Level;
        public string Key;
        public bool Expandable, Expanded;
        public DxDataColumnBase GroupColumn;
        public string GroupText;
        public List<object> GroupItems;
    }

    private readonly List<DxColumnBase> _columns = new();
    protected readonly Dictionary<string, bool> Expanded = new();
    protected List<ViewRow> Rows = new();
    protected List<object> FilteredItems = new();
    private List<object> _sel = new();
    private IReadOnlyList<object> _selParam;
    private object _edit, _editModel;
    private string _search, _searchParam;
    private int _page, _pageSize, _pageSizeParam = -1;
    private bool _chooser, _layoutLoaded;
    private GridPersistentLayout _layout;

    protected IEnumerable<DxDataColumnBase> DataColumns => _columns.OfType<DxDataColumnBase>();
    internal void AddColumn(DxColumnBase c) => _columns.Add(c);
    internal void RemoveColumn(DxColumnBase c) { _columns.Remove(c); StateHasChanged(); }
    internal void ColumnChanged() => StateHasChanged();

    protected virtual bool MultiSelect => true;
    protected virtual bool SaveOnChange => false;
    protected virtual bool Hierarchical => false;
    protected virtual bool HasDetail => false;
    protected virtual bool HasFooter => false;
    protected virtual RenderFragment Summaries => null;
    protected abstract int ViewFilterMode { get; }
    protected abstract bool CanEdit { get; }
    protected abstract bool CanDelete { get; }
    protected abstract List<ViewRow> BuildRows(IEnumerable<object> sorted, Func<object, bool> match);
    protected abstract (string css, string style) Customize(int elementType, int visibleIndex, object column);
    protected abstract string CustomizeText(DxDataColumnBase c, object item, int visibleIndex, object value, string text);
    protected abstract Task RowClicked(int visibleIndex, object column, bool dbl);
    protected abstract Task FilterChanged();
    protected abstract Task<bool> Saving(object editModel, object item);
    protected abstract Task<bool> Canceling(object editModel, object item);
    protected abstract Task<bool> Deleting(object item);
    protected abstract Task LayoutEvent(bool loading);
    protected virtual IEnumerable<DxDataColumnBase> SortColumns() =>
        DataColumns.Where(c => c.Sort != GridColumnSortOrder.None).OrderBy(c => c.SortIdx);

    /// <summary>Selection, search text and page size follow a parameter only when the caller changes it.</summary>
    protected override void OnParametersSet()
    {
        if (!ReferenceEquals(SelectedDataItems, _selParam)) { _selParam = SelectedDataItems; _sel = SelectedDataItems?.ToList() ?? new(); }
        if (SearchText != _searchParam) _search = _searchParam = SearchText;
        if (PageSize != _pageSizeParam) _pageSize = _pageSizeParam = PageSize;
    }

    /// <summary>Rows show once the columns and summaries have registered and the layout is loaded.</summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (!firstRender) return;
        await LayoutEvent(true);
        _layoutLoaded = true;
        StateHasChanged();
    }

    /// <summary>Builds the visible rows from Data: filter, search, sort, then groups or tree.</summary>
    protected void Refresh()
    {
        var items = (Data as IEnumerable)?.Cast<object>().Where(i => i != null) ?? Enumerable.Empty<object>();
        var cols = DataColumns.ToList();
        bool Match(object i) =>
            cols.All(c => string.IsNullOrEmpty(c.FilterText) || Has(Text(c, i, -1), c.FilterText)) &&
            (string.IsNullOrEmpty(_search) || cols.Where(c => c.Shown).Any(c => Has(Text(c, i, -1), _search)));
        IOrderedEnumerable<object> sorted = null;
        foreach (var c in SortColumns())
        {
            Func<object, object> key = i => DxData.Get(i, c.FieldName);
            var desc = c.Sort == GridColumnSortOrder.Descending;
            sorted = sorted == null
                ? (desc ? items.OrderByDescending(key, DxData.Comparer) : items.OrderBy(key, DxData.Comparer))
                : (desc ? sorted.ThenByDescending(key, DxData.Comparer) : sorted.ThenBy(key, DxData.Comparer));
        }
        var list = (sorted ?? items).ToList();
        FilteredItems = list.Where(Match).ToList();
        Rows = BuildRows(list, Match);
        if (_page >= PageCount) _page = PageCount - 1;
    }

    private static bool Has(string text, string part) => text?.Contains(part, StringComparison.CurrentCultureIgnoreCase) == true;

    protected string Text(DxDataColumnBase c, object item, int visibleIndex)
    {
        var v = DxData.Get(item, c.FieldName);
        return CustomizeText(c, item, visibleIndex, v, DxData.Format(v, c.DisplayFormat));
    }

    private List<DxColumnBase> ShownColumns() => _columns.Where(c => c.Shown && !Hidden(c))
        .OrderBy(c => c.FixedLeft ? 0 : 1).ThenBy(c => c.Order < 0 ? int.MaxValue : c.Order).ToList();
    protected virtual bool Hidden(DxColumnBase c) => false;

    private bool ShowsFilter(DxColumnBase c) => c is DxDataColumnBase d &&
        (d.FilterMode == 1 || d.FilterMode == 0 && (ShowFilterRow || ViewFilterMode == 1));

    private bool Paged => !VirtualScrollingEnabled && _pageSize > 0;
    private int PageCount => Paged ? Math.Max(1, (Rows.Count + _pageSize - 1) / _pageSize) : 1;

    protected void Toggle(ViewRow r) { if (r.Expandable) Expanded[r.Key] = !r.Expanded; }

    private async Task SetSearch(string text)
    {
        _search = text;
        _page = 0;
        Refresh();
        await SearchTextChanged.InvokeAsync(text);
    }

    private async Task SetFilter(DxDataColumnBase c, string text)
    {
        c.FilterText = text;
        _page = 0;
        Refresh();
        await FilterChanged();
    }

    private async Task SortBy(DxColumnBase col)
    {
        if (col is not DxDataColumnBase c) return;
        var next = c.Sort == GridColumnSortOrder.None ? GridColumnSortOrder.Ascending
            : c.Sort == GridColumnSortOrder.Ascending ? GridColumnSortOrder.Descending : GridColumnSortOrder.None;
        foreach (var o in DataColumns) { o.Sort = GridColumnSortOrder.None; o.SortIdx = -1; }
        c.Sort = next;
        c.SortIdx = next == GridColumnSortOrder.None ? -1 : 0;
        await LayoutChanged();
    }

    private async Task ShowColumn(DxDataColumnBase c, bool show) { c.Shown = show; await LayoutChanged(); }

    private async Task SetPageSize(int size) { _pageSize = size; _page = 0; await LayoutChanged(); }

    private Task LayoutChanged() => _layoutLoaded ? LayoutEvent(false) : Task.CompletedTask;

    private bool Same(object a, object b) => string.IsNullOrEmpty(KeyFieldName)
        ? Equals(a, b)
        : Equals(a, b) || a != null && b != null && Equals(DxData.Get(a, KeyFieldName), DxData.Get(b, KeyFieldName));

    private bool IsSelected(object item) => _sel.Any(s => Same(s, item));
    private bool AllSelected => FilteredItems.Count > 0 && FilteredItems.All(IsSelected);

    private Task Select(object item, bool on)
    {
        var list = MultiSelect ? _sel.Where(s => !Same(s, item)).ToList() : new List<object>();
        if (on) list.Add(item);
        return SetSelection(list);
    }

    private Task SelectAll(bool on) => SetSelection(on ? FilteredItems.ToList() : new List<object>());

    private async Task SetSelection(List<object> list)
    {
        _sel = list;
        await SelectedDataItemsChanged.InvokeAsync(list);
    }

    private async Task CellClick(ViewRow r, int vi, DxColumnBase c, bool dbl)
    {
        if (c is DxGridSelectionColumn) return;
        await RowClicked(vi, c, dbl);
        if (dbl) return;
        if (AllowSelectRowByClick) await Select(r.Item, !MultiSelect || !IsSelected(r.Item));
        if (CanEdit && c is DxDataColumnBase d && !d.ReadOnly && !(_edit != null && Same(_edit, r.Item)))
        {
            if (_edit != null && !await EndEdit(true)) return;
            _edit = r.Item;
            _editModel = DxData.Clone(r.Item);
        }
    }

    private async Task SetEdit(DxDataColumnBase c, Type t, object value)
    {
        DxData.Set(_editModel, c.FieldName, value is bool ? value : DxData.Convert(value as string, t));
        if (SaveOnChange) await EndEdit(true);
    }

    private async Task<bool> EndEdit(bool save)
    {
        if (_edit == null) return true;
        if (save ? await Saving(_editModel, _edit) : await Canceling(_editModel, _edit)) return false;
        _edit = _editModel = null;
        return true;
    }

    private async Task DeleteEdited()
    {
        if (!await Deleting(_edit)) _edit = _editModel = null;
    }

    public void AutoFitColumnWidths()
    {
        foreach (var c in _columns) c.CurrentWidth = null;
        StateHasChanged();
        _ = LayoutChanged();
    }

    public void ShowColumnChooser() { _chooser = true; StateHasChanged(); }
    public int GetVisibleRowCount() => Rows.Count;
    public object GetDataItem(int visibleIndex) =>
        visibleIndex >= 0 && visibleIndex < Rows.Count ? Rows[visibleIndex].Item ?? Rows[visibleIndex].GroupItems?.FirstOrDefault() : null;
    public object GetRowValue(int visibleIndex, string fieldName) => DxData.Get(GetDataItem(visibleIndex), fieldName);

    protected T SaveLayoutCore<T>() where T : GridPersistentLayout, new() => new()
    {
        PageSize = _pageSize,
        Columns = DataColumns.Select(c => new GridPersistentLayoutColumn
        {
            FieldName = c.FieldName, Visible = c.Shown, VisibleIndex = c.Order, Width = c.CurrentWidth, SortOrder = c.Sort, SortIndex = c.SortIdx
        }).ToList()
    };

    protected void LoadLayoutCore(GridPersistentLayout layout)
    {
        if (layout == null) return;
        _layout = layout;
        if (layout.PageSize > 0) _pageSize = layout.PageSize;
        foreach (var c in DataColumns) LayoutFor(c);
        StateHasChanged();
    }

    /// <summary>Applies the loaded layout's entry to a column, also to one that registers after the layout was loaded.</summary>
    internal void LayoutFor(DxColumnBase col)
    {
        if (col is DxDataColumnBase c && _layout?.Columns?.FirstOrDefault(x => x.FieldName == c.FieldName) is { } l)
            (c.Shown, c.Order, c.CurrentWidth, c.Sort, c.SortIdx) = (l.Visible, l.VisibleIndex, l.Width, l.SortOrder, l.SortIndex);
    }
}

/// <summary>Reads and writes row fields of objects, dictionaries and expando rows.</summary>
internal static class DxData
{
    public static object Get(object item, string field)
    {
        if (item == null || string.IsNullOrEmpty(field)) return null;
        if (item is IDictionary<string, object> d) return d.TryGetValue(field, out var v) ? v : null;
        if (item is IDictionary nd) return nd.Contains(field) ? nd[field] : null;
        var t = item.GetType();
        var p = t.GetProperty(field);
        return p != null ? p.GetValue(item) : t.GetField(field)?.GetValue(item);
    }

    public static void Set(object item, string field, object value)
    {
        if (item is IDictionary<string, object> d) { d[field] = value; return; }
        var t = item.GetType();
        var p = t.GetProperty(field);
        if (p != null) p.SetValue(item, value); else t.GetField(field)?.SetValue(item, value);
    }

    public static Type TypeOf(object item, string field) =>
        item?.GetType().GetProperty(field)?.PropertyType ?? item?.GetType().GetField(field)?.FieldType ?? Get(item, field)?.GetType() ?? typeof(string);

    public static object Convert(string text, Type t)
    {
        var u = Nullable.GetUnderlyingType(t);
        if (string.IsNullOrEmpty(text)) return t.IsValueType && u == null ? Activator.CreateInstance(t) : t == typeof(string) ? text : null;
        u ??= t;
        return u.IsEnum ? Enum.Parse(u, text) : System.Convert.ChangeType(text, u, CultureInfo.InvariantCulture);
    }

    public static string Format(object v, string format) =>
        v == null ? "" : string.IsNullOrEmpty(format) ? v.ToString()
        : format.Contains('{') ? string.Format(format, v) : v is IFormattable f ? f.ToString(format, null) : v.ToString();

    public static object Clone(object item)
    {
        if (item is not IDictionary<string, object> d)
            return typeof(object).GetMethod("MemberwiseClone", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(item, null);
        IDictionary<string, object> copy = item is ExpandoObject ? new ExpandoObject() : new Dictionary<string, object>();
        foreach (var kv in d) copy[kv.Key] = kv.Value;
        return copy;
    }

    public static readonly IComparer<object> Comparer = Comparer<object>.Create((a, b) =>
        a == null ? (b == null ? 0 : -1) : b == null ? 1
        : a.GetType() == b.GetType() && a is IComparable c ? c.CompareTo(b)
        : string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCultureIgnoreCase));
}
