/*
 * Sets up a room-type combo box. It fills in the columns, the placeholder text, the API target,
 * the localization mapping, the text and value fields and the search mode, and only then calls the
 * base initialization, which therefore sees every value set here.
 */
namespace DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.MasterData
{
    using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
    using DRARIRA.AssetDesk.Controls.Resources;

    /// <summary>
    /// Represents a DRARIRAComboBoxRoomTypeCategory
    /// </summary>
    public class DRARIRAComboBoxRoomTypeCategory : DRARIRAComboBoxSelectList<RoomTypeCategorySelectListItem, int?>
    {
        #region Methods

        /// <summary>
        /// Called if the Component gets Initialized
        /// </summary>
        /// <returns></returns>
        protected override async Task OnInitializedAsync()
        {
            // Each key is a property name of the list item and each value is the localized caption
            // shown for that column.
            this.LstColumn = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("RoomType_Name", ADControlsRESX.RoomType),
                new KeyValuePair<string, string>("RoomType_Description", ADControlsRESX.Description),
            };
            this.NullText = ADControlsRESX.RoomType;

            this.APITargetSite = "RoomType";
            
            // Maps item property names (left) to RoomType table column names (right), so
            // RoomType_Name is looked up as TypeName and rows are matched by RoomTypeID.
            this.LocalizationDataSetting = new LocalizationDataSetting
            {
                TableName = "RoomType",
                PropNamePKID = "RoomTypeID",
                LstPropertiesDifferentNames = new List<KeyValuePair<string, string>>
                {
                    new KeyValuePair<string, string>("RoomType_Name", "TypeName"),
                    new KeyValuePair<string, string>("RoomType_Description", "Description")
                }
            };

            this.TextFieldName = "RoomType_Name";
            this.ValueFieldName = "RoomTypeID";

            this.SearchFilterCondition = DevExpress.Blazor.ListSearchFilterCondition.BeginsWith;
            // Unlike the other combo boxes in these files, this one turns clearing the selection
            // off.
            this.AllowClear = false;

            
            await base.OnInitializedAsync();
        }

        #endregion
    }
}
