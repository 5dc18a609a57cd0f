namespace DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.MasterData
{
    using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
    using DRARIRA.AssetDesk.Controls.Resources;

    /// <summary>
    /// Represents a DRARIRAComboBoxArticle
    /// </summary>
    public class DRARIRAComboBoxArticle : DRARIRAComboBoxSelectList<ArticleIOModel, int?>
    {
        protected override async Task OnInitializedAsync()
        {
            this.LstColumn = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("ArticleNo", ADControlsRESX.Number),
                new KeyValuePair<string, string>("ArticleName", ADControlsRESX.Name),
            };
            this.NullText ??= ADControlsRESX.Article;
            this.APITargetSite = "Article";
            this.TextFieldName = "ArticleNo";
            this.ValueFieldName = "ArticleID";
            this.SearchFilterCondition = DevExpress.Blazor.ListSearchFilterCondition.BeginsWith;

            await base.OnInitializedAsync();
        }
    }
}
