using DRARIRA.CommonFunct.Classes;

namespace DRARIRA.AssetDesk.MasterData.Logging;

/// <summary>The part's log file, in the manner of the other parts' LogToFile classes; static for the vendor list's <c>e._LogToFile()</c>.</summary>
public static class LogToFileAssetDeskMasterData
{
    private static LogToFile m_oLogFileAssetDeskMasterData;

    public static LogToFile LOGFILE => m_oLogFileAssetDeskMasterData ??= new LogToFile
    {
        MaxSize = 5242880,
        LogFileName = STRFunctCommonFunct.COMMON_GetApplicationDataPath() + @"\DRARIRA\Asset.Desk\Logs\DRARIRA.AssetDeskWeb.MasterData.Log"
    };

    public static void _LogToFile(this Exception ex) => LOGFILE._LogToFile(ex);
}
