/*
 * Holds one device's Windows Update settings, tied to the device by DeviceID and linked to the
 * SWWindowsUpdate type through the ClassType attribute.
 */
using DRARIRA.AssetDesk.API.BLL.Attributes;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    [ClassType(typeof(SWWindowsUpdate))]
    public class SWWindowsUpdateIOModel
    {
        #region "Public Properties"

        public int SWWindowsUpdateID { get; set; }

        public int DeviceID { get; set; }

        public string WUServer { get; set; } = string.Empty;

        public string WUStatusServer { get; set; } = string.Empty;

        /// <summary>
        /// The int? settings start null. Their codes are not interpreted in this class.
        /// </summary>
        public int? AUOptions { get; set; }

        public int? DetectionFrequency { get; set; }

        /// <summary>
        /// The nullable flags start as false rather than null, so an unset flag reads as off.
        /// </summary>
        public bool? DetectionFrequencyEnabled { get; set; } = false;

        public bool? NoAutoRebootWithLoggedOnUsers { get; set; } = false;

        public bool? NoAutoUpdate { get; set; } = false;

        public int? RebootRelaunchTimeout { get; set; }

        public bool? RebootRelaunchTimeoutEnabled { get; set; } = false;

        public int? ScheduledInstallDay { get; set; }

        public int? ScheduledInstallTime { get; set; }

        public bool? UseWUServer { get; set; } = false;

        #endregion "Public Properties"
    }
}
