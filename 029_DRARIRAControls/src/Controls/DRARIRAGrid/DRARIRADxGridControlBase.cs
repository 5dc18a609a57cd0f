using System.Dynamic;
using DevExpress.Blazor;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.DRARIRADxBase;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace DRARIRA.Controls.Controls.DRARIRAGrid;

/// <summary>A report grid: a DxGrid over the loaded rows with the columns and summaries that GridSet builds.</summary>
public abstract class DRARIRADxGridControlBase<TItem> : DRARIRADxGridTreeListBase<TItem>
{
    [Parameter] public GridSetting GridSet { get; set; }

    public List<GridColumnSetting> LstGridColumnSetting { get; set; }
    public List<GridSummarySetting> LstGridGroupSummarySetting { get; set; }
    public List<GridSummarySetting> LstGridTotalSummarySetting { get; set; }
    /// <summary>The selection in the open detail row's grid; null while none is made there.</summary>
    public DRARIRADxGridDetailRow DxGridDetailRow { get; private set; }

    private IGrid _grid;

    protected override GridTreeListSetting GridTreeListSet => GridSet;
    protected override bool DisplayOnlyList => GridSet?.DisplayOnlyList == true;
    protected override string ContainerClass => GridSet?.DxGridDivClass;
    protected override string ContainerStyle => GridSet?.DxGridDivStyleContainer;
    protected override string EditFormCssClass => GridSet?.PopupEditFormCssClass;
    protected override void AutoFitColumns() => _grid?.AutoFitColumnWidths();
    protected override void ShowColumnChooser() => _grid?.ShowColumnChooser();

    protected virtual Task Grid_LayoutAutoLoading(GridPersistentLayoutEventArgs e) => Task.CompletedTask;
    protected virtual Task Grid_LayoutAutoSaving(GridPersistentLayoutEventArgs e) => Task.CompletedTask;
    protected virtual void OnCustomizeCellDisplayText(GridCustomizeCellDisplayTextEventArgs e) { }

    protected virtual Task Grid_EditModelSaving(GridEditModelSavingEventArgs e)
    {
        GridSet?.OnGrid_EditModelSaving?.Invoke(e);
        return Task.CompletedTask;
    }

    protected virtual Task Grid_EditCanceling(GridEditCancelingEventArgs e) => Task.CompletedTask;
    protected virtual Task Grid_DataItemDeleting(GridDataItemDeletingEventArgs e) => Task.CompletedTask;

    protected override async Task<bool> EditSaving(object item, bool isNew)
    {
        var e = new GridEditModelSavingEventArgs { DataItem = item, EditModel = item, IsNew = isNew, Grid = _grid };
        await Grid_EditModelSaving(e);
        return e.Cancel;
    }

    protected override async Task<bool> EditCanceling(object item, bool isNew)
    {
        var e = new GridEditCancelingEventArgs { DataItem = item, EditModel = item, IsNew = isNew, Grid = _grid };
        await Grid_EditCanceling(e);
        return e.Cancel;
    }

    protected override Task DataItemDeleting(object item) => Grid_DataItemDeleting(new GridDataItemDeletingEventArgs { DataItem = item, Grid = _grid });

