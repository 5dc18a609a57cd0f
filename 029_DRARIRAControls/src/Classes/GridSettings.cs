using System.Dynamic;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;

namespace DRARIRA.Controls.Classes;

/// <summary>Builds a list's columns from its rows, their types and (for reports) the user-defined field settings.</summary>
public delegate List<TColumn> CreateColumnSettingHandler<TColumn>(List<Dictionary<string, object>> lstgridData, Dictionary<string, TypeCode> dicColumnTypeCode, object lstUserDefInfosSetting = null);

/// <summary>Builds a list's summaries from its rows and their types.</summary>
public delegate List<GridSummarySetting> CreateSummarySettingHandler(List<Dictionary<string, object>> lstgridData, Dictionary<string, TypeCode> dicColumnTypeCode = null);

/// <summary>What grids and tree lists share: where the rows come from, the edit form, the toolbar and the rights.</summary>
public class GridTreeListSetting
{
    public string Name { get; set; }
    public string Caption { get; set; }
    /// <summary>The key the user's layout is stored under; 0 stores none.</summary>
    public int GridUISettingID { get; set; }
    public string RequestUri { get; set; }
    /// <summary>Posted as JSON instead of a GET.</summary>
    public object PostBody { get; set; }
    /// <summary>Posted as JSON instead of a GET; wins over PostBody.</summary>
    public Dictionary<string, KeyValuePair<TypeCode, object>> RequestParametersForFilter { get; set; }
    public FormDetailSetting FormDetailSet { get; set; }
    public ToolbarSetting ToolbarSet { get; set; } = new();
    public Func<List<Dictionary<string, object>>, Task> OnAddLocalizationInJsonList { get; set; }
    public Func<IList<object>, Task> OnAddLocalizationInTypedList { get; set; }
    /// <summary>The question asked before a row is deleted; empty deletes without asking.</summary>
    public Func<long, Task<string>> OnDeleteGetConfirmReferencesMessage { get; set; }
    public CreateSummarySettingHandler OnCreateGroupSummarySetting { get; set; }
    public CreateSummarySettingHandler OnCreateTotalSummarySetting { get; set; }
    public bool OpenTreeBtn { get; set; } = true;
    public bool OpenTreeEnbloc { get; set; }
    public string OpenTreeBtnCaption { get; set; }
    /// <summary>The new button shows if the user has one of these rights (or the list is empty).</summary>
    public List<int> NewButtonRight { get; set; } = new();
    public int DeleteButtonRight { get; set; }
    public bool NewButtonVisible { get; set; } = true;
    public bool EditButtonVisible { get; set; } = true;
    public bool DeleteButtonVisible { get; set; } = true;
    public bool AllowPrintAndExport { get; set; } = true;
    public bool ShowCounterInHeader { get; set; }
    public bool SetHeaderInControl { get; set; } = true;
    public bool ShowSearchBox { get; set; } = true;
    public bool PageSizeSelectorVisible { get; set; } = true;
    public bool IsReadOnly { get; set; }
}

public class GridSetting : GridTreeListSetting
{
    public CreateColumnSettingHandler<GridColumnSetting> OnCreateColumnSetting { get; set; }
    public GridSettingDetailRowTemplate GridSetDetailRowTemplate { get; set; }
    public Action<GridCustomizeElementEventArgs> OnCustomizeElement { get; set; }
    public Action<object> OnSelectedDataItemChanged { get; set; }
    public Action<IReadOnlyList<object>> OnSelectedDataItemsChanged { get; set; }
    public Func<object, Task> OnDataItemDelete { get; set; }
    public Func<object, Task> OnDataItemEdit { get; set; }
    public Action<GridRowClickEventArgs> OnGridRowDblClick { get; set; }
    public Action<GridEditModelSavingEventArgs> OnGrid_EditModelSaving { get; set; }
    public string DxGridDivClass { get; set; }
    public string DxGridDivStyle { get; set; }
    public string DxGridDivStyleContainer { get; set; }
    public string PopupEditFormCssClass { get; set; }
    /// <summary>The property whose values the selection is kept by across reloads.</summary>
    public string PKNameForSelection { get; set; }
    public bool ShowGroupPanel { get; set; } = true;
    public bool AllowSort { get; set; } = true;
    /// <summary>Only the rows: no toolbar, header or editing.</summary>
    public bool DisplayOnlyList { get; set; }
    public GridFilterMenuButtonDisplayMode FilterMenuButtonDisplayModeGrid { get; set; }
    public GridColumnResizeMode ColumnResizeMode { get; set; } = GridColumnResizeMode.ColumnsContainer;
    public GridEditMode GridEditMode { get; set; }
    public GridSelectionMode GridSelectionMode { get; set; } = GridSelectionMode.Single;
}

