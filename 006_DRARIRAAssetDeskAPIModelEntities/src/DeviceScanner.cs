/*
 * Names one scanner within a device group, through DeviceGroupID and the required DeviceGroup
 * navigation. The Devices collection starts empty in the constructor.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class DeviceScanner : IEntity
    {
        public DeviceScanner()
        {
            Devices = new HashSet<Device>();
        }

        [Key]
        public int DeviceScannerID { get; set; }
        public int DeviceGroupID { get; set; }
        public string? ScannerName { get; set; }

        public virtual DeviceGroup DeviceGroup { get; set; } = null!;
        public virtual ICollection<Device> Devices { get; set; }
    }
}
