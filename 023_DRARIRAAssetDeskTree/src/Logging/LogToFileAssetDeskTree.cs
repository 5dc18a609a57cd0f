/*
 * Exposes one shared LogToFile instance for the tree module, created on first access of LOGFILE
 * and reused for every later read.
 */
using DRARIRA.CommonFunct.Classes;

namespace DRARIRA.AssetDesk.Tree.Logging
{
    public class LogToFileAssetDeskTree
    {
        private static LogToFile m_oLogFileAssetDeskTree;

        public static LogToFile LOGFILE
        {
            get
            {
                if (m_oLogFileAssetDeskTree == null)
                {
                    // MaxSize 5242880 is 5 × 1024 × 1024 bytes; the file sits under the
                    // application data path from STRFunctCommonFunct.
                    m_oLogFileAssetDeskTree = new LogToFile
                    {
                        MaxSize = 5242880,
                        LogFileName = STRFunctCommonFunct.COMMON_GetApplicationDataPath() + "\\DRARIRA\\Asset.Desk\\Logs\\DRARIRA.AssetDeskWeb.Tree.Log",
                    };
                }

                return m_oLogFileAssetDeskTree;
            }
        }
    }
}
