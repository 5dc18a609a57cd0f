namespace DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.MasterData
{
    using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
    using DRARIRA.AssetDesk.Controls.Resources;

    using Microsoft.AspNetCore.Components;

    /// <summary>
    /// Represents a DRARIRAComboBoxCompanyCode
    /// </summary>
    public class DRARIRAComboBoxCompanyCode : DRARIRAComboBoxSelectList<CompanyCodeSelectListItem, int?>
    {
        /// <summary>
        /// Adds an entry with the id 0 on top, for the data without company code
        /// </summary>
        [Parameter]
        public bool DisplayCompanyCodeWithout { get; set; }

        protected override async Task OnInitializedAsync()
        {
            this.LstColumn = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("CompanyCodeCode", ADControlsRESX.Number),
                new KeyValuePair<string, string>("CompanyCodeName", ADControlsRESX.Name),
                new KeyValuePair<string, string>("CompanyCodeDescription", ADControlsRESX.Description),
            };
            this.NullText ??= ADControlsRESX.CompanyCode;
            this.APITargetSite = "CompanyCode";
            this.TextFieldName = "CompanyCodeFullName";
            this.ValueFieldName = "CompanyCodeID";
            this.SearchFilterCondition = DevExpress.Blazor.ListSearchFilterCondition.BeginsWith;
            this.OnDoFilterLstData += () =>
            {
                if (DisplayCompanyCodeWithout && LstDataOriginal != null)
                    LstDataToDisplay = LstDataOriginal.Prepend(new CompanyCodeSelectListItem { CompanyCodeFullName = ADControlsRESX.CompanyCode_Without }).ToList();
            };

            await base.OnInitializedAsync();
        }
    }
}
