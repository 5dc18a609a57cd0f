/*
 * Converts asset data between the Device and CommercialDevData entities and the API's IO models,
 * in both directions. Reading builds one IO model per section of a Device (base, chattel, mobile,
 * monitor, network, scanned) or from commercial data. Writing starts from the Device to update, or
 * a new one, and passes that single instance by ref through the matching section ToAsset methods;
 * each writes its own group of fields. Every section may also set DeviceID, so when several
 * sections carry an AssetID, the last one applied wins. The file also totals RAM capacity, builds
 * display names for form files, and wraps user-defined column settings with a connection ID.
 */
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.CommonFunct.Classes;
using DRARIRA.License;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special
{
    /// <summary>
    /// Static holder for the extension methods. The Device-to-section readers and the
    /// section-to-Device writers come in pairs, but several writers copy back fewer fields than
    /// their readers fill.
    /// </summary>
    public static class Extensions
    {
        #region Asset
        /// <summary>
        /// IsScanned comes from ManualInput: a ManualInput of 0 gives true and any other value
        /// gives false. The AssetType_* fields are taken from the DeviceType navigation and are
        /// null when it is not loaded.
        /// </summary>
        public static AssetIOModel ToAssetIOModel(this Device model) => new()
        {
            AssetID = model.DeviceID,
            AssetTypeID = model.DeviceTypeID,
            AssetUsageID1 = model.DeviceUsageID1,
            AssetUsageID2 = model.DeviceUsageID2,
            AssetName = model.HostName,
            AssetLifeStatus = model.AssetLifeStatus,
            Description = model?.Descr,
            IsScanned = model.ManualInput == 0,
            Manufacturer = model?.Manufacturer,
            Model = model?.Model,
            Notice = model?.Notice,
            SerialNo = model?.SerialNo,
            AssetType_Name = model?.DeviceType?.TypeName,
            AssetType_AssetGroupID = model?.DeviceType?.DeviceGroupID,
            AssetType_AssetUniqueType = model?.DeviceType?.RefType
        };
        /// <summary>
        /// List variant used for listings. Unlike the single-item overload, it leaves
        /// AssetType_Name, AssetType_AssetGroupID and AssetType_AssetUniqueType unset. An empty
        /// list gives an empty result.
        /// </summary>
        public static List<AssetIOModel> ToAssetIOModel(this List<Device> model) => model.Select(x => new AssetIOModel()
        {
            AssetID = x.DeviceID,
            AssetName = x.HostName,
            AssetLifeStatus = x.AssetLifeStatus,
            AssetTypeID = x.DeviceTypeID,
            AssetUsageID1 = x.DeviceUsageID1,
            AssetUsageID2 = x.DeviceUsageID2,
            Description = x.Descr,
            IsScanned = x?.ManualInput == 0,
            Manufacturer = x?.Manufacturer,
            Model = x?.Model,
            Notice = x?.Notice,
            SerialNo = x?.SerialNo,
        }).ToList();
        /// <summary>
        /// Writes the base fields into the Device the caller passes in. Notice and IsScanned, which
        /// the reader fills, are not written back.
        /// </summary>
        public static void ToAsset(this AssetIOModel model, ref Device device)
        {
            // The ID is only overwritten when one is supplied, so a new Device keeps its default
            // ID and an update keeps its existing one.
            if (model.AssetID.HasValue) device.DeviceID = (int)model.AssetID.Value;
            device.DeviceTypeID = model.AssetTypeID;
            device.DeviceUsageID1 = model.AssetUsageID1;
            device.DeviceUsageID2 = model.AssetUsageID2;
            // AssetName feeds both HostName and DeviceName; the readers in this file take the name
            // from HostName.
            device.HostName = model.AssetName;
            device.DeviceName = model.AssetName;
            device.Descr = model.Description;

            device.Manufacturer = model.Manufacturer;
            device.Model = model.Model;
            device.SerialNo = model.SerialNo;

            // A missing life status becomes 1; for example, null gives 1 and 3 stays 3.
            device.AssetLifeStatus = !model.AssetLifeStatus.HasValue ? 1 : model.AssetLifeStatus.Value;
        }
        #endregion
        #region Asset Virtual
        /// <summary>
        /// Copies the three link IDs with no conversion.
        /// </summary>
        public static AssetVirtualIOModel ToAssetVirtualIOModel(this DeviceVirtual model) => new()
        {
            AssetID = model.DeviceID,
            AssetVirtualID = model.DeviceVirtualID,
            ConnectedAssetID = model.ConnectedDeviceID,
        };
        /// <summary>
        /// Convert.ToInt32 on a missing (null) ID yields 0 rather than throwing. LastUpdate is
        /// stamped with local time on every conversion.
        /// </summary>
        public static DeviceVirtual ToDeviceVirtual(this AssetVirtualIOModel model) => new DeviceVirtual()
        {
            DeviceID = Convert.ToInt32(model.AssetID),
            DeviceVirtualID = Convert.ToInt32(model.AssetVirtualID),
            ConnectedDeviceID = Convert.ToInt32(model.ConnectedAssetID),
            LastUpdate = DateTime.Now
        };
        #endregion
        #region Asset Chattel
        /// <summary>
        /// ChattelModel is read from the Device's Type field, the reverse of the chattel ToAsset
        /// below.
        /// </summary>
        public static AssetChattelIOModel ToAssetChattelIOModel(this Device model) => new()
        {
            AssetID = model.DeviceID,
            ChattelModel = model?.Type,
            Equipment = model?.Equipment,
            HeightCM = model?.HeightCM,
            WidthCM = model?.WidthCM,
            LengthCM = model?.LengthCM,
        };
        /// <summary>
        /// Writes only the movable-goods fields; ChattelModel goes back to Type.
        /// </summary>
        public static void ToAsset(this AssetChattelIOModel model, ref Device device)
        {
            // As in the other section writers, DeviceID changes only when AssetID has a value.
            if (model.AssetID.HasValue) device.DeviceID = (int)model.AssetID.Value;
            device.Type = model.ChattelModel;
            device.Equipment = model.Equipment;
            device.HeightCM = model.HeightCM;
            device.WidthCM = model.WidthCM;
            device.LengthCM = model.LengthCM;
        }
        #endregion
        #region Asset
        /// <summary>
        /// Applies only the base section. A null BaseInfo leaves the device unchanged, and a null
        /// deviceUpdate gives a fresh Device.
        /// </summary>
        public static Device ToAsset(this AbstractIOModel model, Device deviceUpdate)
        {
            Device device = deviceUpdate ?? new Device();
            model.BaseInfo?.ToAsset(ref device);
            return device;
        }
        /// <summary>
        /// Maps only the two ID fields.
        /// </summary>
        public static UserDefInfosChattelIOModel ToUserDefInfosChattelIOModel(this UserDefInfosChattel model) => new()
        {
            UserDefInfosChattelID = model.UserDefInfosChattelID,
            DeviceID = model.DeviceID
        };
        /// <summary>
        /// Base first, then chattel fields. The two groups do not overlap apart from DeviceID, so
        /// the chattel section's AssetID, when set, is the one kept.
        /// </summary>
        public static Device ToAsset(this ChattelIOModel model, Device deviceUpdate)
        {
            Device device = deviceUpdate ?? new Device();
            model.BaseInfo?.ToAsset(ref device);
            model.AssetChattelInfo?.ToAsset(ref device);
            return device;
        }
        /// <summary>
        /// Applies base, network, scanned, monitor and mobile sections in that order; any section
        /// that is null is skipped. Their written fields do not overlap except DeviceID, which ends
        /// up as the last non-null AssetID in this order.
        /// </summary>
        public static Device ToAsset(this ManagedAssetIOModel model, Device deviceUpdate)
        {
            Device device = deviceUpdate ?? new Device();
            model.BaseInfo?.ToAsset(ref device);
            model.AssetNetworkInfo?.ToAsset(ref device);
            model.AssetScannedInfo?.ToAsset(ref device);
            model.AssetMonitorInfo?.ToAsset(ref device);
            model.AssetMobileInfo?.ToAsset(ref device);
            return device;
        }
        /// <summary>
        /// Mobile assets take base, scanned, mobile and monitor data; network data is not applied
        /// even if present on the model.
        /// </summary>
        public static Device ToAsset(this MobileIOModel model, Device deviceUpdate)
        {
            Device device = deviceUpdate ?? new Device();
            model.BaseInfo?.ToAsset(ref device);
            model.AssetScannedInfo?.ToAsset(ref device);
            model.AssetMobileInfo?.ToAsset(ref device);
            model.AssetMonitorInfo?.ToAsset(ref device);
            return device;
        }
        /// <summary>
        /// PCs and servers take base, scanned and network data only.
        /// </summary>
        public static Device ToAsset(this PcAndServerIOModel model, Device deviceUpdate)
        {
            Device device = deviceUpdate ?? new Device();
            model.BaseInfo?.ToAsset(ref device);
            model.AssetScannedInfo?.ToAsset(ref device);
            model.AssetNetworkInfo?.ToAsset(ref device);
            return device;
        }
        /// <summary>
        /// SNMP assets take base, network and scanned data only.
        /// </summary>
        public static Device ToAsset(this SNMPIOModel model, Device deviceUpdate)
        {
            Device device = deviceUpdate ?? new Device();
            model.BaseInfo?.ToAsset(ref device);
            model.AssetNetworkInfo?.ToAsset(ref device);
            model.AssetScannedInfo?.ToAsset(ref device);
            return device;
        }
        /// <summary>
        /// Unmanaged assets take base and monitor data only.
        /// </summary>
        public static Device ToAsset(this UnmanagedIOModel model, Device deviceUpdate)
        {
            Device device = deviceUpdate ?? new Device();
            model.BaseInfo?.ToAsset(ref device);
            model.AssetMonitorInfo?.ToAsset(ref device);
            return device;
        }
        /// <summary>
        /// Sums capacities while treating a missing capacity as 0. For example, 8192, null and 8192
        /// give SumMem 16384, and an empty list gives SumMem 0 with an empty RamList.
        /// </summary>
        public static HWPhysMemListIOModel ToHWPhysMemListIOModel(this List<HWPhysMem> model)
        {
            int sumMem = 0;
            foreach (HWPhysMem hw in model) sumMem += (hw.Capacity.HasValue ? hw.Capacity.Value : 0);

            // Each row is copied field by field; the total is computed separately and is not
            // stored on the rows.
            return new HWPhysMemListIOModel()
            {
                RamList = model.Select(x => new HWPhysMemIOModel()
                {
                    HWPhysMemID = x.HWPhysMemID,
                    DeviceID = x.DeviceID,
                    DeviceLocator = x.DeviceLocator,
                    BankLabel = x.BankLabel,
                    Capacity = x.Capacity,
                    DataWidth = x.DataWidth,
                    FormFactor = x.FormFactor,
                    MemoryType = x.MemoryType,
                    Tag = x.Tag,
                    TypeDetail = x.TypeDetail,
                    Speed = x.Speed,
                    Manufacturer = x.Manufacturer,
                    Status = x.Status,
                    Slotnumber = x.Slotnumber,
                    PartNumber = x.PartNumber,
                    SerialNumber = x.SerialNumber
                }).ToList(),
                SumMem = sumMem
            };
        }
        
        #endregion

        #region Asset Mobile
        /// <summary>
        /// IsPrivate is true only when the Device holds true; false or null both give false.
        /// </summary>
        public static AssetMobileIOModel ToAssetMobileIOModel(this Device model) => new()
        {
            AssetID = model.DeviceID,
            ExternalMemory = model?.ExternalMemory,
            FreeExternalMemory = model?.FreeExternalMemory,
            FreeInternalMemory = model?.FreeInternalMemory,
            Hardware = model?.Hardware,
            InternalMemory = model?.InternalMemory,
            IsPrivate = (model != null && model.IsPrivate == true) ? true : false,
            Kernel = model?.Kernel,
            RAMAvailable = model?.RAMAvailable,
            RAMThreshold = model?.RAMThreshold,
        };
        /// <summary>
        /// IsPrivate is copied as is, so the write direction does not apply the reader's
        /// null-to-false rule.
        /// </summary>
        public static void ToAsset(this AssetMobileIOModel model, ref Device device)
        {
            if (model.AssetID.HasValue) device.DeviceID = (int)model.AssetID.Value;
            device.ExternalMemory = model.ExternalMemory;
            device.FreeExternalMemory = model.FreeExternalMemory;
            device.FreeInternalMemory = model.FreeInternalMemory;
            device.Hardware = model.Hardware;
            device.InternalMemory = model.InternalMemory;
            device.IsPrivate = model.IsPrivate;
            device.Kernel = model.Kernel;
            device.RAMAvailable = model.RAMAvailable;
            device.RAMThreshold = model.RAMThreshold;
        }
        #endregion
        #region Asset Monitor
        /// <summary>
        /// Copies the monitor fields one to one.
        /// </summary>
        public static AssetMonitorIOModel ToAssetMonitorIOModel(this Device model) => new()
        {
            AssetID = model.DeviceID,
            Configuration = model?.Configuration,
            Connection = model?.Connection,
            Dimension = model?.Dimension,
            PowerMngmt = model?.PowerMngmt,
            Resolution = model?.Resolution
        };
        /// <summary>
        /// Writes back every monitor field the reader fills.
        /// </summary>
        public static void ToAsset(this AssetMonitorIOModel model, ref Device device)
        {
            if (model.AssetID.HasValue) device.DeviceID = (int)model.AssetID.Value;
            device.Configuration = model.Configuration;
            device.Connection = model.Connection;
            device.Dimension = model.Dimension;
            device.PowerMngmt = model.PowerMngmt;
            device.Resolution = model.Resolution;
        }
        #endregion
        #region Asset Network
        /// <summary>
        /// UpTime is read here but not written back by the network writer below.
        /// </summary>
        public static AssetNetworkIOModel ToAssetNetworkIOModel(this Device model) => new()
        {
            AssetID = model.DeviceID,
            DefGateway = model?.DefGateway,
            DNS1 = model?.DNS1,
            DNS2 = model?.DNS2,
            DomainName = model?.DomainName,
            IPAddress = model?.IPAddress,
            IPAddressForSearch = model?.IPAddressForSearch,
            IPAddressV6 = model?.IPAddressV6,
            IPv6PrefixLength = model?.IPv6PrefixLength,
            MACAddress = model?.MACAddress,
            SubnetMask = model?.SubnetMask,
            UpTime = model?.UpTime,
            WINS1 = model?.WINS1,
            WINS2 = model?.WINS2,
        };
        /// <summary>
        /// Writes all network fields the reader fills except UpTime.
        /// </summary>
        public static void ToAsset(this AssetNetworkIOModel model, ref Device device)
        {
            if (model.AssetID.HasValue) device.DeviceID = (int)model.AssetID.Value;
            device.DefGateway = model.DefGateway;
            device.DNS1 = model.DNS1;
            device.DNS2 = model.DNS2;
            device.DomainName = model.DomainName;
            device.IPAddress = model.IPAddress;
            device.IPAddressForSearch = model.IPAddressForSearch;
            device.IPAddressV6 = model.IPAddressV6;
            device.IPv6PrefixLength = model.IPv6PrefixLength;
            device.MACAddress = model.MACAddress;
            device.SubnetMask = model.SubnetMask;
            device.WINS1 = model.WINS1;
            device.WINS2 = model.WINS2;
        }
        #endregion
        #region Asset Scanned
        /// <summary>
        /// Several fields are renamed: ImportDate to ImportAt, UserName to LastLogOnUser, ScanTime
        /// to ScannedAt and ServiceCreateDate to ServiceCreatedAt.
        /// </summary>
        public static AssetScannedDataIOModel ToAssetScannedDataIOModel(this Device model) => new()
        {
            AssetID = model.DeviceID,
            CPUName = model?.CPUName,
            ImportAt = model?.ImportDate,
            LastLogOnUser = model?.UserName,
            Monitor = model?.Monitor,
            NumberOfHostBusAdapter = model?.NumberOfHostBusAdapter,
            NumberOfNetworkcard = model?.NumberOfNetworkcard,
            OS = model?.OS,
            OSInstDate = model?.OSInstDate,
            OSVersion = model?.OSVersion,
            PhysMem = model?.PhysMem,
            PrimOwner = model?.PrimOwner,
            PROM = model?.PROM,
            UpTime = model?.UpTime,
            ScannedAt = model?.ScanTime,
            ScanError = model?.ScanError,
            ScannedBy = model?.ScannedBy,
            SerialNoChassis = model?.SerialNoChassis,
            ServiceCreatedAt = model?.ServiceCreateDate,
            ServiceProfileName = model?.ServiceProfileName,
            ServiceVersion = model?.ServiceVersion
        };
        /// <summary>
        /// Writes back only the hardware and OS fields. ImportAt, LastLogOnUser, OSInstDate,
        /// OSVersion, UpTime, ScannedAt, ScannedBy and the service fields stay as they were on the
        /// Device.
        /// </summary>
        public static void ToAsset(this AssetScannedDataIOModel model, ref Device device)
        {
            if (model.AssetID.HasValue) device.DeviceID = (int)model.AssetID.Value;
            device.CPUName = model.CPUName;
            device.Monitor = model.Monitor;
            device.NumberOfHostBusAdapter = model.NumberOfHostBusAdapter;
            device.NumberOfNetworkcard = model.NumberOfNetworkcard;
            device.OS = model.OS;
            device.PhysMem = model.PhysMem;
            device.PrimOwner = model.PrimOwner;
            device.PROM = model.PROM;
            device.ScanError = model.ScanError;
            device.SerialNoChassis = model.SerialNoChassis;
        }
        #endregion
        #region Asset Commercial
        /// <summary>
        /// Asset Commercial Data Nested Object
        /// </summary>
        public static AssetCommercialIOModel ToAssetCommercialIOModel(this CommercialDevData model, DeviceMDLogGroup deviceMDLogGroup = null) => new()
        {
            AssetCommercialDataID = model.CommercialDevDataID,
            AssetID = model?.DeviceID,
            InventoryNo = model?.InventoryNo,
            Description = model?.Description,
            OutAt = model?.OutDate,
            PriceListID = model?.PriceListID,
            ServiceTypeID = model?.ServiceTypeID,
            FinanceTypeID = model?.FinanceTypeID,
            WarrantyEndAt = model?.WarrantyEnd,
            WarrantyEndReminding = model?.IsWarrantyEndReminding,
            WarrantyEndRemindAt = model?.WarrantyEndRemindDate,
            MaintenanceEndAt = model?.MaintenanceEnd,
            MaintenanceEndReminding = model?.IsMaintenanceEndReminding,
            MaintenanceEndRemindAt = model?.MaintenanceEndRemindDate,
            MonthlyCosts = model?.MonthlyCosts,
            AssetNo = model?.AssetNo,
            ExternalNo = model?.ExternalNo,
            Asset_AssetName = model?.Device?.HostName,
            ServiceType_Name = model?.ServiceType?.ServiceTypeName,
            FinanceType_Name = model?.FinanceType?.FinanceTypeName,
        };
        /// <summary>
        /// Asset Commercial Data List Nested Object
        /// </summary>
        public static List<AssetCommercialIOModel> ToAssetCommercialIOModel(this List<CommercialDevData> model, DeviceMDLogGroup deviceMDLogGroup = null) => model.Select(x => new AssetCommercialIOModel()
        {
            AssetCommercialDataID = x.CommercialDevDataID,
            AssetID = x?.DeviceID,
            InventoryNo = x?.InventoryNo,
            Description = x?.Description,
            OutAt = x?.OutDate,
            PriceListID = x?.PriceListID,
            ServiceTypeID = x?.ServiceTypeID,
            FinanceTypeID = x?.FinanceTypeID,
            WarrantyEndAt = x?.WarrantyEnd,
            WarrantyEndReminding = x?.IsWarrantyEndReminding,
            WarrantyEndRemindAt = x?.WarrantyEndRemindDate,
            MaintenanceEndAt = x?.MaintenanceEnd,
            MaintenanceEndReminding = x?.IsMaintenanceEndReminding,
            MaintenanceEndRemindAt = x?.MaintenanceEndRemindDate,
            MonthlyCosts = x?.MonthlyCosts,
            AssetNo = x?.AssetNo,
            ExternalNo = x?.ExternalNo,
            Asset_AssetName = x?.Device?.HostName,
            ServiceType_Name = x?.ServiceType?.ServiceTypeName,
            FinanceType_Name = x?.FinanceType?.FinanceTypeName,
        }).ToList();
        /// <summary>
        /// Uses the given record, or a new one, and overwrites its commercial fields. The nested
        /// procurement section is then applied to the same instance.
        /// </summary>
        public static CommercialDevData ToAssetCommercial(this AssetCommercialIOModel model, CommercialDevData commercialDevDataUpdate)
        {
            CommercialDevData commercialDevData = commercialDevDataUpdate ?? new CommercialDevData();
            // The record ID is kept unless the model supplies one.
            if (model.AssetCommercialDataID.HasValue) commercialDevData.CommercialDevDataID = model.AssetCommercialDataID.Value;
            // The device link is only replaced when an AssetID is present, so an update cannot
            // clear it through this path.
            if (model.AssetID.HasValue) commercialDevData.DeviceID = model.AssetID;
            commercialDevData.InventoryNo = model.InventoryNo;
            commercialDevData.Description = model.Description;
            commercialDevData.OutDate = model.OutAt;
            commercialDevData.PriceListID = model.PriceListID;
            commercialDevData.ServiceTypeID = model.ServiceTypeID;
            commercialDevData.FinanceTypeID = model.FinanceTypeID;
            commercialDevData.WarrantyEnd = model.WarrantyEndAt;
            commercialDevData.IsWarrantyEndReminding = model.WarrantyEndReminding;
            commercialDevData.WarrantyEndRemindDate = model.WarrantyEndRemindAt;
            commercialDevData.MaintenanceEnd = model.MaintenanceEndAt;
            commercialDevData.IsMaintenanceEndReminding = model.MaintenanceEndReminding;
            commercialDevData.MaintenanceEndRemindDate = model.MaintenanceEndRemindAt;
            commercialDevData.MonthlyCosts = model.MonthlyCosts;
            commercialDevData.AssetNo = model.AssetNo;
            commercialDevData.ExternalNo = model.ExternalNo;
            // Passed by ref so the procurement writer fills the same record that is returned; when
            // the section is null, procurement fields keep their previous values.
            if (model.AssetCommercialProcurementInfo != null) model.AssetCommercialProcurementInfo.ToAssetCommercial(ref commercialDevData);
            return commercialDevData;
        }
        #endregion
        #region AssetCommercialProcurementData
        /// <summary>
        /// Article_ArticleNo prefers the linked Article's number when that navigation is loaded and
        /// falls back to the stored ArticleNo otherwise. LockAutoTaxRate is true only for a stored
        /// true.
        /// </summary>
        public static AssetCommercialProcurementDataIOModel ToAssetCommercialProcurementDataIOModel(this CommercialDevData model) => new()
        {
            VendorID = model?.VendorID,
            VendorContactPersonID = model?.ContactPersonID,
            ArticleID = model?.ArticleID,
            Article_ArticleNo = model?.Article != null ? model?.Article?.ArticleNo : model?.ArticleNo,
            ManuPartNumber = model?.ManuPartNumber,
            PurchaseAt = model?.PurchaseDate,
            DeliveryDate = model?.DeliveryDate,
            PurchasePrice = model?.PurchasePrice,
            TaxRate = model?.TaxRate,
            LockAutoTaxRate = model != null && model.LockAutoTaxRate == true,
            OrderNumber = model?.OrderNumber,
            ExtOrderNumber = model?.ExtOrderNumber,
            PurchaseOrderID = model?.PurchaseOrderID,
            SaleOrderID = model?.SaleOrderID,
            SaleOrderNumber = model?.SaleOrderNumber,
            DeliveryNote = model?.DeliveryNote,
            InvoiceNo = model?.InvoiceNo,
            InvoiceAt = model?.InvoiceDate,
            Vendor_VendorName = model?.Vendor?.VendorNameShort,
            AgeInMonth = DataHelper.MonthDiff(DateTime.Now, model?.PurchaseDate)
        };
        /// <summary>
        /// Writes the procurement fields into the caller's record. Vendor_VendorName and AgeInMonth
        /// are derived on read and not written back.
        /// </summary>
        public static void ToAssetCommercial(this AssetCommercialProcurementDataIOModel model, ref CommercialDevData commercialDevData)
        {
            commercialDevData.VendorID = model.VendorID;
            commercialDevData.ContactPersonID = model.VendorContactPersonID;
            commercialDevData.ArticleID = model.ArticleID;
            // The display article number is stored in ArticleNo, next to ArticleID, so a later
            // read without a loaded Article returns it.
            commercialDevData.ArticleNo = model.Article_ArticleNo;
            commercialDevData.ManuPartNumber = model?.ManuPartNumber;
            commercialDevData.PurchaseDate = model?.PurchaseAt;
            commercialDevData.DeliveryDate = model?.DeliveryDate;
            commercialDevData.PurchasePrice = model?.PurchasePrice;
            commercialDevData.TaxRate = model?.TaxRate;
            // Only an explicit true locks the tax rate; false or null stores false.
            commercialDevData.LockAutoTaxRate = model != null && model?.LockAutoTaxRate == true;
            commercialDevData.OrderNumber = model?.OrderNumber;
            commercialDevData.ExtOrderNumber = model?.ExtOrderNumber;
            commercialDevData.PurchaseOrderID = model?.PurchaseOrderID;
            commercialDevData.SaleOrderID = model?.SaleOrderID;
            commercialDevData.SaleOrderNumber = model?.SaleOrderNumber;
            commercialDevData.DeliveryNote = model?.DeliveryNote;
            commercialDevData.InvoiceNo = model?.InvoiceNo;
            commercialDevData.InvoiceDate = model?.InvoiceAt;
        }
        #endregion

        #region FormFiles

        /// <summary>
        /// Each file gets the Directory of the first FormDir whose FormTypeID matches, or null when
        /// none matches, so duplicate FormDir entries for one type resolve to the first in the
        /// list.
        /// </summary>
        public static List<FormFileResponseModel> ToFormFileResponseModel(this List<FormFile> entity, List<FormDir> lstFormDir) => entity.Select(x => new FormFileResponseModel()
        {
            FormFileID = x.FormFileID,
            FormTypeID = x.FormTypeID,
            FileName = x.FileName,
            Description = x.Description,
            FileDescriptionForDisplay = x.Description == null || x.Description == string.Empty ? x.FileName : x.Description + " (" + x.FileName.GetStringByCharFROMLeft(".") + ")",
            Directory = lstFormDir.Where(item => item.FormTypeID == x.FormTypeID).FirstOrDefault()?.Directory
        }).ToList();
        #endregion

        #region UserDefInfosSetting
        /// <summary>
        /// Casts the stored table type to TypeOfTableUserDefInfos and stamps each entry with the
        /// same connection ID. ColumnSetting comes from the setting's own
        /// ToUserDefInfosSettingIOModel conversion.
        /// </summary>
        public static List<UserDefInfosIOModel> ToUserDefInfosIOModel(this List<UserDefInfosSetting> model, long connectionid) => model.Select(x => new UserDefInfosIOModel()
        {
            UserDefInfosTableType = (TypeOfTableUserDefInfos)x.UserDefInfosTableType,
            ConnectionID = connectionid,
            ColumnName = x.ColumnName,
            ColumnSetting = x.ToUserDefInfosSettingIOModel()
        }).ToList();
        /// <summary>
        /// Same wrapping for settings that are already IO models. The input object itself becomes
        /// ColumnSetting, so later changes to it show in the wrapper.
        /// </summary>
        public static List<UserDefInfosIOModel> ToUserDefInfosIOModel(this List<UserDefInfosSettingIOModel> model, long connectionid) => model.Select(x => new UserDefInfosIOModel()
        {
            UserDefInfosTableType = (TypeOfTableUserDefInfos)x.UserDefInfosTableType,
            ConnectionID = connectionid,
            ColumnName = x.ColumnName,
            ColumnSetting = x
        }).ToList();
        #endregion
    }
}
