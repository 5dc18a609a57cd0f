/*
 * Stores one setting string per user and grid number, with creation and update stamps.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class ADW_UserGridSetting : IEntity
    {
        public ADW_UserGridSetting()
        {
        }

        [Key]
        public long ADW_UserGridSettingID { get; set; }

        public string Setting { get; set; }

        /// <summary>
        /// This is a long, unlike the int? UserAdminID in ADW_BotChatHistory; nothing here makes
        /// the user and grid pair unique.
        /// </summary>
        public long UserAdminID { get; set; }

        public int GridID { get; set; }

        public DateTime? CreatedAt { get; set; }

        public string CreatedBy { get; set; }

        public DateTime? UpdatedAt { get; set; }

        public string UpdatedBy { get; set; }
    }
}
