/*
 * Stores a named usage group with a description, raw tree icon bytes and last-update stamps. It
 * stands alone, with no keys to or collections of other entities.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class DeviceUsage : IEntity
    {
        public DeviceUsage()
        {
        }

        [Key]
        public int DeviceUsageID { get; set; }
        public string? Groupname { get; set; }
        public string? Description { get; set; }
        public byte[]? TreeIcon { get; set; }
        public DateTime LastUpdate { get; set; }
        public string? LastUpdateUser { get; set; }
        public string? LastUpdateLogOnUser { get; set; }
    }
}
