/*
 * Describes one field placed on a designed form: its grid row, column and span, the editing
 * control type, a read-only flag, caption, source table and column with its TypeCode, and the
 * converted value. A second column binding carries its own type and value, alongside an optional
 * special control type and user-defined info.
 */
using System;
using DRARIRA.AssetDesk.API.Core.Enums;

namespace AssetManagerUI.Shared.Components.Details.Asset.Overview._01_TabOverviewByAssetGroup
{
    public class FormDesignerWithValue
    {
        /// <summary>
        /// Both span factors default to 1, so a field covers a single cell unless set larger.
        /// </summary>
        public int VerticalHeightFactor { get; set; } = 1;

        public int HorizontalWidthFactor { get; set; } = 1;

        public int PosFactorRow { get; set; }

        public int PosFactorColumn { get; set; }

        public TypeOfControlDisplay ControlEditingType { get; set; }

        public bool IsAlwayReadOnly { get; set; }

        public string TableName { get; set; }

        public string Caption { get; set; }

        public string ColumnName { get; set; }

        public TypeCode? ColumnType { get; set; }

        public FormDesignerValueConvertedIOModel ValueConvertedInfo { get; set; }

        public string ColumnNameSecondBind { get; set; }

        public TypeCode? ColumnTypeSecondBind { get; set; }

        public FormDesignerValueConvertedIOModel ValueConvertedInfoSecondBind { get; set; }

        public Type SpecialDRARIRAControlType { get; set; }

        public DRARIRA.AssetDesk.API.BLL.IOModels.Special.UserDefInfosIOModel UserDefInfosInfo { get; set; }
    }
}
