/*
 * Names a loader settings profile that may point to an ADLoaderSettings row and holds scheduler
 * entries and tree objects. The constructor starts both collections as empty HashSets so they can
 * be filled on a new instance without a null check.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class ADLoaderSettingsProfile : IEntity
    {
        public ADLoaderSettingsProfile()
        {
            ADLoaderSchedulerSettingss = new HashSet<ADLoaderSchedulerSettings>();
            ADLoaderTreeObjects = new HashSet<ADLoaderTreeObject>();
        }

        [Key]
        public int ADLoaderSettingsProfileID { get; set; }

        public string ProfileName { get; set; }

        /// <summary>
        /// A flag beside the nullable ADLoaderSettingsID; this class does not tie the two together.
        /// </summary>
        public bool IsDifferentADLoaderSetting { get; set; }

        public int? ADLoaderSettingsID { get; set; }

        public DateTime LastUpdate { get; set; }

        public string LastUpdateUser { get; set; }

        public string LastUpdateLogOnUser { get; set; }

        public virtual ADLoaderSettings ADLoaderSettings { get; set; }

        public virtual ICollection<ADLoaderSchedulerSettings> ADLoaderSchedulerSettingss { get; set; }

        public virtual ICollection<ADLoaderTreeObject> ADLoaderTreeObjects { get; set; }
    }
}
