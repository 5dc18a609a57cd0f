/*
 * Sets up a vendor combo box that shows seven descriptive columns. It sets the placeholder, the
 * API target "Vendor", short-name display with VendorID as the value, and begins-with search, then
 * calls the base initialization.
 */
namespace DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.MasterData
{
    using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
    using DRARIRA.AssetDesk.Controls.Resources;

    /// <summary>
    /// Represents a DRARIRAComboBoxVendor
    /// </summary>
    public class DRARIRAComboBoxVendor : DRARIRAComboBoxSelectList<VendorSelectListItem, int?>
    {
        #region Methods

        /// <summary>
        /// Called if the Component gets Initialized
        /// </summary>
        /// <returns></returns>
        protected override async Task OnInitializedAsync()
        {
            // The VendorName1 header is the localized vendor name with "1" appended, and
            // VendorCustomerNo is shown under the localized "Number" caption.
            this.LstColumn = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("VendorNumber", ADControlsRESX.VendorNumber),
                new KeyValuePair<string, string>("VendorNameShort", ADControlsRESX.ShortName),
                new KeyValuePair<string, string>("VendorName1", ADControlsRESX.VendorName + "1"),
                new KeyValuePair<string, string>("VendorCustomerNo", ADControlsRESX.Number),
                new KeyValuePair<string, string>("CountryName", ADControlsRESX.Country),
                new KeyValuePair<string, string>("ZipCode", ADControlsRESX.Zipcode),
                new KeyValuePair<string, string>("City", ADControlsRESX.City),
            };
            this.NullText = ADControlsRESX.Vendor;

            this.APITargetSite = "Vendor";

            // The text typed for a begins-with search is matched against the field named here; the
            // selected value is the VendorID.
            this.TextFieldName = "VendorNameShort";
            this.ValueFieldName = "VendorID";
            
            this.SearchFilterCondition = DevExpress.Blazor.ListSearchFilterCondition.BeginsWith;

            await base.OnInitializedAsync();
        }

        #endregion
    }
}
