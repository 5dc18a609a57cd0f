/*
 * Holds one named cloud transfer option with an attribute name, an activation flag and audit
 * fields.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.Loader
{
    public class ADW_CloudTransferOption : IEntity
    {
        [Key]
        public long ADW_CloudTransferOptionID { get; set; }

        /// <summary>
        /// Required and capped at 200 characters; AttributeName has the same cap but may be null.
        /// </summary>
        [Required]
        [MaxLength(200)]
        public string OptionName { get; set; }

        [MaxLength(200)]
        public string AttributeName { get; set; }

        public bool IsActivated { get; set; }

        /// <summary>
        /// There is no default, so an unset CreatedAt is DateTime.MinValue.
        /// </summary>
        public DateTime CreatedAt { get; set; }

        [MaxLength(100)]
        public string CreatedBy { get; set; }

        public DateTime? UpdatedAt { get; set; }

        [MaxLength(100)]
        public string UpdatedBy { get; set; }
    }
}
