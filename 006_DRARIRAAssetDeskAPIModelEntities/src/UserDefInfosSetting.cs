/*
 * Describes one user-defined column: its table type, column name, caption, description, tab
 * placement, sort order, size factors, and display type with its values. It also holds an optional
 * SQL script with display and value members, flags for writing out, encrypting and masking the
 * value, and a default value.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class UserDefInfosSetting:IEntity
    {
        public UserDefInfosSetting()
        {
        }

        [Key]
        public long UserDefInfosSettingID { get; set; }
        public int UserDefInfosTableType { get; set; }
        public string ColumnName { get; set; }
        public string Caption { get; set; }
        public string Description { get; set; }
        public string TabCategory { get; set; }
        public string TabGroup { get; set; }
        /// <summary>
        /// SortNo and the two factor fields are plain ints, so unset ones read as 0.
        /// </summary>
        public int SortNo { get; set; }
        public bool IsIPAddress { get; set; }
        public int VerticalHeightFactor { get; set; }
        public int HorizontalWidthFactor { get; set; }
        public Nullable<int> UserDefInfosDisplayType { get; set; }
        public string DisplayTypeValues { get; set; }
        public bool ComboAllowMultipleSelection { get; set; }
        /// <summary>
        /// The script and its two member names are stored only as text; nothing in this class runs
        /// the script.
        /// </summary>
        public string SQLScript { get; set; }
        public string SQLScriptDisplayMember { get; set; }
        public string SQLScriptValueMember { get; set; }
        public bool IsWriteValueToKomXwork { get; set; }
        public string KomXworkFieldName { get; set; }
        public bool IsCryptValueToDB { get; set; }
        public bool IsDisplayValueInPWEyeField { get; set; }
        public string DefaultValue { get; set; }
    }
}
