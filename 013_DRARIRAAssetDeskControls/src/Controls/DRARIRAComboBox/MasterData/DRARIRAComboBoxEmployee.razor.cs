namespace DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.MasterData
{
    using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
    using DRARIRA.AssetDesk.Controls.Resources;

    /// <summary>
    /// Represents a DRARIRAComboBoxEmployee
    /// </summary>
    public class DRARIRAComboBoxEmployee : DRARIRAComboBoxSelectList<EmployeeSelectListItem, int?>
    {
        protected override async Task OnInitializedAsync()
        {
            this.LstColumn = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("Name", ADControlsRESX.Name),
                new KeyValuePair<string, string>("PreName", ADControlsRESX.PreName),
                new KeyValuePair<string, string>("Department", ADControlsRESX.Department),
            };
            this.NullText ??= ADControlsRESX.Employee;
            this.APITargetSite = "Employee";
            this.TextFieldName = "FullName";
            this.ValueFieldName = "EmployeeID";
            this.SearchFilterCondition = DevExpress.Blazor.ListSearchFilterCondition.BeginsWith;

            await base.OnInitializedAsync();
        }
    }
}
