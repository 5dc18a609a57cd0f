/*
 * Sets up a terms-of-payment combo box with name and text columns, a placeholder, the API target,
 * the text and value fields and the search mode. It then calls the base initialization.
 */
namespace DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.MasterData
{
    using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
    using DRARIRA.AssetDesk.Controls.Resources;

    /// <summary>
    /// Represents a DRARIRAComboBoxTermsOfPayment
    /// </summary>
    public class DRARIRAComboBoxTermsOfPayment : DRARIRAComboBoxSelectList<TermsOfPaymentSelectListItem, int?>
    {
        #region Methods

        /// <summary>
        /// Called if the Component gets Initialized
        /// </summary>
        /// <returns></returns>
        protected override async Task OnInitializedAsync()
        {
            this.LstColumn = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("TermsName", ADControlsRESX.TermsName),
                new KeyValuePair<string, string>("TermsText", ADControlsRESX.TermsText),
            };
            this.NullText = ADControlsRESX.TermsOfPayment;

            // No LocalizationDataSetting is assigned here, unlike the room type and service type
            // boxes.
            this.APITargetSite = "TermsOfPayment";

            this.TextFieldName = "TermsName";
            // The box displays TermsName, but the bound value is the TermsOfPaymentID.
            this.ValueFieldName = "TermsOfPaymentID";

            this.SearchFilterCondition = DevExpress.Blazor.ListSearchFilterCondition.BeginsWith;

            await base.OnInitializedAsync();
        }

        #endregion
    }
}
