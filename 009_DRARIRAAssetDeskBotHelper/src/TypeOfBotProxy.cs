/*
 * Lists the proxy modes a bot connection can be set to: none, standard or manual.
 */
namespace DRARIRA.AssetDesk.Bot.Helper
{
	public enum TypeOfBotProxy
	{
		NoProxy,
		StandardProxy,
		ManualProxy
	}
}
