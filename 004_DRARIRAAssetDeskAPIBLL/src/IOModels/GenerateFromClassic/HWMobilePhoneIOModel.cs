/*
 * Carries one mobile phone row for a device as a settable data object with no logic, covering
 * telephony, network addresses, battery and graphics details. Most text fields start empty,
 * numbers start null and the nullable flags start false.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// Io Model for the table "HW_MobilePhone" 
    /// </summary>
    public class HWMobilePhoneIOModel
    {
        public int HWMobilePhoneID { get; set; } = 0;
        public int DeviceID { get; set; } = 0;
        public string Softwareversion { get; set; } = string.Empty;
        public string PhoneNumber { get; set; } = string.Empty;
        /// <summary>
        /// PhoneID and SubscriberID start as null rather than empty, so readers must handle null
        /// for these two, while every other text field here defaults to empty.
        /// </summary>
        public string PhoneID { get; set; } = null;
        public string SubscriberID { get; set; } = null;
        public string Country { get; set; } = string.Empty;
        public string OperatorName { get; set; } = string.Empty;
        public string Phonetype { get; set; } = string.Empty;
        public string SerialNoSimCard { get; set; } = string.Empty;
        public string VoiceMailNumber { get; set; } = string.Empty;
        public bool? IsMobileDataActive { get; set; } = false;
        public bool? IsRoamingActive { get; set; } = false;
        public string IPAddress { get; set; } = string.Empty;
        public string WLANMAC { get; set; } = string.Empty;
        public string BluetoothAddress { get; set; } = string.Empty;
        public bool? IsManualInput { get; set; } = false;
        /// <summary>
        /// Nullable, so an unreported battery level stays null instead of reading as 0 percent.
        /// </summary>
        public int? BatteryLevelPercent { get; set; } = null;
        public double? BatteryTempCels { get; set; } = null;
        public string BatteryHealth { get; set; } = string.Empty;
        public string BatteryTechnology { get; set; } = string.Empty;
        /// <summary>
        /// Kept as free text, so no unit or numeric range is enforced here.
        /// </summary>
        public string BatteryVoltage { get; set; } = string.Empty;
        public string JavaVM { get; set; } = string.Empty;
        public string OpenGLES { get; set; } = string.Empty;
        public string GPUVendor { get; set; } = string.Empty;
        public string GPURenderer { get; set; } = string.Empty;
        public string Hardware { get; set; } = string.Empty;
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; } = string.Empty;
        public string LastUpdateLogOnUser { get; set; } = string.Empty;
    }

}
