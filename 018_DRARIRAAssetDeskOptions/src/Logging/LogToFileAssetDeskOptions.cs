using DRARIRA.CommonFunct.Classes;

namespace DRARIRA.AssetDesk.Options.Logging
{
    public class LogToFileAssetDeskOptions
    {
        #region Private Member Variables
        private static LogToFile m_oLogFileAssetDeskOptions;
        #endregion

        public static LogToFile LOGFILE
        {
            get
            {
                // Built on first access, then the same instance is returned on every later access.
                if (m_oLogFileAssetDeskOptions == null)
                {
                    // MaxSize is 1024 * 1024 * 5 = 5,242,880 bytes (5 MB). The file name is the
                    // application data folder plus a fixed backslash-separated relative path.
                    m_oLogFileAssetDeskOptions = new LogToFile()
                    {
                        MaxSize = 1024 * 1024 * 5,
                        LogFileName = STRFunctCommonFunct.COMMON_GetApplicationDataPath() + @"\DRARIRA\Asset.Desk\Logs\DRARIRA.AssetDeskWeb.Options.Log",
                    };
                }
                return m_oLogFileAssetDeskOptions;
            }
        }
    }
}
