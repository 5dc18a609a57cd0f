/*
 * Holds one software category with a name, a description, an optional color value, an optional
 * external category link and update audit fields. Its strings start empty rather than null on new
 * instances.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

public class SWCategoryIOModel
{
    public int SWCategoryID { get; set; }
    public string CategoryName { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;
    public int? Color { get; set; }
    public int? FCSSWCategoryID { get; set; }
    public DateTime LastUpdate { get; set; }
    public string LastUpdateUser { get; set; } = string.Empty;
    public string LastUpdateLogOnUser { get; set; } = string.Empty;
}
