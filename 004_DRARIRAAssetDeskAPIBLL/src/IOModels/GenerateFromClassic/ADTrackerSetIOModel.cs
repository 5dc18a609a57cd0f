/*
 * Name-value setting row; both strings start empty rather than null.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
public class ADTrackerSetIOModel
{
    public int ADTrackerSetID { get; set; }
    public string SettingName { get; set; } = string.Empty;
    public string SettingValue { get; set; } = string.Empty;
}
