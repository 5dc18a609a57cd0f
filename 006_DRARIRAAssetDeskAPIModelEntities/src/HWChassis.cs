/*
 * Holds chassis maker, type, version, serial and SMBIOS asset tag as nullable strings for one
 * device, tied by the required DeviceID and Device navigation.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class HWChassis : IEntity
    {
        public HWChassis()
        {
        }

        [Key]
        public int HWChassisID { get; set; }
        public int DeviceID { get; set; }
        public string? Manufacturer { get; set; }
        public string? ChassisType { get; set; }
        public string? Version { get; set; }
        public string? SerialNo { get; set; }
        public string? SMBIOSAssetTag { get; set; }

        public virtual Device Device { get; set; } = null!;
    }
}
