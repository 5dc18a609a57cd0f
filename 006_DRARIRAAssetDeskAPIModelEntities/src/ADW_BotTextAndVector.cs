/*
 * Stores one text with a purpose label, a feature byte array, the date added and an active flag.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class ADW_BotTextAndVector : IEntity
    {
        public ADW_BotTextAndVector()
        {
        }

        [Key]
        public long ADW_BotTextAndVectorID { get; set; }

        /// <summary>
        /// Text and features start empty rather than null on a new instance.
        /// </summary>
        public string TextContent { get; set; } = string.Empty;

        public string Purpose { get; set; }

        public byte[] Features { get; set; } = Array.Empty<byte>();

        public DateTime DateAdded { get; set; }

        public bool IsActive { get; set; }
    }
}
