using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace DRARIRA.Controls.Classes;

/// <summary>Renders a ToolbarSetting: its title and its buttons.</summary>
public static class ToolbarBuilder
{
    /// <param name="selectedDataItem">The selected row; items that need a selection are disabled without one.</param>
    /// <param name="selectionHasTreeLink">Whether the selected row links into the tree.</param>
    public static RenderFragment BuildToolbar(ToolbarSetting toolbarSet, object selectedDataItem, bool? selectionHasTreeLink) => b =>
    {
        if (toolbarSet == null)
            return;
        if (!string.IsNullOrEmpty(toolbarSet.Title))
        {
            b.OpenElement(0, "span");
            b.AddAttribute(1, "class", "drarira-toolbar-title");
            b.AddContent(2, toolbarSet.Title);
            b.CloseElement();
        }
        foreach (var item in toolbarSet.Items ?? [])
        {
            bool enabled = item.Enabled
                && (!item.AutoEnableBySelectionChanged || item.HasRightToAutoEnable && selectedDataItem != null)
                && (!item.AutoEnableBySelectionChangedWithLogGroupIDOrConnectedNodeID || selectionHasTreeLink == true);
            b.OpenElement(3, "button");
            b.SetKey(item);
            b.AddAttribute(4, "type", "button");
            b.AddAttribute(5, "class", $"drarira-button{(item.BeginGroup ? " drarira-begingroup" : "")}{(item.Alignment == ToolbarItemAlignment.Right ? " drarira-right" : "")} {item.CssClass}");
            b.AddAttribute(6, "disabled", !enabled);
            b.AddAttribute(7, "onclick", EventCallback.Factory.Create(item, () => item.Click.InvokeAsync(new ToolbarItemClickEventArgs { Text = item.Text })));
            if (item.IconUrl != null)
                b.AddMarkupContent(8, $"<img src=\"{System.Net.WebUtility.HtmlEncode(item.IconUrl)}\" alt=\"\" />");
            b.AddContent(9, item.Text);
            b.CloseElement();
        }
    };
}

/// <summary>Renders the data columns of a GridColumnSetting list, as the report grids do.</summary>
public static class GridColumnBuilder
{
    public static RenderFragment BuildColumnsGrid(List<GridColumnSetting> columns) => b => Controls.DRARIRAGrid.DRARIRADxGridControlBase<object>.RenderColumns(b, columns);
}
