/*
 * Holds one form value in several typed slots: a bool, a string, and nullable decimal, double,
 * int, long and DateTime.
 */
using System;

namespace AssetManagerUI.Shared.Components.Details.Asset.Overview._01_TabOverviewByAssetGroup
{
    public class FormDesignerValueConvertedIOModel
    {
        public bool ValueBool { get; set; }

        public decimal? ValueDecimal { get; set; }

        public double? ValueDouble { get; set; }

        public string ValueString { get; set; }

        public int? ValueInt { get; set; }

        public long? ValueLong { get; set; }

        public DateTime? ValueDateTime { get; set; }
    }
}
