/*
 * Stores a port count for the record named by the RefType and RefID pair. The class has no
 * navigation, so that pair is its only link.
 */
using System.ComponentModel.DataAnnotations;
using DRARIRA.AssetDesk.API.Core.Models;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class DeviceNWNumberOfPort : IEntity
    {
        public DeviceNWNumberOfPort()
        {
        }

        [Key]
        public long DeviceNWNumberOfPortID { get; set; }
        public int RefType { get; set; }
        public int RefID { get; set; }
        public int NumberOfPorts { get; set; }
    }
}
