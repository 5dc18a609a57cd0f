// Stands in for the commercial DevExpress Blazor library: the enums the UI uses.
namespace DevExpress.Blazor;

public enum SizeMode { Small, Medium, Large }
public enum ButtonRenderStyle { None, Primary, Secondary, Info }
public enum ToastRenderStyle { Info, Success, Danger }
public enum ListSearchFilterCondition { Contains, BeginsWith }
public enum DataEditorClearButtonDisplayMode { Never, Auto }
public enum MaskMode { Text }
public enum TabsRenderMode { Default, AllTabs, AllAtOnce, Tabs }
public enum ToolbarItemAlignment { Left, Right }
public enum ToolbarItemRenderStyleMode { Plain, Outline }
public enum GridSummaryItemType { Sum, Avg, Count }
public enum GridColumnSortOrder { None, Ascending, Descending }
public enum GridColumnFixedPosition { None, Left }
public enum GridColumnResizeMode { NextColumn, ColumnsContainer }
public enum GridFilterMenuButtonDisplayMode { Default, Always, Never }
public enum GridEditMode { EditRow, EditCell, PopupEditForm }
public enum GridEditorRenderMode { Integrated }
public enum GridSelectionMode { Multiple, Single }
public enum GridSelectAllCheckboxMode { AllPages }
/// <summary>Cell is another name for DataCell.</summary>
public enum GridElementType { DataRow, DataCell, HeaderCell, DetailRow, Cell = DataCell }
public enum TreeListElementType { DataRow, DataCell }
public enum TreeListColumnResizeMode { NextColumn }
public enum TreeListFilterMenuButtonDisplayMode { Auto, Always, Never }
