/*
 * A lazily created, process-wide LogToFile instance limited to 5 MB that writes under the
 * application data path; this module's catch blocks log exceptions through it.
 */
using DRARIRA.CommonFunct.Classes;

namespace DRARIRA.AssetDesk.Commercial.Logging
{
    public class LogToFileAssetDeskCommercial
    {
        #region Save Logfile in basefolder

        private static LogToFile m_oLogFileAssetDeskCommercial = null;


        public static LogToFile LOGFILE
        {
            get
            {
                // Created on the first read and returned unchanged afterwards. The path is joined
                // with backslash separators.
                if (m_oLogFileAssetDeskCommercial == null)
                {
                    m_oLogFileAssetDeskCommercial = new LogToFile
                    {
                        MaxSize = 5 * 1024 * 1024,// 5 MB

                        LogFileName = STRFunctCommonFunct.COMMON_GetApplicationDataPath() + @"\DRARIRA\Asset.Desk\Logs\DRARIRA.AssetDeskWeb.Commercial.Log",

                    };

                }
                return m_oLogFileAssetDeskCommercial;
            }
        }
        #endregion
    }
}
