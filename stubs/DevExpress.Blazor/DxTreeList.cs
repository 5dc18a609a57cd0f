// Stands in for the commercial DevExpress Blazor library: the tree list (rows nested by KeyFieldName / ParentKeyFieldName).
using System.Globalization;
using Microsoft.AspNetCore.Components;

namespace DevExpress.Blazor;

public class DxTreeList : DxDataViewBase, ITreeList
{
    [Parameter] public string ParentKeyFieldName { get; set; }
    [Parameter] public bool AutoExpandAllNodes { get; set; }
    [Parameter] public TreeListColumnResizeMode ColumnResizeMode { get; set; }
    [Parameter] public TreeListFilterMenuButtonDisplayMode FilterMenuButtonDisplayMode { get; set; }
    [Parameter] public Action<TreeListCustomizeElementEventArgs> CustomizeElement { get; set; }
    [Parameter] public Action<TreeListCustomizeCellDisplayTextEventArgs> CustomizeCellDisplayText { get; set; }
    [Parameter] public EventCallback<TreeListEditModelSavingEventArgs> EditModelSaving { get; set; }
    [Parameter] public EventCallback<TreeListEditCancelingEventArgs> EditCanceling { get; set; }
    [Parameter] public EventCallback<TreeListDataItemDeletingEventArgs> DataItemDeleting { get; set; }
    [Parameter] public Func<TreeListPersistentLayoutEventArgs, Task> LayoutAutoLoading { get; set; }
    [Parameter] public Func<TreeListPersistentLayoutEventArgs, Task> LayoutAutoSaving { get; set; }

    protected override bool Hierarchical => true;
    protected override int ViewFilterMode => (int)FilterMenuButtonDisplayMode;
    protected override bool CanEdit => EditModelSaving.HasDelegate;
    protected override bool CanDelete => DataItemDeleting.HasDelegate;

    /// <summary>A node whose parent key matches no row is a root; while filtering, the ancestors of matches stay and all expand.</summary>
    protected override List<ViewRow> BuildRows(IEnumerable<object> sorted, Func<object, bool> match)
    {
        string K(object i, string f) => Convert.ToString(DxData.Get(i, f), CultureInfo.InvariantCulture);
        var items = sorted.ToList();
        var byKey = new Dictionary<string, object>();
        foreach (var i in items) byKey.TryAdd(K(i, KeyFieldName), i);
        string Parent(object i) { var p = K(i, ParentKeyFieldName); return p != K(i, KeyFieldName) && byKey.ContainsKey(p) ? p : "\0"; }
        var keep = new HashSet<object>();
        var filtered = false;
        foreach (var i in items)
        {
            if (!match(i)) { filtered = true; continue; }
            for (var x = i; x != null && keep.Add(x); x = byKey.GetValueOrDefault(Parent(x))) { }
        }
        var children = items.Where(keep.Contains).ToLookup(Parent);
        var rows = new List<ViewRow>();
        var seen = new HashSet<object>();
        void Add(string parent, int level)
        {
            foreach (var i in children[parent])
            {
                if (!seen.Add(i)) continue;
                var key = K(i, KeyFieldName);
                var r = new ViewRow { Item = i, Level = level, Key = key, Expandable = children.Contains(key) };
                r.Expanded = filtered || Expanded.GetValueOrDefault(key, AutoExpandAllNodes);
                rows.Add(r);
                if (r.Expandable && r.Expanded) Add(key, level + 1);
            }
        }
        Add("\0", 0);
        return rows;
    }

    protected override (string css, string style) Customize(int elementType, int visibleIndex, object column)
    {
        if (CustomizeElement == null || elementType > 1) return default;
        var e = new TreeListCustomizeElementEventArgs { ElementType = (TreeListElementType)elementType, VisibleIndex = visibleIndex, Column = column, TreeList = this };
        CustomizeElement(e);
        return (e.CssClass, e.Style);
    }

    protected override string CustomizeText(DxDataColumnBase c, object item, int visibleIndex, object value, string text)
    {
        if (CustomizeCellDisplayText == null) return text;
        var e = new TreeListCustomizeCellDisplayTextEventArgs { TreeList = this, FieldName = c.FieldName, Column = c, DataItem = item, VisibleIndex = visibleIndex, Value = value, DisplayText = text };
        CustomizeCellDisplayText(e);
        return e.DisplayText;
    }

    protected override Task RowClicked(int visibleIndex, object column, bool dbl) => Task.CompletedTask;
    protected override Task FilterChanged() => Task.CompletedTask;

    protected override async Task<bool> Saving(object editModel, object item)
    {
        var e = new TreeListEditModelSavingEventArgs { TreeList = this, EditModel = editModel, DataItem = item };
        await EditModelSaving.InvokeAsync(e);
        return e.Cancel;
    }

    protected override async Task<bool> Canceling(object editModel, object item)
    {
        var e = new TreeListEditCancelingEventArgs { TreeList = this, EditModel = editModel, DataItem = item };
        await EditCanceling.InvokeAsync(e);
        return e.Cancel;
    }

    protected override async Task<bool> Deleting(object item)
    {
        var e = new TreeListDataItemDeletingEventArgs { TreeList = this, DataItem = item };
        await DataItemDeleting.InvokeAsync(e);
        return e.Cancel;
    }

    protected override async Task LayoutEvent(bool loading)
    {
        var handler = loading ? LayoutAutoLoading : LayoutAutoSaving;
        if (handler == null) return;
        var e = new TreeListPersistentLayoutEventArgs { TreeList = this, Layout = loading ? null : SaveLayoutCore<TreeListPersistentLayout>() };
        await handler(e);
        if (loading) LoadLayoutCore(e.Layout);
    }
}
