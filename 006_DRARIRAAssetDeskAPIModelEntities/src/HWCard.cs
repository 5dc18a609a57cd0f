/*
 * Holds one card entry for a device, tied by the required DeviceID and Device navigation. It keeps
 * text identity fields and a MAC address string, plus nullable numeric RAM, speed, refresh rate
 * and core counts.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class HWCard : IEntity
    {
        public HWCard()
        {
        }

        [Key]
        public int HWCardID { get; set; }
        public int DeviceID { get; set; }
        public string? Type { get; set; }
        public string? Model { get; set; }
        public string? Manufacturer { get; set; }
        public string? SerialNo { get; set; }
        public string? Version { get; set; }
        public string? Location { get; set; }
        public string? Descr { get; set; }
        public string? MACAddress { get; set; }
        public string? Status { get; set; }
        /// <summary>
        /// A nullable long, so values above int.MaxValue (2147483647) fit; this class does not fix
        /// the unit.
        /// </summary>
        public long? RAM { get; set; }
        public DateTime? DriverDate { get; set; }
        public int? Speed { get; set; }
        public int? CurrentRefreshRate { get; set; }
        public string? VideoProcessor { get; set; }
        public string? AdapterDACType { get; set; }
        public string? InstalledDisplayDrivers { get; set; }
        public int? TotalNumberOfCores { get; set; }

        public virtual Device Device { get; set; } = null!;
    }
}
