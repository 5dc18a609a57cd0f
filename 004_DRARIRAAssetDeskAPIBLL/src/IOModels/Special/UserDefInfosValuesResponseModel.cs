/*
 * Models for user-defined info fields. UserDefInfosIOModel describes one column and its value, and
 * it can optionally carry a converted, typed copy of that value and the lists that fill a combo
 * box. Those lists may come from own values, a multiple selection, expando objects or an SQL
 * report returned as rows of key/value data.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Enums;
using System.ComponentModel;
using System.Dynamic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special
{
    public class UserDefInfosIOModel
    {
        [Description("Separate columnName to write to value directly from outside over API")]
        public string ColumnName { get; set; } = string.Empty;

        public TypeOfTableUserDefInfos UserDefInfosTableType { get; set; }

        public long? ConnectionID { get; set; }

        [Description("Type to Unwrap Value as JsonElement / add correct controls to display value")]
        public TypeCode? ColumnType { get; set; }

        public int? FieldSize { get; set; }

        /// <summary>
        /// Typed as object, so callers have to check its runtime type before using it.
        /// </summary>
        public object? Value { get; set; }

        [Description("Setting of column for display like caption, description for tooltip")]
        public UserDefInfosSettingIOModel? ColumnSetting { get; set; }

        [Description("Value setting to bind on converted value")]
        public UserDefInfosValueConvertedIOModel? ValueConvertedInfo { get; set; }

        [Description("Combobox data lists from ColumnSetting")]
        public UserDefInfosComboValuesIOModel? ComboValuesInfo { get; set; }
    }

    public class UserDefInfosValueConvertedIOModel
    {
        /// <summary>
        /// Defaults to true. The decimal, double and long values are non-nullable and read 0 when
        /// unset, while the bool, string and date values stay null.
        /// </summary>
        public bool SaveValueFromConverted { get; set; } = true;
        public bool? ValueBool { get; set; }

        public decimal ValueDecimal { get; set; }

        public double ValueDouble { get; set; }

        public string? ValueString { get; set; }

        public long ValueLong { get; set; }

        public DateTime? ValueDateTime { get; set; }
    }

    public class UserDefInfosComboValuesIOModel
    {
        [Description("Simple Combo List own values")]
        public IEnumerable<dynamic>? UserDefInfosComboSimpleList { get; set; }

        public IEnumerable<dynamic>? UserDefInfosComboValueMultipleSelection { get; set; } = null;

        [Description("Combo List SQL Report")]
        public UserDefInfosReportSQLExpandoDataResponseModel? UserDefInfosComboReportSQLExpandoData { get; set; }

        public IEnumerable<ExpandoObject>? UserDefInfosComboExpandoDataList { get; set; }
    }

    public class UserDefInfosReportSQLExpandoDataResponseModel
    {
        /// <summary>
        /// Each row is a dictionary from string key to a nullable value; neither property here has
        /// an initializer, so both are null until assigned.
        /// </summary>
        public List<Dictionary<string, object?>> Data { get; set; }

        public Dictionary<string, TypeCode> DicColumnTypeCode { get; set; }
    }
}
