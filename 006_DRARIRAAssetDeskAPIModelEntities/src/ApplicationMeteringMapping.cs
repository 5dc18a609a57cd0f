/*
 * Pairs one software catalog entry with one metered process, with audit fields; each ID has a
 * matching navigation.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class ApplicationMeteringMapping : IEntity
    {
        public ApplicationMeteringMapping()
        {
        }

        [Key]
        public int ApplicationMeteringMappingID { get; set; }

        /// <summary>
        /// Both IDs are plain int, and nothing here stops the same pair from being stored twice.
        /// </summary>
        public int SWCatalogID { get; set; }

        public int ApplicationMeteringProcessID { get; set; }

        public DateTime LastUpdate { get; set; }

        public string LastUpdateUser { get; set; }

        public string LastUpdateLogOnUser { get; set; }

        public virtual ApplicationMeteringProcess ApplicationMeteringProcess { get; set; }

        public virtual SWCatalog SWCatalog { get; set; }
    }
}
