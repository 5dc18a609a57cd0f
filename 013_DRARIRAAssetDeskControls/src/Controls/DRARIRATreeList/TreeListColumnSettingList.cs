/*
 * Builds grid column settings for user-defined fields: one column per definition that has a column
 * name, optionally grouped into a band chosen by the definition's table type. The constructor only
 * hands row data and column types to the base-class fields.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.Controls.Logging;
using DRARIRA.Controls.Classes;

namespace DRARIRA.AssetDesk.Controls.Controls.DRARIRATreeList
{
    public class TreeListColumnSettingList : TreeListColumnSettingBaseList
    {
        /// <summary>
        /// Both arguments are optional, and null is stored as given.
        /// </summary>
        public TreeListColumnSettingList(
            List<Dictionary<string, object>> lstgridData = null,
            Dictionary<string, TypeCode> dicColumnTypeCode = null
        )
        {
            _dataDic = lstgridData;
            _types = dicColumnTypeCode;
        }

        public void AddUserDefInfoFields(List<UserDefInfosSettingIOModel> lstUserDefInfosSetting, bool addband = true)
        {
            // Any exception ends the loop silently; columns added before it stay in the list.
            try
            {
                // A null list adds nothing.
                if (lstUserDefInfosSetting == null) return;

                string gridBand;
                foreach (var item in lstUserDefInfosSetting)
                {
                    if (item.ColumnName != null)
                    {
                        // An empty or null caption falls back to the column name, so Caption ""
                        // with ColumnName "Cost" gives caption "Cost".
                        var caption = item.Caption != null && item.Caption != string.Empty ? item.Caption : item.ColumnName;
                        // Reset on each pass so a band never carries over from the previous item;
                        // with addband false or an unmatched type, the column gets an empty band.
                        gridBand = String.Empty;
                        if (addband)
                        {
                            // The integer table type is cast directly, and values outside the
                            // three cases fall to default.
                            switch ((TypeOfTableUserDefInfos)item.UserDefInfosTableType)
                            {
                                case TypeOfTableUserDefInfos.General:
                                    gridBand = Resources.ADControlsRESX.gridBandUserDefGeneral;
                                    break;
                                case TypeOfTableUserDefInfos.Device:
                                    gridBand = Resources.ADControlsRESX.gridBandUserDefDevice;
                                    break;
                                case TypeOfTableUserDefInfos.Chattel:
                                    gridBand = Resources.ADControlsRESX.gridBandUserDefChattel;
                                    break;
                                default:
                                    break;
                            }
                        }

                        // Every column gets the fixed width "150" and false for the fourth
                        // setting.
                        base.Add(gridBand, item.ColumnName, caption, false, width: "150", typeCode: item.ColumnType);
                    }
                }
            }
            catch
            {
                // ignored
            }
        }


    }
}
