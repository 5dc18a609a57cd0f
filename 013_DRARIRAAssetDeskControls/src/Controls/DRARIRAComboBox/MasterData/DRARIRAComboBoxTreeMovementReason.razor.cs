/*
 * A combo box whose items and values are plain strings. It sets no columns or field names, only
 * the placeholder, the API target "LogGroupHistory" and begins-with search, before calling the
 * base initialization.
 */
namespace DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.MasterData
{
    using DRARIRA.AssetDesk.Controls.Resources;

    /// <summary>
    /// Represents a DRARIRAComboBoxTreeMovementReason
    /// </summary>
    public class DRARIRAComboBoxTreeMovementReason : DRARIRAComboBoxSelectList<string, string>
    {
        #region Methods

        /// <summary>
        /// Called if the Component gets Initialized
        /// </summary>
        /// <returns></returns>
        protected override async Task OnInitializedAsync()
        {
            this.NullText = ADControlsRESX.MovementReason;

            this.APITargetSite = "LogGroupHistory";
            
            this.SearchFilterCondition = DevExpress.Blazor.ListSearchFilterCondition.BeginsWith;

            await base.OnInitializedAsync();
        }

        #endregion
    }
}
