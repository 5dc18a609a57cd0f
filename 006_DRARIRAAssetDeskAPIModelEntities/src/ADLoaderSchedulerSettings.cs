/*
 * Stores one scheduled loader job with its name, description, schedule fields, active flag and
 * audit fields, optionally tied to a settings profile.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class ADLoaderSchedulerSettings : IEntity
    {
        public ADLoaderSchedulerSettings()
        {
        }

        [Key]
        public int ADLoaderSchedulerSettingsID { get; set; }

        public int ADDeterminationType { get; set; }

        /// <summary>
        /// Nullable, so a job row can exist without any profile number.
        /// </summary>
        public int? ADLoaderSettingsProfileID { get; set; }

        public string JobName { get; set; }

        public string JobDescription { get; set; }

        /// <summary>
        /// Hour through Weekday are free text; nothing here checks their format or range.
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

        public virtual ADLoaderSettingsProfile ADLoaderSettingsProfile { get; set; }
    }
}
