using System;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// 
    /// </summary>
    public class DeviceIOModel
    {
        #region Properties

        /// <summary>
        /// 
        /// </summary>
        public int DeviceID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int? DeviceTypeID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int? DeviceScannerID { get; set; }

        /// <summary>
        /// IO Profil Sub Tabelle ausschliessen
        /// </summary>
        public string DomainName { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string HostName { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string DeviceName { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public bool? IsVirtual { get; set; } = false;

        /// <summary>
        /// 
        /// </summary>
        public string OS { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string OSVersion { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public int? PhysMem { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string SerialNo { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string SerialNoChassis { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string Descr { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string Model { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string Manufacturer { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string PROM { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string PrimOwner { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string IPAddress { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string IPAddressForSearch { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string MACAddress { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string IPAddressV6 { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public int? IPv6PrefixLength { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string DNS1 { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string DNS2 { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string WINS1 { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string WINS2 { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string DefGateway { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string Monitor { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string CPUName { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public long? UpTime { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public DateTime? ScanTime { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string ScanStatus { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string ScanError { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string UserName { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public DateTime? FirstAudit { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public DateTime? LastMove { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int? ManualInput { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string Configuration { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string Equipment { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string Connection { get; set; } = String.Empty;  // Physikalische Verbindung

        /// <summary>
        /// 
        /// </summary>
        public string PowerMngmt { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string Type { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public decimal? SumObjectBookCosts { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public decimal? SumObjectBookCostsWithTax { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int? DeviceUsageID1 { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int? DeviceUsageID2 { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public DateTime? ImportDate { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string Notice { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public bool? LockModel { get; set; } = false;
        
        /// <summary>
        /// 
        /// </summary>
        public bool? LockManufacturer { get; set; } = false;

        /// <summary>
        /// 
        /// </summary>
        public bool? LockOS { get; set; } = false;

        /// <summary>
        /// 
        /// </summary>
        public bool? LockPhysMem { get; set; } = false;

        /// <summary>
        /// 
        /// </summary>     
        public bool? LockDesc { get; set; } = false;

        /// <summary>
        /// 
        /// </summary>
        public bool? LockSerialNo { get; set; } = false;

        /// <summary>
        /// 
        /// </summary>
        public bool? LockSerialNoChassis { get; set; } = false;

        /// <summary>
        /// 
        /// </summary>
        public bool? LockPROM { get; set; } = false;

        /// <summary>
        /// 
        /// </summary>
        public bool? LockPrimOwner { get; set; } = false;

        /// <summary>
        /// 
        /// </summary>
        public bool? LockMonitor { get; set; } = false;

        /// <summary>
        /// 
        /// </summary>
        public bool? LockDeviceName { get; set; } = false;

        /// <summary>
        /// 
        /// </summary>
        public bool? LockCPUName { get; set; } = false;

        /// <summary>
        /// 
        /// </summary>
        public bool? LockIsVirtual { get; set; } = false;

        /// <summary>
        /// 
        /// </summary>
        public bool? LockObjectType { get; set; } = false;

        /// <summary>
        /// 
        /// </summary>
        public string SubnetMask { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public int? InternalMemory { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int? ExternalMemory { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int? RAMThreshold { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int? RAMAvailable { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int? FreeInternalMemory { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int? FreeExternalMemory { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int? NumberOfNetworkcard { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int? NumberOfHostBusAdapter { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string Dimension { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string Resolution { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string Kernel { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public DateTime? OSInstDate { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string Hardware { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public DateTime? ServiceCreateDate { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string ScannedBy { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string ServiceVersion { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string ServiceProfileName { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public bool? IsPrivate { get; set; } = false;

        /// <summary>
        /// 
        /// </summary>
        public int? InspectionMethodID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public DateTime? LastInventoryDate { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public double? HeightCM { get; set; }
        
        /// <summary>
        /// 
        /// </summary>
        public double? WidthCM { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public double? LengthCM { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public DateTime? CreateDate { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string CreateUser { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string CreateLogOnUser { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public DateTime LastUpdate { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string MonPlugAndPlayID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string LastUpdateUser { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string LastUpdateLogOnUser { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public int? ParentTreeNodeIDForNewDevice { get; set; } // IO Profil Sub Tabelle ausschliessen

        /// <summary>
        /// 
        /// </summary>
        public string ADguid { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string old_Height { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string old_Width { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public string old_Depth { get; set; } = String.Empty;

        /// <summary>
        /// 
        /// </summary>
        public int AssetLifeStatus { get; set; } = 1;

        #endregion
    }
}
