using DRARIRA.CommonFunct.Classes;

namespace DRARIRA.Controls.Logging;

public class LogToFileControls
{
    private static LogToFile m_oLogFileControls;

    public static LogToFile LOGFILE => m_oLogFileControls ??= new LogToFile
    {
        MaxSize = 5242880,
        LogFileName = STRFunctCommonFunct.COMMON_GetApplicationDataPath() + @"\DRARIRA\Asset.Desk\Logs\DRARIRA.Controls.Log"
    };
}
