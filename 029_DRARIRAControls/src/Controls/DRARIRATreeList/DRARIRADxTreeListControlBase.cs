using System.Dynamic;
using DevExpress.Blazor;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.DRARIRADxBase;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace DRARIRA.Controls.Controls.DRARIRATreeList;

/// <summary>A report tree list: a DxTreeList over the loaded rows with the columns that TreeListSet builds.</summary>
public abstract class DRARIRADxTreeListControlBase<TItem> : DRARIRADxGridTreeListBase<TItem>
{
    [Parameter] public TreeListSetting TreeListSet { get; set; }

    public List<TreeListColumnSetting> LstTreeListColumnSetting { get; set; }
    public List<GridSummarySetting> LstTreeListGroupSummarySetting { get; set; }
    public List<GridSummarySetting> LstTreeListTotalSummarySetting { get; set; }

    private DxTreeList _treeList;

    protected override GridTreeListSetting GridTreeListSet => TreeListSet;
    protected override string ContainerClass => TreeListSet?.DxTreeListDivClass;
    protected override string ContainerStyle => TreeListSet?.DxTreeListDivStyleContainer;
    protected override void AutoFitColumns() => _treeList?.AutoFitColumnWidths();
    protected override void ShowColumnChooser() => _treeList?.ShowColumnChooser();

    protected virtual Task TreeList_LayoutAutoLoading(TreeListPersistentLayoutEventArgs e) => Task.CompletedTask;
    protected virtual Task TreeList_LayoutAutoSaving(TreeListPersistentLayoutEventArgs e) => Task.CompletedTask;
    protected virtual void OnCustomizeCellDisplayText(TreeListCustomizeCellDisplayTextEventArgs e) { }
    protected virtual Task TreeList_EditModelSaving(TreeListEditModelSavingEventArgs e) => Task.CompletedTask;
    protected virtual Task TreeList_EditCanceling(TreeListEditCancelingEventArgs e) => Task.CompletedTask;
    protected virtual Task TreeList_DataItemDeleting(TreeListDataItemDeletingEventArgs e) => Task.CompletedTask;

    protected override async Task<bool> EditSaving(object item, bool isNew)
    {
        var e = new TreeListEditModelSavingEventArgs { DataItem = item, EditModel = item, IsNew = isNew, TreeList = _treeList };
        await TreeList_EditModelSaving(e);
        return e.Cancel;
    }

    protected override async Task<bool> EditCanceling(object item, bool isNew)
    {
        var e = new TreeListEditCancelingEventArgs { DataItem = item, EditModel = item, IsNew = isNew, TreeList = _treeList };
        await TreeList_EditCanceling(e);
        return e.Cancel;
    }

    protected override Task DataItemDeleting(object item) => TreeList_DataItemDeleting(new TreeListDataItemDeletingEventArgs { DataItem = item, TreeList = _treeList });

    protected override void RenderView(RenderTreeBuilder b)
    {
        b.OpenComponent<DxTreeList>(0);
        b.AddComponentParameter(1, nameof(DxTreeList.Data), dataList);
        b.AddComponentParameter(2, nameof(DxTreeList.KeyFieldName), TreeListSet?.KeyFieldName);
        b.AddComponentParameter(3, nameof(DxTreeList.ParentKeyFieldName), TreeListSet?.ParentKeyFieldName);
        b.AddComponentParameter(4, nameof(DxTreeList.Columns), (RenderFragment)RenderColumns);
        b.AddComponentParameter(5, nameof(DxTreeList.SelectedDataItems), SelectedDataItems);
        b.AddComponentParameter(6, nameof(DxTreeList.SelectedDataItemsChanged), EventCallback.Factory.Create<IReadOnlyList<object>>(this, SelectionChanged));
        b.AddComponentParameter(7, nameof(DxTreeList.AllowSelectRowByClick), true);
        b.AddComponentParameter(8, nameof(DxTreeList.ShowSearchBox), TreeListSet?.ShowSearchBox ?? true);
        b.AddComponentParameter(9, nameof(DxTreeList.CustomizeCellDisplayText), (Action<TreeListCustomizeCellDisplayTextEventArgs>)OnCustomizeCellDisplayText);
        b.AddComponentParameter(10, nameof(DxTreeList.CustomizeElement), TreeListSet?.OnCustomizeElement);
        b.AddComponentParameter(11, nameof(DxTreeList.LayoutAutoLoading), (Func<TreeListPersistentLayoutEventArgs, Task>)TreeList_LayoutAutoLoading);
        b.AddComponentParameter(12, nameof(DxTreeList.LayoutAutoSaving), (Func<TreeListPersistentLayoutEventArgs, Task>)(e => SaveLayoutInTurn(() => TreeList_LayoutAutoSaving(e))));
        b.AddComponentReferenceCapture(13, r => _treeList = (DxTreeList)r);
        b.CloseComponent();
    }

    private void RenderColumns(RenderTreeBuilder b)
    {
        foreach (var c in LstTreeListColumnSetting ?? [])
        {
            b.OpenComponent<DxTreeListDataColumn>(0);
            b.SetKey(c);
            b.AddComponentParameter(1, nameof(DxTreeListDataColumn.FieldName), c.FieldName);
            b.AddComponentParameter(2, nameof(DxTreeListDataColumn.Caption), string.IsNullOrEmpty(c.Band) ? c.Caption : $"{c.Band}: {c.Caption}");
            b.AddComponentParameter(3, nameof(DxTreeListDataColumn.Visible), c.Visible);
            b.AddComponentParameter(4, nameof(DxTreeListDataColumn.Width), c.Width);
            b.AddComponentParameter(5, nameof(DxTreeListDataColumn.DisplayFormat), c.Format);
            b.AddComponentParameter(6, nameof(DxTreeListDataColumn.SortOrder), c.SortOrder);
            b.AddComponentParameter(7, nameof(DxTreeListDataColumn.SortIndex), c.SortIndex);
            b.AddComponentParameter(8, nameof(DxTreeListDataColumn.CellDisplayTemplate), c.CellDisplayTemplate);
            b.CloseComponent();
        }
    }
}

/// <summary>A report tree list over dictionary rows, as the report endpoints return them.</summary>
public class DRARIRADxTreeListControlExpando : DRARIRADxTreeListControlBase<ExpandoObject> { }

/// <summary>A report tree list over typed rows.</summary>
public class DRARIRADxTreeListControlTValue<TValue> : DRARIRADxTreeListControlBase<TValue> { }
