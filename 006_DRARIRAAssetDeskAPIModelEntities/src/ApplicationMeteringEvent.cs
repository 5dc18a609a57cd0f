/*
 * Records one process event on a device, with version, file date, event time, user, client and
 * action text. It links to the device, the process and, optionally, the file path.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class ApplicationMeteringEvent : IEntity
    {
        public ApplicationMeteringEvent()
        {
        }

        [Key]
        public int ApplicationMeteringEventID { get; set; }

        public int DeviceID { get; set; }

        public int ApplicationMeteringProcessID { get; set; }

        public string Productversion { get; set; }

        public DateTime? ProcessFileCreateDate { get; set; }

        public DateTime EventCreateDate { get; set; }

        public string ProcessUser { get; set; }

        public string ProcessClient { get; set; }

        public string Action { get; set; }

        public DateTime LastUpdate { get; set; }

        /// <summary>
        /// Only the file path ID is nullable; the device and process IDs are plain int, so an unset
        /// value is 0, not null.
        /// </summary>
        public int? ApplicationMeteringFilePathID { get; set; }

        public virtual ApplicationMeteringFilePath ApplicationMeteringFilePath { get; set; }

        public virtual ApplicationMeteringProcess ApplicationMeteringProcess { get; set; }

        public virtual Device Device { get; set; }
    }
}
