using DRARIRA.CommonFunct.Classes;

namespace DRARIRA.AssetDesk.PdfViewer.Logging
{
    /// <summary>
    /// Standardized LogFile
    /// </summary>
    public class LogToFileAssetDeskPdfViewer
    {
        /// <summary>
        /// Variable Holding
        /// </summary>
        private static LogToFile m_oLogFileAssetDeskPdfViewer = null;

        /// <summary>
        /// Default Log File
        /// </summary>
		public static LogToFile LOGFILE
        {
            get
            {
                // Created lazily on first use and shared by all callers through this static field.
                if (m_oLogFileAssetDeskPdfViewer == null)
                {
                    // MaxSize is 1024 * 1024 * 5 = 5,242,880 bytes; the file sits under the
                    // application data path in DRARIRA\Asset.Desk\Logs.
                    m_oLogFileAssetDeskPdfViewer = new LogToFile
                    {
                        MaxSize = 1024 * 1024 * 5,
                        LogFileName = STRFunctCommonFunct.COMMON_GetApplicationDataPath() + "\\DRARIRA\\Asset.Desk\\Logs\\DRARIRA.AssetDeskWeb.PdfViewer.Log",
                    };
                }
                return m_oLogFileAssetDeskPdfViewer;
            }
        }
    }
}
