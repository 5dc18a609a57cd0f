/*
 * Backs a DevExpress grid of difference entries: before rendering, each entry's Property becomes
 * its localized resource text; while the grid draws, rows with State Identical get the hiddenRow
 * class and State cells get a colour class per state.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.IOModels.Loader;
using DRARIRA.AssetDesk.Cloud.Resources;
using Microsoft.AspNetCore.Components;


namespace DRARIRA.AssetDesk.Cloud.EntraID
{
    public partial class DifferenceGrid: ComponentBase
    {
        [Parameter]
        public List<DifferenceObject> gridData { get; set; }

        [Parameter]
        public int pageSize { get; set; } = 20;

        private void Grid_CustomizeElement(GridCustomizeElementEventArgs e)
        {
            if (e.ElementType == GridElementType.DataRow)
            {
                // GetDataItem maps the visible index to the bound item; a null item gives a null
                // state, so the row keeps its default class.
                DifferenceState? rowState = ((DifferenceObject?)e.Grid.GetDataItem(e.VisibleIndex))?.State;
                if (rowState == DifferenceState.Identical)
                {
                    e.CssClass = "hiddenRow";
                }
            }

            if (e.ElementType == GridElementType.Cell && ((IGridDataColumn)e.Column).FieldName == "State")
            {
                DifferenceState? state = ((DifferenceObject?)e.Grid.GetDataItem(e.VisibleIndex))?.State;
                // A state outside the four listed leaves the cell with no extra class.
                e.CssClass = state switch
                {
                    DifferenceState.New => "color-new",
                    DifferenceState.Changed => "color-changed",
                    DifferenceState.Identical => "color-identical",
                    DifferenceState.Deleted => "color-deleted",
                    _ => null
                };
            }
        }

        protected override void OnParametersSet()
        {
            if (gridData != null)
            {

                // Entries are changed in place in the caller's list on every parameter update; a
                // Property with no matching resource string keeps its text.
                foreach (var rule in gridData)
                {
                    string displayvalue = ADCloudRESX.ResourceManager.GetString(rule.Property) ?? ADCloudRESX.ResourceManager.GetString(rule.Property.ToString())!;
                    rule.Property = displayvalue ?? rule.Property;
                }
            }
        }
    }
}
