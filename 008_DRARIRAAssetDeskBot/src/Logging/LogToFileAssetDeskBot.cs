/*
 * Holds one shared LogToFile instance for the bot, built lazily on the first read of LOGFILE and
 * handed back to every later caller.
 */
using DRARIRA.CommonFunct.Classes;

namespace DRARIRA.AssetDesk.Bot.Logging
{
    public class LogToFileAssetDeskBot
    {
        #region Private Member Variables
        private static LogToFile m_oLogFileAssetDeskBot;
        #endregion

        public static LogToFile LOGFILE
        {
            get
            {
                if (m_oLogFileAssetDeskBot == null)
                {
                    // Runs only while the field is still null, so later reads get the same object;
                    // MaxSize is 1024*1024*5 = 5,242,880, and the file sits under the common
                    // application data path.
                    m_oLogFileAssetDeskBot = new LogToFile()
                    {
                        MaxSize = 1024 * 1024 * 5,
                        LogFileName = STRFunctCommonFunct.COMMON_GetApplicationDataPath() + @"\DRARIRA\Asset.Desk\Logs\DRARIRA.AssetDeskWeb.Bot.Log",
                    };
                }
                return m_oLogFileAssetDeskBot;
            }
        }
    }
}
