/*
 * Describes one user-defined field: the table type it belongs to, its column, caption and sort
 * order, and its tab placement and size factors. It also holds a display type, an optional SQL
 * script with display and value member names, a default value, and flags such as IsIPAddress,
 * IsCryptValueToDB and IsWriteValueToKomXwork.
 */
using DRARIRA.AssetDesk.API.BLL.Attributes;
using DRARIRA.AssetDesk.API.Core.Enums;
using System;
using System.ComponentModel;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    [ClassType(typeof(UserDefInfosSetting))]
    public class UserDefInfosSettingIOModel
    {
        #region "Public Properties"

        /// <summary>
        /// The key is long here, while AbstractRightToFieldUserdefModel holds UserDefInfosSettingID
        /// as an int.
        /// </summary>
        public long UserDefInfosSettingID { get; set; }

        public int UserDefInfosTableType { get; set; }

        public int SortNo { get; set; }

        public string ColumnName { get; set; } = string.Empty;

        public string Caption { get; set; } = string.Empty;

        public string Description { get; set; } = string.Empty;

        public string TabCategory { get; set; } = string.Empty;

        public string TabGroup { get; set; } = string.Empty;

        public string DisplayTypeValues { get; set; } = string.Empty;

        public bool IsIPAddress { get; set; }

        public int VerticalHeightFactor { get; set; }

        public int HorizontalWidthFactor { get; set; }

        public string SQLScript { get; set; } = string.Empty;

        public string SQLScriptDisplayMember { get; set; } = string.Empty;

        public string SQLScriptValueMember { get; set; } = string.Empty;

        public string KomXworkFieldName { get; set; } = string.Empty;

        public bool IsWriteValueToKomXwork { get; set; }

        public bool IsCryptValueToDB { get; set; }

        public bool IsDisplayValueInPWEyeField { get; set; }

        public string DefaultValue { get; set; } = string.Empty;

        public bool ComboAllowMultipleSelection { get; set; }

        public TypeOfUserDefInfosDisplay UserDefInfosDisplayType { get; set; }

        /// <summary>
        /// Uses System.TypeCode and is nullable, so a field may have no column type set.
        /// </summary>
        public TypeCode? ColumnType { get; set; }

        /// <summary>
        /// Nullable, matching AbstractRight in AbstractRightToFieldUserdefModel.
        /// </summary>
        public int? AbstractRight { get; set; }

        #endregion "Public Properties"
    }
}
