using DevExpress.Blazor;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace DRARIRA.Controls.Controls.DRARIRADxBase;

/// <summary>
/// What the report grids and tree lists share: the rows, the selection, the toolbar, the edit form of
/// FormDetailSet and the row's link into the tree. Subclasses load the rows (LoadDataFromAPI) and render the view.
/// </summary>
public abstract partial class DRARIRADxGridTreeListBase<TItem> : ComponentBase
{
    [CascadingParameter] public List<int> RightsList { get; set; }
    [Parameter] public EventCallback<int> CountChanged { get; set; }

    protected IList<TItem> dataList;
    /// <summary>The rows as dictionaries, for printing and export.</summary>
    protected List<Dictionary<string, object>> _reportDataForPrinting;
    /// <summary>True: the rows are set from outside and are not loaded.</summary>
    protected bool useExternalDataSource;
    /// <summary>The id of the user's stored layout.</summary>
    protected long userGridSettingId;
    /// <summary>The last layout save. The next waits until it is answered (or failed), so that it sends the id the reply gave and the user's last layout is stored last.</summary>
    private Task _layoutSaved = Task.CompletedTask;
    protected Task SaveLayoutInTurn(Func<Task> save) => _layoutSaved = SaveAfter(_layoutSaved, save);
    public static async Task SaveAfter(Task before, Func<Task> save) { await Task.WhenAny(before); await save(); }
    protected FormDetailBaseData _detailDataInfo = new();
    /// <summary>The form the grid sits in: its key is the FKID of the rows the grid's own form adds.</summary>
    [CascadingParameter] public FormDetailBaseData ParentDetailDataInfo { get => _detailDataInfo; set => _detailDataInfo = value ?? new(); }

    private object _editItem;
    private bool _editIsNew;
    private DynamicComponent _form;
    private Dictionary<string, object> _editParameters;

    protected abstract GridTreeListSetting GridTreeListSet { get; }
    private GridTreeListSetting Settings => GridTreeListSet;
    protected int gridUISettingId => Settings?.GridUISettingID ?? 0;
    protected abstract void RenderView(RenderTreeBuilder builder);
    protected virtual bool DisplayOnlyList => false;
    protected virtual string ContainerClass => null;
    protected virtual string ContainerStyle => null;
    protected virtual string EditFormCssClass => null;
    protected abstract void AutoFitColumns();
    protected abstract void ShowColumnChooser();
    /// <summary>Runs the view's saving handler; true when the save was cancelled.</summary>
    protected abstract Task<bool> EditSaving(object item, bool isNew);
    protected abstract Task<bool> EditCanceling(object item, bool isNew);
    protected abstract Task DataItemDeleting(object item);

    /// <summary>The rows shown.</summary>
    public IList<TItem> DataList => dataList;
    public IReadOnlyList<object> SelectedDataItems { get; protected set; }
    public object SelectedDataItem { get; protected set; }
    public int VisibleCount { get; private set; }
    /// <summary>The selected row's tree node, or empty.</summary>
    public string ConnectedNodeID { get; private set; } = string.Empty;
    public string ConnectedNodeType { get; private set; } = string.Empty;
    public string LogGroupID { get; private set; } = string.Empty;

    private GridTreeListSetting _loadedSettings;

    /// <summary>Loads the rows when the settings arrive, and again when the caller hands over new settings.</summary>
    protected override async Task OnParametersSetAsync()
    {
        if (Settings == null || ReferenceEquals(Settings, _loadedSettings))
            return;
        bool first = _loadedSettings == null;
        _loadedSettings = Settings;
        await LoadDataFromAPI(first);
    }

    public virtual Task LoadDataFromAPI(bool onInitialized = false, bool refreshColumnSetting = false) => Task.CompletedTask;

    public virtual Task OpenTree(bool ignoreGridSet = false) => Task.CompletedTask;

