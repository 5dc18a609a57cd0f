/*
 * Links a node, given by a type number and an ID, to an external ID under an interfacing type,
 * with an update time.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class ADInterfacingExternalNumber : IEntity
    {
        public ADInterfacingExternalNumber()
        {
        }

        [Key]
        public long ADInterfacingExternalNumberID { get; set; }

        /// <summary>
        /// [Required] only rejects null, so on these non-nullable value types an unset 0 still
        /// passes validation.
        /// </summary>
        [Required]
        public long ADInterfacingTypeID { get; set; }

        [Required]
        public int ConnectedNodeType { get; set; }

        [Required]
        public long ConnectedNodeID { get; set; }

        /// <summary>
        /// Validation rejects null, empty or whitespace-only text and anything over 500 characters.
        /// </summary>
        [Required]
        [MaxLength(500)]
        public string ExternalID { get; set; }

        [MaxLength(500)]
        public string ExternalSysID { get; set; }

        public DateTime UpdatedAt { get; set; }
    }
}
