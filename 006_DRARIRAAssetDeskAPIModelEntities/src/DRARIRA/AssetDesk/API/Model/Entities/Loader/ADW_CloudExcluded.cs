/*
 * Lists one external ID excluded from a cloud set, keyed by a long ID.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.Loader
{
    public class ADW_CloudExcluded : IEntity
    {

        [Key]
        public long ADW_CloudExcludedID { get; set; }
        /// <summary>
        /// Required and capped at 100 characters.
        /// </summary>
        [Required]
        [MaxLength(100)]
        public string ExternalId { get; set; }
        public long ADW_CloudSetID { get; set; }
    }
}
