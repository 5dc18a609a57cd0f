/*
 * Settings for one data grid: a bool per column key, an order string, and an ID that defaults to
 * empty.
 */
using System.Collections.Generic;

namespace DRARIRA.AssetDesk.API.BLL.Public
{
    public class DataGridSetting
    {
        public string DataGridName { get; set; }
        public string DataGridID { get; set; } = string.Empty;
        public Dictionary<string, bool> Columns { get; set; } = new();
        public string Order { get; set; } = string.Empty;
    }
}
