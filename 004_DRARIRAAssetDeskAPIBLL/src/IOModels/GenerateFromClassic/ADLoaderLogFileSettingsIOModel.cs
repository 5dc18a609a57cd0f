/*
 * Holds a log file name and an optional size limit; a null limit is different from 0.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
public class ADLoaderLogFileSettingsIOModel
{
    public int ADLoaderLogFileSettingsID { get; set; }
    public string TransferLogFileName { get; set; } = string.Empty;
    public int? TransferMaxLogFileSizeMB { get; set; }
}
