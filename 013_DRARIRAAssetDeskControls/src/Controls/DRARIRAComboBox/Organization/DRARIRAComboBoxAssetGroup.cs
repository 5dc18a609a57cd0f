/*
 * Filters the asset-group select list by fixed group IDs, using tri-state parameters. Each
 * parameter has only a setter; it stores its value in a backing field and re-filters at once.
 * Before the data has loaded, the setter finds LstDataOriginal null and does nothing. The same
 * filter is hooked to OnDoFilterLstData, so it runs again after each load.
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
    public class DRARIRAComboBoxAssetGroup : DRARIRAComboBoxSelectList<AsseGroupSelectListItem, int>
    {
        #region Properties

        /// <summary>
        /// Backing fields for the write-only parameters. A null value means that flag applies no
        /// filtering.
        /// </summary>
        private bool? _HideDeviceGroupChattel;
        [Parameter]
        public bool? ShowDeviceGroupSoftware
        {
            set
            {
                _ShowDeviceGroupSoftware = value;
                SetLstDataToDisplay();
            }
        }
        [Parameter]
        public bool? HideDeviceGroupChattel
        {
            set
            {
                _HideDeviceGroupChattel = value;
                SetLstDataToDisplay();
            }
        }
        private bool? _HideDeviceGroupNonChattel;
        [Parameter]
        public bool? HideDeviceGroupNonChattel
        {
            set
            {
                _HideDeviceGroupNonChattel = value;
                SetLstDataToDisplay();
            }
        }
        private int? _AlwaysDisplayedDeviceGroupID;
        [Parameter]
        public int? AlwaysDisplayedDeviceGroupID
        {
            set
            {
                _AlwaysDisplayedDeviceGroupID = value;
                SetLstDataToDisplay();
            }
        }
        private bool? _ShowDeviceGroupSoftware;

        #endregion
        #region Methods
        private void SetLstDataToDisplay()
        {
            if (LstDataOriginal != null)
            {
                // Each flag only removes items when it is set, and && binds tighter than ||.
                // ShowDeviceGroupSoftware=false drops ID 30, and HideDeviceGroupChattel=true drops
                // ID 10. HideDeviceGroupNonChattel=true keeps only ID 10. Both hide flags true
                // leave nothing, because an item would need an ID that is both 10 and not 10.
                LstDataToDisplay =
                    LstDataOriginal
                    .Where(x => (((_ShowDeviceGroupSoftware == null) ||
                            (_ShowDeviceGroupSoftware == false && x.AssetGroupID != 30 || _ShowDeviceGroupSoftware == true)) &&
                        ((_HideDeviceGroupChattel == null) ||
                            (_HideDeviceGroupChattel == true && x.AssetGroupID != 10 || _HideDeviceGroupChattel == false))
                        && ((_HideDeviceGroupNonChattel == null) ||
                            (_HideDeviceGroupNonChattel == true && x.AssetGroupID == 10 || _HideDeviceGroupNonChattel == false))
                    )).ToList();

                if (LstDataToDisplay != null)
                {
                    // If filtering removed the always-displayed group, it is taken from the
                    // original list and appended at the end. If the original list lacks that ID,
                    // nothing is added.
                    if (_AlwaysDisplayedDeviceGroupID != null && !LstDataToDisplay.Where(x => x.AssetGroupID == _AlwaysDisplayedDeviceGroupID).Any())
                    {
                        AsseGroupSelectListItem? dataToAdd = LstDataOriginal.Where(x => x.AssetGroupID == _AlwaysDisplayedDeviceGroupID).FirstOrDefault();

                        if (dataToAdd != null)
                        {
                            LstDataToDisplay = LstDataToDisplay.Append(dataToAdd).ToList();
                        }
                    }
                }
            }
        }
        protected override async Task OnInitializedAsync()
        {
            #region Columns

            LstColumn = new List<KeyValuePair<string, string>>(3)
            {
                new KeyValuePair<string, string>("AssetGroupID", ADControlsRESX.GroupID),
                new KeyValuePair<string, string>("AssetGroupName", ADControlsRESX.GroupName),
                new KeyValuePair<string, string>("AssetGroupDescription", ADControlsRESX.Description),
            };
            #endregion

            NullText = ADControlsRESX.AssetGroup;
            APITargetSite = "DeviceGroup";

            #region Configure the Entity for Localization
            // Localization reads the "DeviceGroup" table keyed by AssetGroupID. AssetGroupName and
            // AssetGroupDescription map to columns with different names.
            LocalizationDataSetting = new LocalizationDataSetting()
            {
                TableName = "DeviceGroup",
                PropNamePKID = "AssetGroupID",
                LstPropertiesDifferentNames = new List<KeyValuePair<string, string>>() {
                     new KeyValuePair<string, string>("AssetGroupName","DeviceGroupName"),
                     new KeyValuePair<string, string>("AssetGroupDescription","Description") }
            };
            #endregion

            TextFieldName = "AssetGroupName";
            ValueFieldName = "AssetGroupID";
            SearchFilterCondition = ListSearchFilterCondition.Contains;
            // Clearing is turned off, so a group stays selected.
            AllowClear = false;
            // Subscribed before the base call so that the filter also runs on the first load.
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
