/*
 * DeviceNWPort stores one port label for the record named by RefType and RefID.
 */
using System.ComponentModel.DataAnnotations;
using DRARIRA.AssetDesk.API.Core.Models;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class DeviceNWPort : IEntity
    {
        public DeviceNWPort()
        {
        }

        [Key]
        public long DeviceNWPortID { get; set; }
        public int RefType { get; set; }
        public int RefID { get; set; }
        /// <summary>
        /// null! sets PortNo to null under a non-nullable type, so it must be assigned before it is
        /// read as text.
        /// </summary>
        public string PortNo { get; set; } = null!;
    }
}
