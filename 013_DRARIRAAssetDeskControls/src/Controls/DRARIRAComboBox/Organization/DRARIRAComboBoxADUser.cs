/*
 * Sets up the generic API-backed select list for directory users, then lets the base class load
 * the data. It defines eight localized columns, reads from the "UserAdmin" endpoint, and shows
 * UserName while storing the ADguid string as the value. Search matches any part of the text.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
using DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox;
using DRARIRA.AssetDesk.Controls.Resources;
using DRARIRA.Controls.Controls.Common;

using Microsoft.AspNetCore.Components;
using System.Collections.Generic;

namespace DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.Organization
{
    public class DRARIRAComboBoxADUser: DRARIRAComboBoxSelectList<ADUserSelectListItem, string>
    {

        #region Methods
        protected override async Task OnInitializedAsync()
        {
            #region Columns

            // Each key names an item property shown as a column, and each value is its localized
            // header.
            LstColumn = new List<KeyValuePair<string, string>>(8)
            {
                new KeyValuePair<string, string>("Prename", ADControlsRESX.PreName),
                new KeyValuePair<string, string>("Name", ADControlsRESX.Name),
                new KeyValuePair<string, string>("UserName", ADControlsRESX.Username),
                new KeyValuePair<string, string>("OU", ADControlsRESX.OU),
                new KeyValuePair<string, string>("Phone", ADControlsRESX.Phone),
                new KeyValuePair<string, string>("Fax", ADControlsRESX.Fax),
                new KeyValuePair<string, string>("Mobile", ADControlsRESX.Mobile),
                new KeyValuePair<string, string>("Email", ADControlsRESX.Email),
            };
            #endregion

            NullText = ADControlsRESX.ADUser;
            APITargetSite = "UserAdmin";
            TextFieldName = "UserName";
            ValueFieldName = "ADguid";
            SearchFilterCondition = ListSearchFilterCondition.Contains;

            #region do load Data

            // Called last so the endpoint, field names and columns are already set when the base
            // class starts loading.
            await base.OnInitializedAsync();
            #endregion
        }


        #endregion




    }
}
