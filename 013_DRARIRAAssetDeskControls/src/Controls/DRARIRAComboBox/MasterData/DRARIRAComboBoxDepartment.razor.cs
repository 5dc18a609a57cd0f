namespace DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.MasterData
{
    using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
    using DRARIRA.AssetDesk.Controls.Resources;

    /// <summary>
    /// Represents a DRARIRAComboBoxDepartment
    /// </summary>
    public class DRARIRAComboBoxDepartment : DRARIRAComboBoxSelectList<DepartmentSelectListItem, int?>
    {
        protected override async Task OnInitializedAsync()
        {
            this.LstColumn = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("DepartmentName", ADControlsRESX.Name),
                new KeyValuePair<string, string>("Description", ADControlsRESX.Description),
                new KeyValuePair<string, string>("CostCenterFullName", ADControlsRESX.CostCenter),
            };
            this.NullText ??= ADControlsRESX.Department;
            this.APITargetSite = "Department";
            this.TextFieldName = "DepartmentName";
            this.ValueFieldName = "DepartmentID";
            this.SearchFilterCondition = DevExpress.Blazor.ListSearchFilterCondition.BeginsWith;

            await base.OnInitializedAsync();
        }
    }
}