    /// <summary>Takes the new count of rows; after the first load it is also reported to CountChanged.</summary>
    protected void RefreshVisibleCount(bool onInitialized)
    {
        VisibleCount = dataList?.Count ?? 0;
        if (!onInitialized)
            CountChanged.InvokeAsync(VisibleCount);
    }

    /// <summary>After a reload the selection points at the reloaded rows with the same key.</summary>
    protected void SetSelectedDataItems()
    {
        string key = (Settings as GridSetting)?.PKNameForSelection ?? Settings?.FormDetailSet?.PKName;
        if (SelectedDataItems == null || dataList == null || key == null)
            return;
        var keys = SelectedDataItems.Select(x => DataField.Get(x, key)).ToList();
        var rows = dataList.Cast<object>().Where(x => keys.Contains(DataField.Get(x, key))).ToList();
        SelectionChanged(rows);
    }

    /// <summary>Takes a new selection and tells the settings' handler about its first row.</summary>
    protected void SelectionChanged(IReadOnlyList<object> items)
    {
        SelectedDataItems = items is { Count: > 0 } ? items : null;
        (Settings as GridSetting)?.OnSelectedDataItemsChanged?.Invoke(SelectedDataItems);
        DoSelectedDataItemChanged_RaiseEvent(SelectedDataItems?[0]);
    }

    public void DoSelectedDataItemChanged_RaiseEvent(object item, bool refresh = false)
    {
        SelectedDataItem = item;
        ConnectedNodeID = ValueText(item, "ConnectedNodeID");
        ConnectedNodeType = ValueText(item, "ConnectedNodeType");
        LogGroupID = ValueText(item, "LogGroupID");
        (Settings as GridSetting)?.OnSelectedDataItemChanged?.Invoke(item);
        if (refresh)
            StateHasChanged();
    }

    private static string ValueText(object item, string field) => item == null ? string.Empty : DataField.Get(item, field)?.ToString() ?? string.Empty;

    private bool CanEdit => Settings?.FormDetailSet?.FormDetailType != null && !Settings.IsReadOnly && Settings.FormDetailSet.ShowCommandColumn;

    private bool HasRight(IEnumerable<int> rights) => !rights.Any(x => x != 0) || rights.Any(x => RightsList?.Contains(x) == true);

    /// <summary>Opens the edit form for the selected row.</summary>
    public Task DoEditClick()
    {
        if (SelectedDataItem != null && Settings.FormDetailSet.IsEditAllowed?.Invoke(SelectedDataItem) != false)
            OpenEditForm(SelectedDataItem, false);
        return Task.CompletedTask;
    }

    private void OpenEditForm(object item, bool isNew)
    {
        var set = Settings.FormDetailSet;
        var data = new FormDetailBaseData
        {
            PKName = set.PKName, IsNewForm = isNew, DemoMode = _detailDataInfo.DemoMode,
            FKID = _detailDataInfo.PKID, ParentDataInfo = set.ParentDataInfo ?? _detailDataInfo,
            StoreDataToAPI = !useExternalDataSource, LstDataSource = dataList, CurrentDataSourceItem = isNew ? null : item,
        };
        if (!isNew && set.PKName != null && DataField.Get(item, set.PKName) is { } pk)
            data.PKID = Convert.ToInt64(pk);
        _editParameters = new() { ["DetailDataInfo"] = data };
        (_editItem, _editIsNew) = (item ?? new object(), isNew);
    }

    private async Task SaveEditForm()
    {
        Settings.FormDetailSet.FormDetail = _form?.Instance;
        if (!await EditSaving(_editItem, _editIsNew))
            CloseEditForm();
    }

    private async Task CancelEditForm()
    {
        Settings.FormDetailSet.FormDetail = _form?.Instance;
        if (!await EditCanceling(_editItem, _editIsNew))
            CloseEditForm();
    }

    private void CloseEditForm()
    {
        Settings.FormDetailSet.FormDetail = null;
        _editItem = null;
        StateHasChanged();
    }

    private Task DeleteSelected() => DataItemDeleting(SelectedDataItem);
}
