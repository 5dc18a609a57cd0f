/*
 * Name-value setting row with an optional binary value. SettingValueImage starts as null, while
 * both strings start empty.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
public class ADManagerSetIOModel
{
    public int ADManagerSetID { get; set; }
    public string SettingName { get; set; } = string.Empty;
    public string SettingValue { get; set; } = string.Empty;
    public byte[] SettingValueImage { get; set; }
}
