/*
 * Tracks one job for a software catalog entry by a numeric status ID, with the time and users of
 * its last update.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

public class SWMappingJobIOModel
{
    public int SWMappingJobID { get; set; }
    public int SWCatalogID { get; set; }
    public int StatusID { get; set; }
    public DateTime LastUpdate { get; set; }
    public string LastUpdateUser { get; set; } = string.Empty;
    public string LastUpdateLogOnUser { get; set; } = string.Empty;
}
