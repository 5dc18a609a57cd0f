/*
 * Creates one shared log-file writer the first time LOGFILE is read, sets its size limit and file
 * path, and returns that same instance on every later read.
 */
namespace DRARIRA.AssetDesk.Orga.Logging {
    
    public class LogToFileAssetDeskOrga {
        
        private static DRARIRA.CommonFunct.Classes.LogToFile? m_oLogFileAssetDeskOrga;

        public static DRARIRA.CommonFunct.Classes.LogToFile LOGFILE {
            get {
                if (m_oLogFileAssetDeskOrga is null) {
                    m_oLogFileAssetDeskOrga = new DRARIRA.CommonFunct.Classes.LogToFile();
                    // 5242880 is 5 × 1024 × 1024.
                    m_oLogFileAssetDeskOrga.MaxSize = 5242880;
                    // The path is joined with literal backslashes onto the application data
                    // folder.
                    m_oLogFileAssetDeskOrga.LogFileName = CommonFunct.Classes.STRFunctCommonFunct.COMMON_GetApplicationDataPath() + @"\DRARIRA\Asset.Desk\Logs\DRARIRA.AssetDeskWeb.Orga.Log";
                }
                return m_oLogFileAssetDeskOrga;
            }
        }
    }
}
