// Stands in for the commercial DevExpress Blazor library: interfaces, layouts, event arguments and template contexts.
using Microsoft.AspNetCore.Components.Forms;

namespace DevExpress.Blazor;

public interface IPopupElementInfo { }
public interface IGridDataColumn { string FieldName { get; } string Caption { get; } }
public interface ITreeListDataColumn { string FieldName { get; } string Caption { get; } }
public interface IGridSummaryItem { string FieldName { get; } GridSummaryItemType SummaryType { get; } }

public interface IGrid
{
    void AutoFitColumnWidths();
    int GetVisibleRowCount();
    object GetDataItem(int visibleIndex);
    object GetRowValue(int visibleIndex, string fieldName);
    GridPersistentLayout SaveLayout();
    void LoadLayout(GridPersistentLayout layout);
    void ShowColumnChooser();
    IReadOnlyList<IGridSummaryItem> GetGroupSummaryItems();
    string GetGroupSummaryDisplayText(IGridSummaryItem item, int visibleIndex);
}

public interface ITreeList
{
    void AutoFitColumnWidths();
    object GetDataItem(int visibleIndex);
    object GetRowValue(int visibleIndex, string fieldName);
}

public class GridPersistentLayoutColumn
{
    public string FieldName { get; set; }
    public bool Visible { get; set; } = true;
    public int VisibleIndex { get; set; } = -1;
    public string Width { get; set; }
    public GridColumnSortOrder SortOrder { get; set; }
    public int SortIndex { get; set; } = -1;
}

public class GridPersistentLayout
{
    public List<GridPersistentLayoutColumn> Columns { get; set; } = new();
    public int PageSize { get; set; }
}

public class TreeListPersistentLayout : GridPersistentLayout { }

public class GridPersistentLayoutEventArgs { public IGrid Grid { get; init; } public GridPersistentLayout Layout { get; set; } }
public class TreeListPersistentLayoutEventArgs { public ITreeList TreeList { get; init; } public TreeListPersistentLayout Layout { get; set; } }

public class PopupShowingEventArgs { public bool Cancel { get; set; } }
public class PopupClosingEventArgs { public bool Cancel { get; set; } }
public class PopupClosedEventArgs { }
public class ToolbarItemClickEventArgs { public string Text { get; init; } }
public class ContextMenuItemClickEventArgs { public string Text { get; init; } }
public class FilesUploadingEventArgs { public IReadOnlyList<IBrowserFile> Files { get; init; } }

/// <summary>Common part of the saving, canceling and deleting arguments.</summary>
public class DataItemEditEventArgs
{
    public object DataItem { get; init; }
    public object EditModel { get; init; }
    public bool IsNew { get; init; }
    public bool Cancel { get; set; }
}
public class GridEditModelSavingEventArgs : DataItemEditEventArgs { public IGrid Grid { get; init; } }
public class GridEditCancelingEventArgs : DataItemEditEventArgs { public IGrid Grid { get; init; } }
public class GridDataItemDeletingEventArgs : DataItemEditEventArgs { public IGrid Grid { get; init; } }
public class TreeListEditModelSavingEventArgs : DataItemEditEventArgs { public ITreeList TreeList { get; init; } }
public class TreeListEditCancelingEventArgs : DataItemEditEventArgs { public ITreeList TreeList { get; init; } }
public class TreeListDataItemDeletingEventArgs : DataItemEditEventArgs { public ITreeList TreeList { get; init; } }

public class CustomizeElementEventArgs
{
    public int VisibleIndex { get; init; }
    public object Column { get; init; }
    public string CssClass { get; set; }
    public string Style { get; set; }
}
public class GridCustomizeElementEventArgs : CustomizeElementEventArgs { public GridElementType ElementType { get; init; } public IGrid Grid { get; init; } }
public class TreeListCustomizeElementEventArgs : CustomizeElementEventArgs { public TreeListElementType ElementType { get; init; } public ITreeList TreeList { get; init; } }

public class CellEventArgs
{
    public string FieldName { get; init; }
    public object Value { get; init; }
    public object DataItem { get; init; }
    public int VisibleIndex { get; init; }
    public object Column { get; init; }
    public string DisplayText { get; set; }
}
public class GridCustomizeCellDisplayTextEventArgs : CellEventArgs { public IGrid Grid { get; init; } }
public class TreeListCustomizeCellDisplayTextEventArgs : CellEventArgs { public ITreeList TreeList { get; init; } }
public class GridDataColumnCellDisplayTemplateContext : CellEventArgs { public IGrid Grid { get; init; } }
public class TreeListDataColumnCellDisplayTemplateContext : CellEventArgs { public ITreeList TreeList { get; init; } }

public class GridDataColumnGroupRowTemplateContext
{
    public IGrid Grid { get; init; }
    public int VisibleIndex { get; init; }
    public object GroupValue { get; init; }
    public string GroupValueDisplayText { get; init; }
}
public class GridDetailRowTemplateContext { public IGrid Grid { get; init; } public object DataItem { get; init; } public int VisibleIndex { get; init; } }
public class GridRowClickEventArgs { public IGrid Grid { get; init; } public int VisibleIndex { get; init; } public object Column { get; init; } }
public class GridFilterCriteriaChangedEventArgs { public IGrid Grid { get; init; } }
