/*
 * Stores one phone record for a mobile device: identifiers, SIM and carrier details, network
 * addresses, battery state, graphics and runtime versions, and last-update audit fields, with a
 * virtual Device navigation. Most values are strings; only a few flags and readings are typed.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class HWMobilePhone : IEntity    
    {
        public HWMobilePhone()
        {
    
        }

        [Key]
        public int HWMobilePhoneID { get; set; }
        public int DeviceID { get; set; }
        public string PhoneID { get; set; }
        public string Softwareversion { get; set; }
        public string PhoneNumber { get; set; }
        public string Country { get; set; }
        public string OperatorName { get; set; }
        public string Phonetype { get; set; }
        public string SerialNoSimCard { get; set; }
        public string SubscriberID { get; set; }
        public string VoiceMailNumber { get; set; }
        /// <summary>
        /// The data and roaming flags are Nullable&lt;bool&gt;, so not recorded is kept apart from
        /// false.
        /// </summary>
        public Nullable<bool> IsMobileDataActive { get; set; }
        public Nullable<bool> IsRoamingActive { get; set; }
        public string IPAddress { get; set; }
        public string WLANMAC { get; set; }
        public string BluetoothAddress { get; set; }
        public Nullable<bool> IsManualInput { get; set; }
        public string BatteryHealth { get; set; }
        public string BatteryTechnology { get; set; }
        /// <summary>
        /// Battery level is a nullable int and temperature a nullable double, while voltage is
        /// text; no range is checked here.
        /// </summary>
        public Nullable<int> BatteryLevelPercent { get; set; }
        public Nullable<double> BatteryTempCels { get; set; }
        public string BatteryVoltage { get; set; }
        public string JavaVM { get; set; }
        public string OpenGLES { get; set; }
        public string GPUVendor { get; set; }
        public string GPURenderer { get; set; }
        public string Hardware { get; set; }
        /// <summary>
        /// LastUpdate is a non-nullable DateTime and stays DateTime.MinValue until it is set.
        /// </summary>
        public System.DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }

        public virtual Device Device { get; set; }
    }
}
