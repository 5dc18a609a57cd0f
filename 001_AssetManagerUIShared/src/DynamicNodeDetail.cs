using DRARIRA.AssetDesk.API.Core.Enums;
using Microsoft.AspNetCore.Rewrite;
using System.Collections.Generic;

namespace AssetManagerUI.Shared
{
    /// <summary>
    /// Detail data for one tree node; NodeData holds a payload whose type depends on NodeTypeID.
    /// </summary>
    public class DynamicNodeDetail
    {
        public long NodeID { get; set; }
        public int NodeTypeID { get; set; }
        /// <summary>
        /// Left null by default and must be assigned before use.
        /// </summary>
        public object NodeData { get; set; } = null!;
        /// <summary>
        /// prvky které se na DetailFormu nemají resetovat => DetailViewModel
        /// </summary>
        public List<string> LstNotReload { get; set; } = new List<string>();
    }

}
