/*
 * Describes one metered process by file name, manufacturer, product name and major version, with
 * an active flag and audit fields. Its two collections, events and catalog mappings, start as
 * empty HashSets so a new process can take children straight away.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class ApplicationMeteringProcess : IEntity
    {
        public ApplicationMeteringProcess()
        {
            ApplicationMeteringEvents = new HashSet<ApplicationMeteringEvent>();
            ApplicationMeteringMappings = new HashSet<ApplicationMeteringMapping>();
        }

        [Key]
        public int ApplicationMeteringProcessID { get; set; }

        public string ProcessFileName { get; set; }

        public string Manufacturer { get; set; }

        public string Productname { get; set; }

        public string ProductVersionMajor { get; set; }

        /// <summary>
        /// Plain bool, so a new process starts inactive until this is set.
        /// </summary>
        public bool IsActive { get; set; }

        public DateTime LastUpdate { get; set; }

        public string LastUpdateUser { get; set; }

        public string LastUpdateLogOnUser { get; set; }

        public virtual ICollection<ApplicationMeteringEvent> ApplicationMeteringEvents { get; set; }

        public virtual ICollection<ApplicationMeteringMapping> ApplicationMeteringMappings { get; set; }
    }
}
