using System.Collections;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;

namespace DRARIRA.Controls.Classes;

/// <summary>One column of a grid or tree list.</summary>
public class ColumnSetting<TContext>
{
    /// <summary>The band (column group) caption; empty for none.</summary>
    public string Band { get; set; }
    public string FieldName { get; set; }
    public string Caption { get; set; }
    public bool Visible { get; set; } = true;
    public string Format { get; set; }
    public string Width { get; set; }
    public string MinWidth { get; set; }
    public bool AllowAutoSizeColumn { get; set; } = true;
    public TypeCode? TypeCode { get; set; }
    public string ToolTip { get; set; }
    public GridColumnFixedPosition FixedPosition { get; set; }
    public GridFilterMenuButtonDisplayMode FilterMenuButtonDisplayMode { get; set; }
    public GridColumnSortOrder SortOrder { get; set; }
    public int SortIndex { get; set; } = -1;
    public int GroupIndex { get; set; } = -1;
    public RenderFragment<TContext> CellDisplayTemplate { get; set; }
}

public class GridColumnSetting : ColumnSetting<GridDataColumnCellDisplayTemplateContext> { }

public class TreeListColumnSetting : ColumnSetting<TreeListDataColumnCellDisplayTemplateContext> { }

/// <summary>Collects the columns of a list; a column's type comes from the rows' types when not given.</summary>
public class ColumnSettingBaseList<TColumn, TContext> : IEnumerable<TColumn> where TColumn : ColumnSetting<TContext>, new()
{
    protected List<Dictionary<string, object>> _dataDic;
    protected Dictionary<string, TypeCode> _types;
    protected readonly List<TColumn> _columns = new();

    /// <summary>
    /// Adds a column and returns the list, so that calls can be chained. groupIndex is the column's place among the sorted
    /// columns (its caller, 018's reminder list, passes 0 for every column and 1 for the subtype it sorts within the type).
    /// </summary>
    public ColumnSettingBaseList<TColumn, TContext> Add(string band, string fieldName, string caption, bool isVisible = true, string format = null, string width = null,
        bool allowAutoSizeColumn = true, TypeCode? typeCode = null, RenderFragment<TContext> cellDisplayTemplate = null,
        GridColumnFixedPosition fixedPosition = GridColumnFixedPosition.None,
        GridFilterMenuButtonDisplayMode filterMenuButtonDisplayMode = GridFilterMenuButtonDisplayMode.Default,
        GridColumnSortOrder sortOrder = GridColumnSortOrder.None, int sortIndex = -1, string toolTip = null, string minWidth = null, int groupIndex = -1)
    {
        TypeCode? type = typeCode ?? (_types != null && fieldName != null && _types.TryGetValue(fieldName, out var t) ? t : null);
        var column = new TColumn
        {
            Band = band, FieldName = fieldName, Caption = caption, Visible = isVisible, Width = width, MinWidth = minWidth,
            Format = format ?? (type == TypeCode.DateTime ? "d" : type == TypeCode.Decimal || type == TypeCode.Double ? "n2" : null),
            AllowAutoSizeColumn = allowAutoSizeColumn, TypeCode = type, CellDisplayTemplate = cellDisplayTemplate,
            FixedPosition = fixedPosition, FilterMenuButtonDisplayMode = filterMenuButtonDisplayMode, SortOrder = sortOrder,
            SortIndex = sortIndex >= 0 ? sortIndex : groupIndex, ToolTip = toolTip,
        };
        _columns.Add(column);
        return this;
    }

    public ColumnSettingBaseList<TColumn, TContext> Add(string fieldName, string caption, bool isVisible = true, string format = null, string width = null,
        bool allowAutoSizeColumn = true, TypeCode? typeCode = null, RenderFragment<TContext> cellDisplayTemplate = null,
        GridColumnFixedPosition fixedPosition = GridColumnFixedPosition.None,
        GridFilterMenuButtonDisplayMode filterMenuButtonDisplayMode = GridFilterMenuButtonDisplayMode.Default,
        GridColumnSortOrder sortOrder = GridColumnSortOrder.None, int sortIndex = -1, string toolTip = null, string minWidth = null, int groupIndex = -1)
        => Add(string.Empty, fieldName, caption, isVisible, format, width, allowAutoSizeColumn, typeCode, cellDisplayTemplate,
            fixedPosition, filterMenuButtonDisplayMode, sortOrder, sortIndex, toolTip, minWidth, groupIndex);

    public IEnumerator<TColumn> GetEnumerator() => _columns.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}

public static class ColumnSettingListExtensions
{
    /// <summary>
    /// The form the installed-software report calls: align is the column's width, formatString its format; and the one
    /// the employee list calls: visible false starts the column hidden, selectable keeps it in the column chooser (where
    /// every column stands). An extension, so that it only serves calls that name these parameters.
    /// </summary>
    public static ColumnSettingBaseList<TColumn, TContext> Add<TColumn, TContext>(this ColumnSettingBaseList<TColumn, TContext> list,
        string fieldName, string caption, bool isVisible = true, string align = null, string formatString = null, bool visible = true,
        bool selectable = true) where TColumn : ColumnSetting<TContext>, new()
        => list.Add(fieldName, caption, isVisible && visible, formatString, align);
}

public class GridColumnSettingBaseList : ColumnSettingBaseList<GridColumnSetting, GridDataColumnCellDisplayTemplateContext>
{
    public List<GridColumnSetting> LstGridColumnSetting => _columns;
}

public class TreeListColumnSettingBaseList : ColumnSettingBaseList<TreeListColumnSetting, TreeListDataColumnCellDisplayTemplateContext>
{
    public List<TreeListColumnSetting> LstTreeListColumnSetting => _columns;
}

/// <summary>A total or group summary of a list's column.</summary>
public class GridSummarySetting
{
    public string FieldName { get; set; }
    /// <summary>The column the summary is shown under; null for its own column.</summary>
    public string ShowInColumn { get; set; }
    public string DisplayFormat { get; set; }
    public TypeCode? TypeCode { get; set; }
    public GridSummaryItemType SummaryItemType { get; set; } = GridSummaryItemType.Sum;
    public bool Visible { get; set; } = true;
}

public class GridSummarySettingList
{
    private readonly Dictionary<string, TypeCode> _types;

    public GridSummarySettingList(List<Dictionary<string, object>> lstgridData = null, Dictionary<string, TypeCode> dicColumnTypeCode = null)
        => _types = dicColumnTypeCode;

    public List<GridSummarySetting> LstGridSummarySetting { get; } = new();

    /// <summary>The form the room list calls; isLastSumary marks the list's last summary and changes nothing here.</summary>
    public void Add(string fieldName, GridSummaryItemType summaryType, bool isLastSumary = false) => Add(fieldName, summaryItemType: summaryType);

    public void Add(string fieldName, string showInColumn = null, string displayFormat = null, TypeCode? typeCode = null,
        GridSummaryItemType summaryItemType = GridSummaryItemType.Sum, bool visible = true)
    {
        TypeCode? type = typeCode ?? (_types != null && _types.TryGetValue(fieldName, out var t) ? t : null);
        LstGridSummarySetting.Add(new GridSummarySetting
        {
            FieldName = fieldName, ShowInColumn = showInColumn, TypeCode = type, SummaryItemType = summaryItemType, Visible = visible,
            DisplayFormat = displayFormat ?? (type is TypeCode.Decimal or TypeCode.Double ? "n2" : null),
        });
    }
}
