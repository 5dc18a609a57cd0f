/*
 * Holds one stored model version with model and schema blobs, parameter text, a creation date and
 * an active flag.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class ADW_BotRAGModel : IEntity
    {
        public ADW_BotRAGModel()
        {
        }

        [Key]
        public int ADW_BotRAGModelID { get; set; }

        public string VersionName { get; set; }

        /// <summary>
        /// Both blobs start as empty arrays, so a new instance reads length 0 rather than null
        /// until they are set.
        /// </summary>
        public byte[] ModelBlob { get; set; } = Array.Empty<byte>();

        public byte[] SchemaBlob { get; set; } = Array.Empty<byte>();

        public string ModelParameters { get; set; }

        public DateTime? DateCreated { get; set; }

        public bool? IsActive { get; set; }
    }
}
