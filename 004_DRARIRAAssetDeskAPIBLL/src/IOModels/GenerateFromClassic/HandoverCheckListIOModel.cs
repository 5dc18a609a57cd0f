/*
 * Holds one check list caption with an IsActive flag that starts true, plus change stamps.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class HandoverCheckListIOModel
    {
        public long HandoverCheckListID { get; set; }
        public string Caption { get; set; } = string.Empty;
        public bool IsActive { get; set; } = true;
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; } = string.Empty;
        public string LastUpdateLogOnUser { get; set; } = string.Empty;
    }
}
