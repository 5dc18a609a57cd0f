/*
 * Holds one process file path and the metering events that refer to it; the collection starts as
 * an empty HashSet so events can be added to a new instance.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class ApplicationMeteringFilePath : IEntity
    {
        public ApplicationMeteringFilePath()
        {
            ApplicationMeteringEvents = new HashSet<ApplicationMeteringEvent>();
        }

        [Key]
        public int ApplicationMeteringFilePathID { get; set; }

        public string ProcessFilePath { get; set; }

        public virtual ICollection<ApplicationMeteringEvent> ApplicationMeteringEvents { get; set; }
    }
}
