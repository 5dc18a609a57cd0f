/*
 * Assigns a purchase order to another record, which is identified by the required AssignRefType
 * and AssignRefID pair, and carries update stamps.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class PurchaseOrderAssignmentIOModel
    {
        public int PurchaseOrderAssignmentID { get; set; }
        public int PurchaseOrderID { get; set; }
        public int AssignRefType { get; set; }
        public int AssignRefID { get; set; }
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; } = string.Empty;
        public string LastUpdateLogOnUser { get; set; } = string.Empty;
    }
}
