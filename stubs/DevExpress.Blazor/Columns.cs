// Stands in for the commercial DevExpress Blazor library: grid and tree list columns and summary items.
using Microsoft.AspNetCore.Components;

namespace DevExpress.Blazor;

/// <summary>A column registers itself with the grid or tree list that cascades to it and renders nothing.</summary>
public abstract class DxColumnBase : ComponentBase, IDisposable
{
    [CascadingParameter] internal DxDataViewBase View { get; set; }
    [Parameter] public string Width { get; set; }
    [Parameter] public int MinWidth { get; set; }
    [Parameter] public bool Visible { get; set; } = true;
    [Parameter] public int VisibleIndex { get; set; } = -1;

    internal bool Shown;
    internal int Order;
    internal string CurrentWidth;
    private object _settings, _texts;

    internal virtual bool FixedLeft => false;
    protected virtual object Settings => (Visible, VisibleIndex, Width);
    protected virtual object Texts => null;
    protected virtual void Apply() => (Shown, Order, CurrentWidth) = (Visible, VisibleIndex, Width);

    protected override void OnInitialized() => View?.AddColumn(this);

    protected override void OnParametersSet()
    {
        var settings = Settings;
        var changed = !Equals(settings, _settings);
        if (changed) { bool first = _settings == null; _settings = settings; Apply(); if (first) View?.LayoutFor(this); }
        if (changed | !Equals(Texts, _texts)) { _texts = Texts; View?.ColumnChanged(); }
    }

    public void Dispose() => View?.RemoveColumn(this);
}

public abstract class DxDataColumnBase : DxColumnBase
{
    [Parameter] public string FieldName { get; set; }
    [Parameter] public string Caption { get; set; }
    [Parameter] public bool ReadOnly { get; set; }
    [Parameter] public string DisplayFormat { get; set; }
    [Parameter] public GridColumnSortOrder SortOrder { get; set; }
    [Parameter] public int SortIndex { get; set; } = -1;
    [Parameter] public RenderFragment HeaderCaptionTemplate { get; set; }

    internal GridColumnSortOrder Sort;
    internal int SortIdx;
    internal string FilterText;

    /// <summary>0 default, 1 always, 2 never (both filter-menu enums share these values).</summary>
    internal abstract int FilterMode { get; }
    protected override object Settings => (base.Settings, SortOrder, SortIndex);
    protected override object Texts => (FieldName, Caption, DisplayFormat, ReadOnly);
    protected override void Apply() { base.Apply(); (Sort, SortIdx) = (SortOrder, SortIndex); }
    internal virtual RenderFragment Template(DxDataViewBase view, object item, int visibleIndex, object value, string text) => null;
}

public class DxGridDataColumn : DxDataColumnBase, IGridDataColumn
{
    [Parameter] public GridFilterMenuButtonDisplayMode FilterMenuButtonDisplayMode { get; set; }
    [Parameter] public GridColumnFixedPosition FixedPosition { get; set; }
    [Parameter] public int GroupIndex { get; set; } = -1;
    [Parameter] public bool AllowGroup { get; set; } = true;
    [Parameter] public RenderFragment<GridDataColumnCellDisplayTemplateContext> CellDisplayTemplate { get; set; }
    [Parameter] public RenderFragment<GridDataColumnGroupRowTemplateContext> GroupRowTemplate { get; set; }

    internal override int FilterMode => (int)FilterMenuButtonDisplayMode;
    internal override bool FixedLeft => FixedPosition == GridColumnFixedPosition.Left;
    protected override object Texts => (base.Texts, GroupIndex);

    internal override RenderFragment Template(DxDataViewBase view, object item, int visibleIndex, object value, string text) =>
        CellDisplayTemplate?.Invoke(new GridDataColumnCellDisplayTemplateContext
        {
            Grid = (IGrid)view, DataItem = item, VisibleIndex = visibleIndex, Value = value, DisplayText = text, FieldName = FieldName, Column = this
        });
}

public class DxTreeListDataColumn : DxDataColumnBase, ITreeListDataColumn
{
    [Parameter] public TreeListFilterMenuButtonDisplayMode FilterMenuButtonDisplayMode { get; set; }
    [Parameter] public RenderFragment<TreeListDataColumnCellDisplayTemplateContext> CellDisplayTemplate { get; set; }

    internal override int FilterMode => (int)FilterMenuButtonDisplayMode;

    internal override RenderFragment Template(DxDataViewBase view, object item, int visibleIndex, object value, string text) =>
        CellDisplayTemplate?.Invoke(new TreeListDataColumnCellDisplayTemplateContext
        {
            TreeList = (ITreeList)view, DataItem = item, VisibleIndex = visibleIndex, Value = value, DisplayText = text, FieldName = FieldName, Column = this
        });
}

/// <summary>A check box column that selects rows; its header selects all filtered rows.</summary>
public class DxGridSelectionColumn : DxColumnBase
{
    [Parameter] public bool AllowSelectAll { get; set; }
    [Parameter] public GridColumnFixedPosition FixedPosition { get; set; }
    internal override bool FixedLeft => FixedPosition == GridColumnFixedPosition.Left;
}

/// <summary>Placed in a grid's GroupSummary or TotalSummary.</summary>
public class DxGridSummaryItem : ComponentBase, IGridSummaryItem, IDisposable
{
    [CascadingParameter] internal DxDataViewBase View { get; set; }
    [CascadingParameter(Name = "GroupSummary")] internal bool IsGroup { get; set; }
    [Parameter] public string FieldName { get; set; }
    [Parameter] public GridSummaryItemType SummaryType { get; set; }
    [Parameter] public string DisplayText { get; set; }
    [Parameter] public string ValueDisplayFormat { get; set; }

    protected override void OnInitialized() => (View as DxGrid)?.AddSummary(this);
    public void Dispose() => (View as DxGrid)?.RemoveSummary(this);

    internal string Compute(IEnumerable<object> items)
    {
        var list = items.ToList();
        IEnumerable<decimal> Values() => list.Select(i => DxData.Get(i, FieldName)).Where(v => v != null).Select(v => Convert.ToDecimal(v));
        object result = SummaryType == GridSummaryItemType.Count ? list.Count
            : SummaryType == GridSummaryItemType.Avg ? Values().DefaultIfEmpty().Average() : Values().Sum();
        var text = DxData.Format(result, ValueDisplayFormat);
        return string.IsNullOrEmpty(DisplayText) ? $"{SummaryType}: {text}" : string.Format(DisplayText, text);
    }
}
