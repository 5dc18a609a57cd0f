/*
 * Describes one controller of a device, with name, maker, protocol, revision and interface text.
 * Its channels are held in a collection the constructor starts empty.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class HWController : IEntity
    {
        public HWController()
        {
            HWControllerChannels = new HashSet<HWControllerChannel>();
        }

        [Key]
        public int HWControllerID { get; set; }
        public int DeviceID { get; set; }
        public string? ControllerName { get; set; }
        public string? Manufacturer { get; set; }
        public string? ProtocolSupported { get; set; }
        public string? Revision { get; set; }
        public string? InterfaceType { get; set; }
        /// <summary>
        /// Only a non-nullable LastUpdate, without the user stamp fields; unset, it reads as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime LastUpdate { get; set; }

        public virtual Device Device { get; set; } = null!;
        public virtual ICollection<HWControllerChannel> HWControllerChannels { get; set; }
    }
}
