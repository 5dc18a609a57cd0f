using DRARIRA.CommonFunct.Classes;

namespace DRARIRA.AssetDesk.UserDefFields.Logging
{
    /// <summary>
    /// Log file of the user defined fields module
    /// </summary>
    public class LogToFileAssetDeskUserDefFields
    {
        /// <summary>
        /// This is shared by every component instance in the process. It is null until LOGFILE is
        /// first read.
        /// </summary>
        private static LogToFile m_oLogFileAssetDeskUserDefFields;

        /// <summary>
        /// Shared log file, created on first use
        /// </summary>
        public static LogToFile LOGFILE
        {
            get
            {
                // The lazy creation has no lock, so two threads reading at once can each build a
                // LogToFile and one of them is replaced.
                if (m_oLogFileAssetDeskUserDefFields == null)
                {
                    // MaxSize 5242880 is 5 × 1024 × 1024, which is 5 MiB.
                    m_oLogFileAssetDeskUserDefFields = new LogToFile()
                    {
                        MaxSize = 5242880,
                        LogFileName = STRFunctCommonFunct.COMMON_GetApplicationDataPath() + "\\DRARIRA\\Asset.Desk\\Logs\\DRARIRA.AssetDeskWeb.UserDefFields.Log"
                    };
                }
                return m_oLogFileAssetDeskUserDefFields;
            }
        }
    }
}
