/*
 * Holds one cloud connection with its app type, display name, tenant, client ID and secret, and
 * audit fields. Its excluded IDs are kept in a collection that starts as an empty HashSet.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.Loader
{
    public class ADW_CloudSet : IEntity
    {
        public ADW_CloudSet()
        {
            ADW_CloudExcludeds = new HashSet<ADW_CloudExcluded>();
        }

        [Key]
        public long ADW_CloudSetID { get; set; }

        public int CloudAppType { get; set; }

        [MaxLength(100)]
        public string DisplayName { get; set; }

        /// <summary>
        /// Each of these strings is capped at 100 characters by MaxLength.
        /// </summary>
        [MaxLength(100)]
        public string ClientSecret { get; set; }

        [MaxLength(100)]
        public string TenantId { get; set; }

        [MaxLength(100)]
        public string ClientId { get; set; }

        /// <summary>
        /// Starts as local DateTime.Now at the moment the object is constructed; the setter can
        /// overwrite it.
        /// </summary>
        public DateTime CreatedAt { get; set; } = DateTime.Now;

        public string CreatedBy { get; set; }

        public DateTime? UpdatedAt { get; set; }

        public string UpdatedBy { get; set; }

        public virtual ICollection<ADW_CloudExcluded> ADW_CloudExcludeds { get; set; }
    }
}
