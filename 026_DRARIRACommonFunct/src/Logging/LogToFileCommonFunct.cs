using DRARIRA.CommonFunct.Classes;

namespace DRARIRA.CommonFunct.Logging;

public class LogToFileCommonFunct
{
    private static LogToFile m_oLogFileCommonFunct;

    public static LogToFile LOGFILE => m_oLogFileCommonFunct ??= new LogToFile
    {
        MaxSize = 5242880,
        LogFileName = STRFunctCommonFunct.COMMON_GetApplicationDataPath() + @"\DRARIRA\Asset.Desk\Logs\DRARIRA.CommonFunct.Log"
    };
}
