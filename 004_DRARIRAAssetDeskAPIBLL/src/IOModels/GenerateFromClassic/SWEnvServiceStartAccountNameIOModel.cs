/*
 * Lookup row that pairs a long key with one service start account name.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

public class SWEnvServiceStartAccountNameIOModel
{
    public long SWEnvServiceStartAccountNameID { get; set; }
    public string StartAccountName { get; set; } = string.Empty;
}
