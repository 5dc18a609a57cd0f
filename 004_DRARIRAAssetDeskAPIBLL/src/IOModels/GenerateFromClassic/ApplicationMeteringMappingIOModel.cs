/*
 * Links an SWCatalogID to an ApplicationMeteringProcessID, matching that model's key type, and
 * adds audit fields. Nothing here prevents duplicate pairs.
 */
using System;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
public class ApplicationMeteringMappingIOModel
{
    public int ApplicationMeteringMappingID { get; set; }
    public int SWCatalogID { get; set; }
    public int ApplicationMeteringProcessID { get; set; }
    public DateTime LastUpdate { get; set; }
    public string LastUpdateUser { get; set; } = string.Empty;
    public string LastUpdateLogOnUser { get; set; } = string.Empty;
}
