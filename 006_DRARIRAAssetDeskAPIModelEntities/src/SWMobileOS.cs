/*
 * Records the operating system of one device as text fields: name, version, codename, SDK, kernel
 * and kernel version, CBIABI and CBIABI2, OSID, culture, bootloader, build id and fingerprint. It
 * also has a nullable IsManualInput flag and a separate group of Chrome values. Every version-like
 * value is a string, so ordering versions means parsing them first.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public  class SWMobileOS : IEntity
    {
        public SWMobileOS()
        {
        }
        [Key]
        public int SWMobileOSID { get; set; }
        public int DeviceID { get; set; }
        public string ProdName { get; set; }
        public string ProdVersion { get; set; }
        public string Codename { get; set; }
        public string SDK { get; set; }
        public string Kernel { get; set; }
        public string KernelVersion { get; set; }
        public string CBIABI { get; set; }
        public string CBIABI2 { get; set; }
        public string OSID { get; set; }
        public string Culture { get; set; }
        public Nullable<bool> IsManualInput { get; set; }
        public string Bootloader { get; set; }
        public string BuildID { get; set; }
        public string Fingerprint { get; set; }
        /// <summary>
        /// Plain bool, false by default, unlike the nullable IsManualInput above; ChromeOSVersion
        /// and ChromePlatform are strings that stay null when unset.
        /// </summary>
        public bool IsChromeBook { get; set; }
        public string ChromeOSVersion { get; set; }
        public string ChromePlatform { get; set; }
        public System.DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }
    
        public virtual Device Device { get; set; }
    }
}
