/*
 * Lazily builds one shared LogToFile on the first read of LOGFILE, giving it a size limit and a
 * path, and returns that same instance on every later read.
 */
using DRARIRA.CommonFunct.Classes;

namespace DRARIRA.AssetDesk.Controls.Logging;

public class LogToFileAssetDeskControls
{
    /// <summary>
    /// Private reference for logger object
    /// </summary>
    static LogToFile m_oLogFileAssetDeskControls;

    /// <summary>
    /// Returns the logger object.
    /// </summary>
    public static LogToFile LOGFILE
    {
        get
        {
            if (m_oLogFileAssetDeskControls == null)
            {
                m_oLogFileAssetDeskControls = new LogToFile();
                m_oLogFileAssetDeskControls.MaxSize = 5242880; //5M
                // The path joins the application data folder with a fixed backslash-separated
                // subpath.
                m_oLogFileAssetDeskControls.LogFileName = STRFunctCommonFunct.COMMON_GetApplicationDataPath() +
                    "\\DRARIRA\\Asset.Desk\\Logs\\DRARIRA.AssetDeskWeb.Controls.Log";
            }

            return m_oLogFileAssetDeskControls;
        }
    }
}
