/*
 * Holds one tree node linked to its parent through ParentNodeID; the text, type, group and CSS
 * fields are nullable and start null.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class DeviceTypeTreeData
    {
        public DeviceTypeTreeData()
        {
        }
        public int NodeID { get; set; }
        public int? ParentNodeID { get; set; }
        public string? NodeText { get; set; }
        public int? DeviceTypeID { get; set; }
        public int? DeviceGroupID { get; set; }
        /// <summary>
        /// NodeRight is a plain int and starts at 0 until set.
        /// </summary>
        public int NodeRight { get; set; }
        public string? CssClass { get; set; }
    }
}
