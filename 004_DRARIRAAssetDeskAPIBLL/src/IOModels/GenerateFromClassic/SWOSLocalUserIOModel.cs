/*
 * Records one local user account on a device, keyed by a long ID. It holds the name, a comment,
 * password-never-expires and disabled flags, a privileges string and update audit fields.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

public class SWOSLocalUserIOModel
{
    public long SWOSLocalUserID { get; set; }
    public int DeviceID { get; set; }
    public string UserName { get; set; } = string.Empty;
    public string Comment { get; set; } = string.Empty;
    public bool PwdNeverExpires { get; set; }
    public bool Disabled { get; set; }
    public string Privileges { get; set; } = string.Empty;
    public DateTime LastUpdate { get; set; }
    public string LastUpdateUser { get; set; } = string.Empty;
    public string LastUpdateLogOnUser { get; set; } = string.Empty;
}