    protected override void RenderView(RenderTreeBuilder b)
    {
        b.OpenComponent<DxGrid>(0);
        b.AddComponentParameter(1, nameof(DxGrid.Data), dataList);
        b.AddComponentParameter(2, nameof(DxGrid.Columns), (RenderFragment)(c => RenderColumns(c, LstGridColumnSetting)));
        b.AddComponentParameter(3, nameof(DxGrid.TotalSummary), (RenderFragment)(s => RenderSummaries(s, LstGridTotalSummarySetting)));
        b.AddComponentParameter(4, nameof(DxGrid.GroupSummary), (RenderFragment)(s => RenderSummaries(s, LstGridGroupSummarySetting)));
        b.AddComponentParameter(5, nameof(DxGrid.SelectedDataItems), SelectedDataItems);
        b.AddComponentParameter(6, nameof(DxGrid.SelectedDataItemsChanged), EventCallback.Factory.Create<IReadOnlyList<object>>(this, SelectionChanged));
        b.AddComponentParameter(7, nameof(DxGrid.AllowSelectRowByClick), true);
        b.AddComponentParameter(8, nameof(DxGrid.SelectionMode), GridSet?.GridSelectionMode ?? GridSelectionMode.Single);
        b.AddComponentParameter(9, nameof(DxGrid.ShowSearchBox), GridSet?.ShowSearchBox ?? true);
        b.AddComponentParameter(10, nameof(DxGrid.PageSizeSelectorVisible), GridSet?.PageSizeSelectorVisible ?? true);
        b.AddComponentParameter(11, nameof(DxGrid.ShowGroupPanel), GridSet?.ShowGroupPanel ?? true);
        b.AddComponentParameter(12, nameof(DxGrid.AllowGroup), GridSet?.ShowGroupPanel ?? true);
        b.AddComponentParameter(13, nameof(DxGrid.ColumnResizeMode), GridSet?.ColumnResizeMode ?? GridColumnResizeMode.ColumnsContainer);
        b.AddComponentParameter(14, nameof(DxGrid.FilterMenuButtonDisplayMode), GridSet?.FilterMenuButtonDisplayModeGrid ?? default);
        b.AddComponentParameter(15, nameof(DxGrid.CssClass), GridSet?.DxGridDivStyle);
        b.AddComponentParameter(16, nameof(DxGrid.CustomizeCellDisplayText), (Action<GridCustomizeCellDisplayTextEventArgs>)OnCustomizeCellDisplayText);
        b.AddComponentParameter(17, nameof(DxGrid.CustomizeElement), GridSet?.OnCustomizeElement);
        b.AddComponentParameter(18, nameof(DxGrid.LayoutAutoLoading), (Func<GridPersistentLayoutEventArgs, Task>)Grid_LayoutAutoLoading);
        b.AddComponentParameter(19, nameof(DxGrid.LayoutAutoSaving), (Func<GridPersistentLayoutEventArgs, Task>)(e => SaveLayoutInTurn(() => Grid_LayoutAutoSaving(e))));
        b.AddComponentParameter(20, nameof(DxGrid.RowDoubleClick), EventCallback.Factory.Create<GridRowClickEventArgs>(this, RowDoubleClick));
        if (GridSet?.GridSetDetailRowTemplate != null)
            b.AddComponentParameter(21, nameof(DxGrid.DetailRowTemplate), (RenderFragment<GridDetailRowTemplateContext>)(ctx => d => RenderDetailRow(d, ctx)));
        if (GridSet?.GridEditMode == GridEditMode.EditCell)
        {
            b.AddComponentParameter(23, nameof(DxGrid.EditMode), GridEditMode.EditCell);
            b.AddComponentParameter(24, nameof(DxGrid.EditModelSaving), EventCallback.Factory.Create<GridEditModelSavingEventArgs>(this, CellSaving));
        }
        b.AddComponentReferenceCapture(25, r => _grid = (IGrid)r);
        b.CloseComponent();
    }

    /// <summary>A cell edited in the grid: the edited values go into the row, then to the settings' handler.</summary>
    private Task CellSaving(GridEditModelSavingEventArgs e)
    {
        foreach (var p in e.EditModel.GetType().GetProperties().Where(p => p.CanRead && p.CanWrite))
            p.SetValue(e.DataItem, p.GetValue(e.EditModel));
        return Grid_EditModelSaving(e);
    }

    private Task RowDoubleClick(GridRowClickEventArgs e)
    {
        if (GridSet?.OnGridRowDblClick != null)
        {
            GridSet.OnGridRowDblClick(e);
            return Task.CompletedTask;
        }
        return DoEditClick();
    }

