/*
 * One domain connection entry: domain, server, account name and password strings, an impersonation
 * flag and audit fields.
 */
using System;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
public class ADLoaderSettingsDomainIOModel
{
    public int ADLoaderSettingsDomainID { get; set; }
    public string ADDomain { get; set; } = string.Empty;
    public string ADServer { get; set; } = string.Empty;
    public string ADUserName { get; set; } = string.Empty;
    public string ADPassword { get; set; } = string.Empty;
    /// <summary>
    /// Starts as false rather than null. LastUpdate stays at DateTime.MinValue until assigned.
    /// </summary>
    public bool? IsImpersonation { get; set; } = false;
    public DateTime LastUpdate { get; set; }
    public string LastUpdateUser { get; set; } = string.Empty;
    public string LastUpdateLogOnUser { get; set; } = string.Empty;
}
