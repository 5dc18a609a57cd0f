/*
 * Sets up a service-type combo box. It assigns the columns, the placeholder, the API target
 * "ServiceType", the localization mapping, the text and value fields and the search mode. The base
 * initialization is awaited last, so it starts with all of these already in place.
 */
namespace DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.MasterData
{
    using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
    using DRARIRA.AssetDesk.Controls.Resources;

    /// <summary>
    /// Represents a DRARIRAComboBoxServiceType
    /// </summary>
    public class DRARIRAComboBoxServiceType : DRARIRAComboBoxSelectList<ServiceTypeSelectListItem, int?>
    {
        #region Methods

        /// <summary>
        /// Called if the Component gets Initialized
        /// </summary>
        /// <returns></returns>
        protected override async Task OnInitializedAsync()
        {
            // Two columns are shown: the service type name and its description, with localized
            // headers.
            this.LstColumn = new List<KeyValuePair<string,string>>
            {
                new KeyValuePair<string, string>("ServiceTypeName", ADControlsRESX.ServiceType),
                new KeyValuePair<string, string>("Description", ADControlsRESX.ServiceType_Description),
            };

            this.NullText = ADControlsRESX.ServiceType;

            this.APITargetSite = "ServiceType";

            // Here each item property has the same name as its ServiceType table column, so both
            // pairs map a name to itself.
            this.LocalizationDataSetting = new LocalizationDataSetting
            {
                TableName = "ServiceType",
                PropNamePKID = "ServiceTypeID",
                LstPropertiesDifferentNames = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("ServiceTypeName", "ServiceTypeName"),
                    new KeyValuePair<string, string>("Description", "Description")
                }
            };

            // The name is displayed while the selected value is the ServiceTypeID.
            this.TextFieldName = "ServiceTypeName";
            this.ValueFieldName = "ServiceTypeID";

            this.SearchFilterCondition = DevExpress.Blazor.ListSearchFilterCondition.BeginsWith;

            await base.OnInitializedAsync();
        }

        #endregion
    }
}
