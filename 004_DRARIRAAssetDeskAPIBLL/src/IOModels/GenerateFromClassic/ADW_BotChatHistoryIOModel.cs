/*
 * Stores a chat message as raw bytes, null until set, alongside an optional user ID.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
public class ADW_BotChatHistoryIOModel
{
    public long ADW_BotChatHistoryID { get; set; }
    public int? UserAdminID { get; set; }
    public byte[] ChatMessage { get; set; }
}
