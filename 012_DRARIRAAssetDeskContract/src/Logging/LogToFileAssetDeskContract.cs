/*
 * Provides one shared log file for contract code, created lazily on first access of LOGFILE with a
 * maximum size of 5,242,880 bytes, below the application data path.
 */
using DRARIRA.CommonFunct.Classes;

namespace DRARIRA.AssetDesk.Contract.Logging {
    public class LogToFileAssetDeskContract {

        #region Variablen

        /// <summary>
        /// Backing instance that stays null until LOGFILE is first read.
        /// </summary>
        private static LogToFile m_oLogFileAssetDeskContract;

        #endregion Variablen


        #region Properties

        /// <summary>
        /// LOGFILE für Asset.Desk Contract.
        /// <para>Initialisiert bei der erstmaliger Verwendung über den Getter der Property (LAZY INIT).</para>
        /// </summary>
        public static LogToFile LOGFILE {
            get {
                // Creates the logger only once, so later calls reuse the same instance.
                if (m_oLogFileAssetDeskContract == null) {
                    m_oLogFileAssetDeskContract = new LogToFile {
                        MaxSize = 5242880,
                        LogFileName = CommonFunct.Classes.STRFunctCommonFunct.COMMON_GetApplicationDataPath() + @"\DRARIRA\Asset.Desk\Logs\DRARIRA.AssetDeskWeb.Contract.Log"
                    };
                }
                return m_oLogFileAssetDeskContract;
            }
        }

        #endregion Properties

    }
}
