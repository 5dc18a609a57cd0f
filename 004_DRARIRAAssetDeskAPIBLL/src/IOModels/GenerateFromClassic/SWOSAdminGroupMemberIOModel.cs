/*
 * Records one member of a named admin group on a device, with update audit fields and an AssetName
 * string carried next to the numeric DeviceID.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

public class SWOSAdminGroupMemberIOModel
{
    public long SWOSAdminGroupMemberID { get; set; }
    public int DeviceID { get; set; }
    public string MemberName { get; set; } = string.Empty;
    public string AdminGroupName { get; set; } = string.Empty;
    public DateTime LastUpdate { get; set; }
    public string LastUpdateUser { get; set; } = string.Empty;
    public string LastUpdateLogOnUser { get; set; } = string.Empty;
    public string AssetName { get; set; } = string.Empty;
}
