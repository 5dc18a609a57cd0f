/*
 * Holds one manager schedule with a timing type, an active flag and audit fields, keyed by a long
 * ID.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class ADManagerSchedulerSettings : IEntity
    {
        public ADManagerSchedulerSettings()
        {
        }

        [Key]
        public long ADManagerSchedulerSettingsID { get; set; }

        public int ADTimingType { get; set; }

        /// <summary>
        /// Hour through Weekday are plain strings with no format or range check here, and unlike
        /// the loader scheduler there is no profile link.
        /// </summary>
        public string Hour { get; set; }

        public string Minute { get; set; }

        public string Day { get; set; }

        public string Month { get; set; }

        public string Weekday { get; set; }

        public bool IsActive { get; set; }

        public DateTime LastUpdate { get; set; }

        public string LastUpdateUser { get; set; }

        public string LastUpdateLogOnUser { get; set; }
    }
}
