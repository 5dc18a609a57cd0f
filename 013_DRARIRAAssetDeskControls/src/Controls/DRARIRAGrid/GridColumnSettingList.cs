/*
 * Builds grid column settings and adds a column for each user-defined field. The constructor only
 * stores the optional row data and per-column type codes in the base class fields.
 * AddUserDefInfoFields adds one column per field that has a ColumnName. The caption falls back to
 * the column name, and the band title is chosen from the field's table type. Any exception while
 * adding ends the method silently.
 */
using DevExpress.Blazor;
using DRARIRA.AssetDesk.API.BLL;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.Controls.Resources;
using DRARIRA.Controls.Classes;
using DRARIRA.Controls.Controls.DRARIRAGrid;

using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System.Collections.Generic;

namespace DRARIRA.AssetDesk.Controls.Controls.DRARIRAGrid
{
    public class GridColumnSettingList : GridColumnSettingBaseList
    {
        #region Constructor
        /// <summary>
        /// Both arguments are optional and may be null. They are stored as given.
        /// </summary>
        public GridColumnSettingList(List<Dictionary<string, object>>?
            lstgridData = null, Dictionary<string, TypeCode>? dicColumnTypeCode = null)
        {
            _dataDic = lstgridData;
            _types = dicColumnTypeCode;
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Methode to add in List a new gridColumn Setting for UserDef Fields
        /// </summary>
        /// <param name="lstUserDefInfosSetting"></param>
        /// <param name="addband"></param>
        public void AddUserDefInfoFields(List<UserDefInfosSettingIOModel> lstUserDefInfosSetting, bool addband = true)
        {
            try
            {
                // A null list adds nothing.
                if (lstUserDefInfosSetting == null)
                {
                    return;
                }
                foreach (UserDefInfosSettingIOModel uddObj in lstUserDefInfosSetting)
                {
                    if (uddObj.ColumnName != null)
                    {
                        // Example: Caption "" with ColumnName "Cost" gives the caption "Cost".
                        string caption = uddObj.Caption != null && uddObj.Caption != string.Empty ? uddObj.Caption : uddObj.ColumnName;
                        // Stays empty when addband is false and for the User, Phone and unlisted
                        // table types, so those columns get no band title.
                        string bandTitel = string.Empty;
                        if (addband)
                        {
                            // The table type value is cast to the enum. Values with no case fall
                            // to default and keep the empty title.
                            switch ((TypeOfTableUserDefInfos)uddObj.UserDefInfosTableType)
                            {
                                case TypeOfTableUserDefInfos.User:
                                case TypeOfTableUserDefInfos.Phone:
                                    break;
                                case TypeOfTableUserDefInfos.General:
                                    bandTitel = ADControlsRESX.gridBandUserDefGeneral;
                                    break;
                                case TypeOfTableUserDefInfos.Device:
                                    bandTitel = ADControlsRESX.gridBandUserDefDevice;
                                    break;
                                case TypeOfTableUserDefInfos.Chattel:
                                    bandTitel = ADControlsRESX.gridBandUserDefChattel;
                                    break;
                                case TypeOfTableUserDefInfos.Contract:
                                    bandTitel = ADControlsRESX.gridBandUserDefContract;
                                    break;
                                case TypeOfTableUserDefInfos.SWLicences:
                                    bandTitel = ADControlsRESX.gridBandUserDefSWLicenses;
                                    break;
                                // Software reuses the SW licenses band title, so both table types
                                // share one band.
                                case TypeOfTableUserDefInfos.Software:
                                    bandTitel = ADControlsRESX.gridBandUserDefSWLicenses;
                                    break;
                                default:
                                    break;
                            }
                        }
                        // The column name, caption and column type come from the field. The other
                        // arguments are the same fixed values for every field.
                        base.Add(
                            bandTitel,
                            uddObj.ColumnName,
                            caption,
                            false,
                            null,
                            "150",
                            true,
                            uddObj.ColumnType);
                    }
                }
            }
            catch
            {
                // The exception is swallowed. Columns added before the failure stay in the list.
                return;
            }
        }

        #endregion
    }
}
