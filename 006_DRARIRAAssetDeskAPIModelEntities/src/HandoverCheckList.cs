/*
 * Names a checklist by caption, with an IsActive flag and update stamps, and collects its
 * device-type assignments. Its key is a long.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class HandoverCheckList : IEntity
    {
        public HandoverCheckList()
        {
            HandoverCheckListToDeviceTypes = new HashSet<HandoverCheckListToDeviceType>();
        }

        [Key]
        public long HandoverCheckListID { get; set; }
        public string? Caption { get; set; }
        /// <summary>
        /// Non-nullable, so a new checklist starts inactive (false) until it is set.
        /// </summary>
        public bool IsActive { get; set; }
        public DateTime LastUpdate { get; set; }
        public string? LastUpdateUser { get; set; }
        public string? LastUpdateLogOnUser { get; set; }

        public virtual ICollection<HandoverCheckListToDeviceType> HandoverCheckListToDeviceTypes { get; set; }
    }
}
