/*
 * Lookup row that pairs a long key with one service caption string.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

public class SWEnvServiceCaptionIOModel
{
    public long SWEnvServiceCaptionID { get; set; }
    public string Caption { get; set; } = string.Empty;
}
