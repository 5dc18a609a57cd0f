/*
 * A chat message with its sender; Timestamp defaults to the local creation time as text.
 */
using System;

namespace DRARIRA.AssetDesk.API.BLL.Public
{
    public class BotChatMessage
    {
        public string Sender { get; set; }
        public string Message { get; set; }
        public string Timestamp { get; set; } = DateTime.Now.ToString();
    }
}
