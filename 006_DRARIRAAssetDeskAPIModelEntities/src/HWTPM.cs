/*
 * Records one HWTPM entry for a device: spec and version strings, manufacturer ID in both text and
 * numeric form, and activated, enabled and owned flags. It also has the last update time and
 * navigations to the Device and an optional HWTPMManufact.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class HWTPM : IEntity   
    {
        public HWTPM()
        {
    
        }

        [Key]
        public long HWTPMID { get; set; }        
        public int DeviceID { get; set; }
        public Nullable<long> HWTPMManufactID { get; set; }
        public string SpecVersion { get; set; }
        public string PhysicalPresenceVersionInfo { get; set; }
        public string ManufacturerVersionFull20 { get; set; }
        public string ManufacturerVersion { get; set; }
        public string ManufacturerIdTxt { get; set; }
        public Nullable<long> ManufacturerId { get; set; }
        /// <summary>
        /// These are plain bools, so an unset record reads as not activated, not enabled and not
        /// owned.
        /// </summary>
        public bool IsActivated { get; set; }
        public bool IsEnabled { get; set; }
        public bool IsOwned { get; set; }
        public System.DateTime LastUpdate { get; set; }
    
        public virtual Device Device { get; set; }
        public virtual HWTPMManufact HWTPMManufact { get; set; }
    }
}
