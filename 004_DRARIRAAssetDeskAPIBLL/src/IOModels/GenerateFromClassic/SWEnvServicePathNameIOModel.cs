/*
 * Lookup row that pairs a long key with one service path name.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

public class SWEnvServicePathNameIOModel
{
    public long SWEnvServicePathNameID { get; set; }
    public string PathName { get; set; } = string.Empty;
}
