using DRARIRA.CommonFunct.Classes;
using System;

namespace DRARIRA.AssetDesk.License.Logging;

/// <summary>
/// Class LogToFileAssetDeskLicense.
/// </summary>
public class LogToFileAssetDeskLicense
{
    /// <summary>
    /// The _ LOGFILE asset desk.
    /// </summary>
    private static LogToFile? m_oLogFileAssetDeskLicense = null;
    /// <summary>
    /// Gets the logfile.
    /// </summary>
    /// <value>The logfile.</value>
    public static LogToFile LOGFILE
    {
        // Created on first access and reused afterwards, so every caller writes to the same log
        // file.
        get
        {
            if (m_oLogFileAssetDeskLicense == (LogToFile?)null)
            {
                // MaxSize is 5242880 bytes, which is 5 × 1024 × 1024, i.e. 5 MiB. The file lives
                // under the application data path, not the program folder.
                m_oLogFileAssetDeskLicense = new LogToFile
                {
                    MaxSize = (Int64)5242880,
                    LogFileName = STRFunctCommonFunct.COMMON_GetApplicationDataPath() +
                        @"\DRARIRA\Asset.Desk\Logs\DRARIRA.AssetDeskWeb.License.Log"
                };
            }

            return m_oLogFileAssetDeskLicense;
        }//get
    }//LOGFILE
}
