/*
 * One stored tree node per profile, identified together with its parent by the ADguid and
 * ParentADGuid strings. Both are plain strings, so no GUID format is checked, and an unset value
 * is empty rather than null.
 */
using System;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
public class ADLoaderTreeObjectIOModel
{
    public int ADLoaderTreeObjectID { get; set; }
    public int? ADLoaderSettingsProfileID { get; set; }
    public string ADguid { get; set; } = string.Empty;
    public string ParentADGuid { get; set; } = string.Empty;
    public int? TypeOfGroupNode { get; set; }
    public int? CheckState { get; set; }
    public string Domain { get; set; } = string.Empty;
    public DateTime LastUpdate { get; set; }
    public string LastUpdateUser { get; set; } = string.Empty;
    public string LastUpdateLogOnUser { get; set; } = string.Empty;
}
