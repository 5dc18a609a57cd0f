/*
 * Describes one virtual machine listed for a device: names, sizes, OS, power state and last update
 * time, with a virtual Device navigation.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class HWDeviceVM : IEntity    
    {
        public HWDeviceVM()
        {
    
        }

        [Key]
        public int HWDeviceVMID { get; set; }
        public int DeviceID { get; set; }
        public string VMName { get; set; }
        public string HostName { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Size and count fields are nullable ints; null means unknown, which is kept apart from 0.
        /// </summary>
        public Nullable<int> RAM { get; set; }
        public Nullable<int> NumberOfCPU { get; set; }
        public Nullable<int> NumberOfCore { get; set; }
        public Nullable<int> HDDMemoryInMByte { get; set; }
        public string OS { get; set; }
        /// <summary>
        /// A plain bool, so an unset power state reads as false rather than unknown.
        /// </summary>
        public bool IsPowerStateOnline { get; set; }
        public DateTime LastUpdate { get; set; }
    
        public virtual Device Device { get; set; }
    }
}
