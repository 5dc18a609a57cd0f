/*
 * Creates one shared LogToFile on the first read of LOGFILE and returns that same instance on
 * later reads.
 */
using DRARIRA.CommonFunct.Classes;

namespace DRARIRA.AssetDesk.Lifecycle.Logging;

public class LogToFileAssetDeskLifecycle
{
    private static LogToFile m_oLogFileAssetDeskLifecycle;

    /// <summary>
    /// Liefert und setzt den ToFile-Logger
    /// </summary>
    public static LogToFile LOGFILE
    {
        get
        {
            if (m_oLogFileAssetDeskLifecycle == null)
            {
                // The file lies under the application data path, and MaxSize is 5242880 bytes (5
                // MB).
                m_oLogFileAssetDeskLifecycle = new LogToFile
                {
                    MaxSize = 5242880,//5MB
                    LogFileName = STRFunctCommonFunct.COMMON_GetApplicationDataPath() +
                                  @"\DRARIRA\Asset.Desk\Logs\DRARIRA.AssetDeskWeb.Lifecycle.Log"
                };
            }

            return m_oLogFileAssetDeskLifecycle;
        }
    }
}
