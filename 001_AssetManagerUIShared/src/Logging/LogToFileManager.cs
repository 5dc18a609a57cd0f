using DRARIRA.CommonFunct.Classes;

namespace AssetManagerUI.Logging;

/// <summary>The UI's logger (as 013's LogToFileAssetDeskControls and 029's LogToFileControls).</summary>
public class LogToFileManager
{
    private static LogToFile m_oLogFileManager;

    public static LogToFile LOGFILE => m_oLogFileManager ??= new LogToFile
    {
        MaxSize = 5242880,
        LogFileName = STRFunctCommonFunct.COMMON_GetApplicationDataPath() + @"\DRARIRA\Asset.Desk\Logs\DRARIRA.AssetManagerUI.Log"
    };
}
