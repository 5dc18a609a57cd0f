/*
 * Records one rename step as flat data: an old name and domain beside a new name and domain, keyed
 * by DevIDHistoryID, with DevSubstituteID and last-update stamps. It has no navigation properties.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class DevIDHistory : IEntity
    {
        public DevIDHistory()
        {
        }

        [Key]
        public int DevIDHistoryID { get; set; }
        public string? OldName { get; set; }
        public string? OldDomain { get; set; }
        public string? NewName { get; set; }
        public string? NewDomain { get; set; }
        public int DevSubstituteID { get; set; }
        public DateTime? LastUpdate { get; set; }
        public string? LastUpdateUser { get; set; }
        public string? LastUpdateLogOnUser { get; set; }
    }
}
