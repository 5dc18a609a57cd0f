/*
 * Named profile optionally linked, through the nullable ADLoaderSettingsID, to an
 * ADLoaderSettingsIOModel key. Nothing here checks the flag against that link.
 */
using System;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
public class ADLoaderSettingsProfileIOModel
{
    public int ADLoaderSettingsProfileID { get; set; }
    public string ProfileName { get; set; } = string.Empty;
    public bool IsDifferentADLoaderSetting { get; set; }
    public int? ADLoaderSettingsID { get; set; }
    public DateTime LastUpdate { get; set; }
    public string LastUpdateUser { get; set; } = string.Empty;
    public string LastUpdateLogOnUser { get; set; } = string.Empty;
}
