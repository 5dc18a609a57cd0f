/*
 * Lazily creates one shared LogToFile for license management logging and returns that same
 * instance from LOGFILE on every access.
 */
using DRARIRA.CommonFunct.Classes;

namespace DRARIRA.AssetDesk.LicenseManagement.Logging;

public class LogToFileAssetDeskLicenseManagement
{
    private static LogToFile m_oLogFileAssetDeskLicenseManagement;
    
    public static LogToFile LOGFILE
    {
        get
        {
            // Only the first read builds the logger; later reads reuse it unchanged.
            if (m_oLogFileAssetDeskLicenseManagement == null)
            {
                // MaxSize 5242880 is 5 × 1024 × 1024.
                m_oLogFileAssetDeskLicenseManagement = new LogToFile
                {
                    MaxSize = 5242880,
                    LogFileName = STRFunctCommonFunct.COMMON_GetApplicationDataPath()
                                  + @"\DRARIRA\Asset.Desk\Logs\" + @"DRARIRA.AssetDeskWeb.LicenseManagement.Log"
                };
            }
    
            return m_oLogFileAssetDeskLicenseManagement;
        }
    }
}
