/*
 * Records one handover protocol receipt with a required receipt status and an optional e-mail
 * status. It also holds the stored file's name and path, the employee it belongs to, and creation
 * and update stamps.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class ObjectHandoverProtocolReceiptIOModel
    {
        public long ObjectHandoverProtocolReceiptID { get; set; }
        public int StatusReceipt { get; set; }
        public int? StatusEmail { get; set; }
        public string FileName { get; set; } = string.Empty;
        public string FilePathName { get; set; } = string.Empty;
        public int EmployeeID { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; } = string.Empty;
        public string LastUpdateLogOnUser { get; set; } = string.Empty;
    }
}
