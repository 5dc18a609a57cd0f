/*
 * Holds the update-client settings read from one Device: server addresses, option and schedule
 * numbers, and on/off flags. Each setting is nullable or a string, so a missing setting stays
 * null.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class SWWindowsUpdate:IEntity
    {
        public SWWindowsUpdate()
        {
        }

        [Key]
        public int SWWindowsUpdateID { get; set; }
        public int DeviceID { get; set; }
        public string WUServer { get; set; }
        public string WUStatusServer { get; set; }
        /// <summary>
        /// AUOptions, ScheduledInstallDay and ScheduledInstallTime are raw integers, and this class
        /// attaches no meaning or range check to them.
        /// </summary>
        public Nullable<int> AUOptions { get; set; }
        /// <summary>
        /// Each Enabled flag has a matching number after it, DetectionFrequency and
        /// RebootRelaunchTimeout. Both halves are nullable independently, so one can be set without
        /// the other.
        /// </summary>
        public Nullable<bool> DetectionFrequencyEnabled { get; set; }
        public Nullable<int> DetectionFrequency { get; set; }
        public Nullable<bool> NoAutoRebootWithLoggedOnUsers { get; set; }
        public Nullable<bool> NoAutoUpdate { get; set; }
        public Nullable<bool> RebootRelaunchTimeoutEnabled { get; set; }
        public Nullable<int> RebootRelaunchTimeout { get; set; }
        public Nullable<int> ScheduledInstallDay { get; set; }
        public Nullable<int> ScheduledInstallTime { get; set; }
        public Nullable<bool> UseWUServer { get; set; }

        public virtual Device Device { get; set; }
    }
}
