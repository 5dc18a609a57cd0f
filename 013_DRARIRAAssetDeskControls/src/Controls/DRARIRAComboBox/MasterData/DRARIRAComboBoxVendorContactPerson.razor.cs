/*
 * A contact-person combo box whose visible entries can be narrowed to one vendor. Setting VendorID
 * stores the id and refilters LstDataOriginal into LstDataToDisplay. Initialization configures the
 * columns and fields, awaits the base, and then filters again. This keeps the current VendorID
 * applied however the parameter and the list load are ordered.
 */
namespace DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.MasterData
{
    using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
    using DRARIRA.AssetDesk.Controls.Resources;

    using Microsoft.AspNetCore.Components;

    /// <summary>
    /// Represents a DRARIRAComboBoxVendorContactPerson
    /// </summary>
    public class DRARIRAComboBoxVendorContactPerson : DRARIRAComboBoxSelectList<ContactPersonIOModel, string>
    {
        #region Attributes

        /// <summary>
        /// Holds the last VendorID passed in; null means no vendor filter.
        /// </summary>
        private int? _VendorID;

        /// <summary>
        /// Sets the vendor id that is used to filter the displayed contact persons
        /// </summary>
        [Parameter]
        public int? VendorID { set
            {
                // The value is stored first because SetLstDataToDisplay reads the field, not the
                // parameter.
                _VendorID = value;

                // The filter is reapplied on every assignment, so changing the vendor updates the
                // displayed list right away.
                this.SetLstDataToDisplay();
            }
        }
        #endregion

        #region Methods

        private void SetLstDataToDisplay()
        {
            // When the original list is still null nothing is filtered. For example, with VendorID
            // 5 and items for vendors 5, 7 and 5, two items remain; with VendorID null all three
            // are kept.
            if(this.LstDataOriginal != null)
                this.LstDataToDisplay = this.LstDataOriginal.Where(x => !this._VendorID.HasValue || x.VendorID == this._VendorID).ToList();
        }

        /// <summary>
        /// Called if the Component gets Initialized
        /// </summary>
        /// <returns></returns>
        protected override async Task OnInitializedAsync()
        {
            this.LstColumn = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("ContactTitle", ADControlsRESX.Title),
                new KeyValuePair<string, string>("ContactName", ADControlsRESX.Name),
                new KeyValuePair<string, string>("ContactPhone", ADControlsRESX.DirectDial),
                new KeyValuePair<string, string>("ContactFax", ADControlsRESX.Fax),
                new KeyValuePair<string, string>("ContactMobile", ADControlsRESX.Mobile),
                new KeyValuePair<string, string>("ContactEmail", ADControlsRESX.Email),
                new KeyValuePair<string, string>("ContactRemark", ADControlsRESX.Remark),
            };
            this.NullText = ADControlsRESX.ContactPerson;

            this.APITargetSite = "ContactPerson";

            this.TextFieldName = "ContactName";
            // The name serves as both text and value, which matches the string value type of this
            // box.
            this.ValueFieldName = "ContactName";

            this.SearchFilterCondition = DevExpress.Blazor.ListSearchFilterCondition.BeginsWith;

            await base.OnInitializedAsync();

            // Filters again after the base call, because the setter may have run while
            // LstDataOriginal was still null.
            this.SetLstDataToDisplay();
        }
        #endregion
    }
}
