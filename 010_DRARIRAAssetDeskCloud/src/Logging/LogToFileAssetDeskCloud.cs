/*
 * Lazily creates one shared LogToFile logger on the first read of LOGFILE, with a size limit and a
 * log file under the application data folder.
 */
using DRARIRA.CommonFunct.Classes;

namespace DRARIRA.AssetDesk.Cloud.Logging
{
    public class LogToFileAssetDeskCloud
    {
        private static LogToFile m_oLogFileAssetDeskCloud = null;

        public static LogToFile LOGFILE
        {
            get
            {
                if (m_oLogFileAssetDeskCloud == null)
                {
                    // MaxSize 5242880 equals 5 × 1024 × 1024.
                    m_oLogFileAssetDeskCloud = new LogToFile
                    {
                        MaxSize = 5242880,
                        LogFileName = STRFunctCommonFunct.COMMON_GetApplicationDataPath() + @"\DRARIRA\Asset.Desk\Logs\DRARIRA.AssetDeskWeb.Cloud.Log"
                    };
                }
                return m_oLogFileAssetDeskCloud;
            }
        }
    }
}
