/*
 * Gives the bot helper one shared, lazily created log file object with a size limit, placed under
 * the application data path.
 */
using DRARIRA.CommonFunct.Classes;

namespace DRARIRA.AssetDesk.Bot.Helper.Logging
{
	public class LogToFileAssetDeskBotHelper
	{
		static LogToFile? m_oLogFileAssetDeskBotHelper;

		public static LogToFile LOGFILE
		{
			get
			{
				// Created on first access and reused afterwards; not guarded against concurrent
				// first calls.
				if (m_oLogFileAssetDeskBotHelper == null)
				{
					m_oLogFileAssetDeskBotHelper = new LogToFile
					{
						MaxSize = 5242880,
						LogFileName = $"{STRFunctCommonFunct.COMMON_GetApplicationDataPath()}\\DRARIRA\\Asset.Desk\\Logs\\DRARIRA.AssetDeskWeb.Bot.Helper.Log"
					};
				}
				return m_oLogFileAssetDeskBotHelper;
			}
		}
	}
}