public class TreeListSetting : GridTreeListSetting
{
    public CreateColumnSettingHandler<TreeListColumnSetting> OnCreateColumnSetting { get; set; }
    public Action<TreeListCustomizeElementEventArgs> OnCustomizeElement { get; set; }
    public string KeyFieldName { get; set; }
    public string ParentKeyFieldName { get; set; }
    public string DxTreeListDivClass { get; set; }
    public string DxTreeListDivStyleContainer { get; set; }
}

/// <summary>The grid shown under a row: its columns and its rows by the parent row's key.</summary>
public class GridSettingDetailRowTemplate
{
    public string CaptionHeaderChildData { get; set; }
    public List<GridColumnSetting> LstGridColumnSetting { get; set; }
    public GridSettingDetailRowTemplateData GridSetDetailRowData { get; set; }
    /// <summary>Child columns from the parent's columns.</summary>
    public Func<List<GridColumnSetting>, List<GridColumnSetting>> OnCreateColumnSettingChild { get; set; }
    /// <summary>Child columns from the child report's own rows.</summary>
    public CreateColumnSettingHandler<GridColumnSetting> OnCreateColumnSettingChild_DifferentReport { get; set; }
    /// <summary>Splits the loaded child data by parent key.</summary>
    public Func<object, GridSettingDetailRowTemplateData> OnGetGridChildData { get; set; }
    public Action<GridCustomizeElementEventArgs> OnCustomizeElement { get; set; }
    public Action<object> OnSelectedDataItemChanged { get; set; }
    public Action<IReadOnlyList<object>> OnSelectedDataItemsChanged { get; set; }
}

public class GridSettingDetailRowTemplateData
{
    /// <summary>The parent row's property that DataByPK is keyed by.</summary>
    public string PKNameOfGridData { get; set; }
    public Dictionary<object, GridSettingDetailRowTemplateDxGridData> DataByPK { get; set; } = new();
}

public class GridSettingDetailRowTemplateDxGridData
{
    public List<ExpandoObject> GridData { get; set; }
}

public class ToolbarSetting
{
    public string Title { get; set; }
    public List<ToolbarItemSetting> Items { get; set; } = new();
}

/// <summary>A toolbar button of a grid.</summary>
public class ToolbarItemSetting
{
    public string Text { get; set; }
    public string IconUrl { get; set; }
    public string CssClass { get; set; }
    public bool BeginGroup { get; set; }
    public bool Enabled { get; set; } = true;
    public ToolbarItemAlignment Alignment { get; set; }
    public EventCallback<ToolbarItemClickEventArgs> Click { get; set; }
    /// <summary>Enabled only while a row is selected.</summary>
    public bool AutoEnableBySelectionChanged { get; set; }
    /// <summary>Enabled only while the selected row has a tree node or log group to open.</summary>
    public bool AutoEnableBySelectionChangedWithLogGroupIDOrConnectedNodeID { get; set; }
    /// <summary>False keeps the item disabled whatever the selection.</summary>
    public bool HasRightToAutoEnable { get; set; } = true;
}
