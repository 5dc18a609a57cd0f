/*
 * Records one app found on a device by name and version, with optional install and update dates, a
 * nullable IsManualInput flag and update audit fields.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public  class SWMobileApp : IEntity
    {
        public SWMobileApp()
        {
        }
        [Key]
        public int SWMobileAppID { get; set; }
        public int DeviceID { get; set; }
        public string ProdName { get; set; }
        public string ProdVersion { get; set; }
        public Nullable<System.DateTime> InstallDate { get; set; }
        public Nullable<System.DateTime> UpdateDate { get; set; }
        /// <summary>
        /// Nullable bool, so null, false and true are three separate states, and IsManualInput ==
        /// true treats null as false.
        /// </summary>
        public Nullable<bool> IsManualInput { get; set; }
        public System.DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }
    
        public virtual Device Device { get; set; }
    }
}
