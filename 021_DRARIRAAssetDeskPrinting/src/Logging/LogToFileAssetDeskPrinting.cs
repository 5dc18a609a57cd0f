/*
 * Lazily creates one shared LogToFile on the first read of LOGFILE, with MaxSize 5 * 1024 * 1024 =
 * 5,242,880 and a log path under the application data folder, and then returns that same instance
 * on every later read.
 */
using DRARIRA.CommonFunct.Classes;

namespace DRARIRA.AssetDesk.Printing.Logging
{
    public class LogToFileAssetDeskPrinting
    {
        private static LogToFile m_oLogFileAssetDeskPrinting;
        public static LogToFile LOGFILE
        {
            get
            {
                if (m_oLogFileAssetDeskPrinting == null)
                {
                    m_oLogFileAssetDeskPrinting = new LogToFile
                    {
                        MaxSize = 5 * 1024 * 1024,
                        LogFileName = STRFunctCommonFunct.COMMON_GetApplicationDataPath() + "\\DRARIRA\\Asset.Desk\\Logs\\DRARIRA.AssetDeskWeb.Printing.Log"
                    };
                }
                return m_oLogFileAssetDeskPrinting;
            }
        }
    }
}
