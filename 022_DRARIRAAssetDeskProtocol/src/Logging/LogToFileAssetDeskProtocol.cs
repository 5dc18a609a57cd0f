/*
 * Lazily creates one shared LogToFile with a MaxSize of 5 * 1024 * 1024 = 5,242,880, writing to a
 * fixed file under the application data path. The protocol components log caught exceptions
 * through it and show its file name.
 */
using DRARIRA.CommonFunct.Classes;

namespace DRARIRA.AssetDesk.Protocol.Logging
{
    public class LogToFileAssetDeskProtocol
    {
        private static LogToFile? m_oLogFileAssetDeskProtocol;
        public static LogToFile LOGFILE
        {
            get
            {
                if (m_oLogFileAssetDeskProtocol == null)
                {
                    m_oLogFileAssetDeskProtocol = new LogToFile
                    {
                        MaxSize = 5 * 1024 * 1024,
                        LogFileName = STRFunctCommonFunct.COMMON_GetApplicationDataPath() + @"\DRARIRA\Asset.Desk\Logs\DRARIRA.AssetDeskWeb.Protocol.Log"
                    };
                }

                return m_oLogFileAssetDeskProtocol;
            }
        }
    }
}