    private void RenderDetailRow(RenderTreeBuilder b, GridDetailRowTemplateContext ctx)
    {
        var template = GridSet.GridSetDetailRowTemplate;
        var data = template.GridSetDetailRowData;
        object key = data?.PKNameOfGridData == null ? null : DataField.Get(ctx.DataItem, data.PKNameOfGridData);
        if (key == null || data.DataByPK?.TryGetValue(key, out var rows) != true)
            return;
        if (template.CaptionHeaderChildData != null)
            b.AddMarkupContent(0, $"<div class=\"drarira-grid-caption\">{System.Net.WebUtility.HtmlEncode(template.CaptionHeaderChildData)}</div>");
        b.OpenComponent<DxGrid>(1);
        b.AddComponentParameter(2, nameof(DxGrid.Data), rows.GridData);
        b.AddComponentParameter(3, nameof(DxGrid.CssClass), "gridChild-class");
        b.AddComponentParameter(4, nameof(DxGrid.Columns), (RenderFragment)(c => RenderColumns(c, template.LstGridColumnSetting)));
        b.AddComponentParameter(5, nameof(DxGrid.CustomizeElement), template.OnCustomizeElement);
        b.AddComponentParameter(6, nameof(DxGrid.AllowSelectRowByClick), true);
        b.AddComponentParameter(7, nameof(DxGrid.SelectedDataItemsChanged), EventCallback.Factory.Create<IReadOnlyList<object>>(this, items =>
        {
            DxGridDetailRow = items is { Count: > 0 } ? new DRARIRADxGridDetailRow(items) : null;
            template.OnSelectedDataItemsChanged?.Invoke(items);
            template.OnSelectedDataItemChanged?.Invoke(DxGridDetailRow?.SelectedDataItems[0]);
        }));
        b.CloseComponent();
    }

    internal static void RenderColumns(RenderTreeBuilder b, List<GridColumnSetting> columns)
    {
        foreach (var c in columns ?? [])
        {
            b.OpenComponent<DxGridDataColumn>(0);
            b.SetKey(c);
            b.AddComponentParameter(1, nameof(DxGridDataColumn.FieldName), c.FieldName);
            b.AddComponentParameter(2, nameof(DxGridDataColumn.Caption), string.IsNullOrEmpty(c.Band) ? c.Caption : $"{c.Band}: {c.Caption}");
            b.AddComponentParameter(3, nameof(DxGridDataColumn.Visible), c.Visible);
            b.AddComponentParameter(4, nameof(DxGridDataColumn.Width), c.Width);
            b.AddComponentParameter(5, nameof(DxGridDataColumn.MinWidth), PixelWidth(c.MinWidth));
            b.AddComponentParameter(6, nameof(DxGridDataColumn.DisplayFormat), c.Format);
            b.AddComponentParameter(7, nameof(DxGridDataColumn.SortOrder), c.SortOrder);
            b.AddComponentParameter(8, nameof(DxGridDataColumn.SortIndex), c.SortIndex);
            b.AddComponentParameter(9, nameof(DxGridDataColumn.GroupIndex), c.GroupIndex);
            b.AddComponentParameter(10, nameof(DxGridDataColumn.FixedPosition), c.FixedPosition);
            b.AddComponentParameter(11, nameof(DxGridDataColumn.FilterMenuButtonDisplayMode), c.FilterMenuButtonDisplayMode);
            b.AddComponentParameter(12, nameof(DxGridDataColumn.CellDisplayTemplate), c.CellDisplayTemplate);
            b.CloseComponent();
        }
    }

    private static void RenderSummaries(RenderTreeBuilder b, List<GridSummarySetting> summaries)
    {
        foreach (var s in summaries ?? [])
        {
            if (!s.Visible)
                continue;
            b.OpenComponent<DxGridSummaryItem>(0);
            b.SetKey(s);
            b.AddComponentParameter(1, nameof(DxGridSummaryItem.FieldName), s.ShowInColumn ?? s.FieldName);
            b.AddComponentParameter(2, nameof(DxGridSummaryItem.SummaryType), s.SummaryItemType);
            b.AddComponentParameter(3, nameof(DxGridSummaryItem.ValueDisplayFormat), s.DisplayFormat);
            b.CloseComponent();
        }
    }

    /// <summary>"150px" as 150; 0 for none.</summary>
    protected static int PixelWidth(string width) => int.TryParse(new string((width ?? "").TakeWhile(char.IsDigit).ToArray()), out int px) ? px : 0;
}

/// <summary>The selection of a grid in a detail row.</summary>
public class DRARIRADxGridDetailRow(IReadOnlyList<object> selectedDataItems)
{
    public IReadOnlyList<object> SelectedDataItems { get; } = selectedDataItems;
}

/// <summary>A report grid over dictionary rows, as the report endpoints return them.</summary>
public class DRARIRADxGridControlExpando : DRARIRADxGridControlBase<ExpandoObject> { }

/// <summary>A report grid over typed rows.</summary>
public class DRARIRADxGridControlTValue<TValue> : DRARIRADxGridControlBase<TValue> { }
