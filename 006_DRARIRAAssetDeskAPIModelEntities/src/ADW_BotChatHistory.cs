/*
 * Stores one chat message as bytes, keyed by a long ID.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class ADW_BotChatHistory : IEntity
    {
        public ADW_BotChatHistory()
        {
        }

        [Key]
        public long ADW_BotChatHistoryID { get; set; }

        /// <summary>
        /// Nullable, so a message can carry no user.
        /// </summary>
        public int? UserAdminID { get; set; }

        public byte[] ChatMessage { get; set; }
    }
}
