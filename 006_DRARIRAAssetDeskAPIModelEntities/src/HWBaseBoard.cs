/*
 * Holds base board data for one device, tied by the required DeviceID and Device navigation. The
 * data covers maker, model, serial, version, bus types, memory slot counts and removal flags.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class HWBaseBoard : IEntity
    {
        public HWBaseBoard()
        {
        }

        [Key]
        public int HWBaseBoardID { get; set; }
        public int DeviceID { get; set; }
        public string? Manufacturer { get; set; }
        public string? Model { get; set; }
        public string? Tag { get; set; }
        public string? SerialNo { get; set; }
        public string? Version { get; set; }
        public string? Status { get; set; }
        public string? PrimBusType { get; set; }
        public string? SecBusType { get; set; }
        public string? MothBoardName { get; set; }
        public string? Revision { get; set; }
        public string? Product { get; set; }
        /// <summary>
        /// Two separate nullable ints, so any derived figure, such as free slots, must handle null
        /// in either one.
        /// </summary>
        public int? MemSlotsAvailable { get; set; }
        public int? MemSlotsUsed { get; set; }
        /// <summary>
        /// Four nullable flags, each of which can be null, true or false.
        /// </summary>
        public bool? Replaceable { get; set; }
        public bool? Removable { get; set; }
        public bool? HotSwappable { get; set; }
        public bool? HostingBoard { get; set; }

        public virtual Device Device { get; set; } = null!;
    }
}
