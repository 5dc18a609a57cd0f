/*
 * Filters the asset-type select list by asset group, with one parameter to include a group and one
 * to exclude a group. Each setter stores its value and re-filters immediately. The filter is also
 * attached to OnDoFilterLstData, so it is applied again once the API data and localization are in
 * place.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;

using DRARIRA.AssetDesk.Controls.Resources;
using DRARIRA.Controls.Controls.Common;

using Microsoft.AspNetCore.Components;
using System.Collections.Generic;
using System.Linq;

namespace DRARIRA.AssetDesk.Controls.Controls.DRARIRAComboBox.Organization
{
    public class DRARIRAComboBoxAssetType : DRARIRAComboBoxSelectList<AssetTypeSelectListItem, int?>
    {
        #region Properties
        /// <summary>
        /// Null means no restriction. A setter called before loading has no effect until
        /// OnDoFilterLstData re-runs the filter.
        /// </summary>
        private int? _AssetGroupID;
        [Parameter]
        public int? AssetGroupID
        {
            set
            {
                _AssetGroupID = value;
                SetLstDataToDisplay();
            }
        }

        private int? _ExcludeAssetGroupID;
        [Parameter]
        public int? ExcludeAssetGroupID
        {
            set
            {
                _ExcludeAssetGroupID = value;
                SetLstDataToDisplay();
            }
        }
        #endregion

        #region Methode

        private void SetLstDataToDisplay()
        {
            if (LstDataOriginal != null)
            {
                // Example: AssetGroupID=10 with no exclusion keeps only types of group 10. Setting
                // both parameters to 10 gives an empty list.
                LstDataToDisplay = LstDataOriginal
                    .Where(x => ((_AssetGroupID == null || x.AssetGroupID == _AssetGroupID)
                    && (_ExcludeAssetGroupID == null || x.AssetGroupID != _ExcludeAssetGroupID))).ToList();
            }
        }

        protected override async Task OnInitializedAsync()
        {
            #region Columns

            LstColumn = new List<KeyValuePair<string, string>>(1)
            {
                new KeyValuePair<string, string>("AssetTypeName", ADControlsRESX.Name)
            };
            #endregion

            NullText = ADControlsRESX.AssetType;
            APITargetSite = "DeviceType";

            #region Configure the Entity for Localization
            // Localization reads the "DeviceType" table by AssetTypeID and maps AssetTypeName to
            // its TypeName column.
            LocalizationDataSetting = new LocalizationDataSetting()
            {
                TableName = "DeviceType",
                PropNamePKID = "AssetTypeID",
                LstPropertiesDifferentNames = new List<KeyValuePair<string, string>>() {
                     new KeyValuePair<string, string>("AssetTypeName","TypeName") }
            };
            #endregion

            TextFieldName = "AssetTypeName";
            ValueFieldName = "AssetTypeID";
            SearchFilterCondition = ListSearchFilterCondition.Contains;
            // Clearing is turned off for this box.
            AllowClear = false;
            // Attached before the base call, so the initial load also ends with the filter
            // applied.
            OnDoFilterLstData += delegate ()
            {
                SetLstDataToDisplay();
            };


            #region do load Data

            await base.OnInitializedAsync();
            #endregion
        }
        #endregion
    }
}
