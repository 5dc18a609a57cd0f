/*
 * Converts six hardware record types between their entities in Model.Entities.GenerateFromClassic
 * and the matching IOModel classes of this namespace, in both directions. Each type has four
 * extension methods: entity to IOModel, IOModel to entity, and the same two for List inputs. The
 * list methods project with Select and build the result with ToList. Every method creates new
 * objects and assigns each listed property from the same-named source property, with no lookup,
 * validation or recalculation, and no state is kept between calls. Single and list overloads share
 * a name, and the compiler picks one from the static type of the receiver.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// Extension-Methods for GenerateFromClassic
    /// </summary>
    public static partial class Extensions
    {

        /// <summary>
        /// ToHWCPUIOModel Extensions
        /// </summary>
        /// <param name="entity">A entity</param>
        /// <returns>IOModel</returns>
        public static HWCPUIOModel ToHWCPUIOModel(this Model.Entities.GenerateFromClassic.HWCPU entity)
        {
            // Builds the IOModel from one HWCPU entity by assigning all 35 properties by name,
            // with no conversion. Clock speeds, cache sizes and core counts pass through
            // unchanged, so any units or scaling stay whatever the entity holds. A null entity
            // throws NullReferenceException at the first property read, because an extension
            // method does not guard its receiver. A property present on both types but not listed
            // here keeps whatever the IOModel's parameterless constructor leaves. A new field
            // therefore has to be added here and in the three sibling CPU methods.
            return new HWCPUIOModel()
            {
                HWCPUID = entity.HWCPUID,
                DeviceID = entity.DeviceID,
                CPUID = entity.CPUID,
                CPUName = entity.CPUName,
                CurClockSpeed = entity.CurClockSpeed,
                MaxClockSpeed = entity.MaxClockSpeed,
                Voltage = entity.Voltage,
                ExtClock = entity.ExtClock,
                CacheSize = entity.CacheSize,
                L3CacheSize = entity.L3CacheSize,
                ProcessorID = entity.ProcessorID,
                ProcessorType = entity.ProcessorType,
                Revision = entity.Revision,
                SocketDesig = entity.SocketDesig,
                Descr = entity.Descr,
                Version = entity.Version,
                Status = entity.Status,
                Manufacturer = entity.Manufacturer,
                NumberOfCores = entity.NumberOfCores,
                NumberOfLogicalProcessors = entity.NumberOfLogicalProcessors,
                BogoMIPS = entity.BogoMIPS,
                Features = entity.Features,
                Implementier = entity.Implementier,
                Architecture = entity.Architecture,
                CPUVariant = entity.CPUVariant,
                CPUPart = entity.CPUPart,
                CPURevision = entity.CPURevision,
                Hardware = entity.Hardware,
                Serial = entity.Serial,
                VMMonitorModeExtensions = entity.VMMonitorModeExtensions,
                VirtualizationFirmwareEnabled = entity.VirtualizationFirmwareEnabled,
                SecondLevelAddressTranslationExt = entity.SecondLevelAddressTranslationExt,
                NumberOfFirestormCores = entity.NumberOfFirestormCores,
                NumberOfIcestormCores = entity.NumberOfIcestormCores,
                IsManualInput = entity.IsManualInput,
            };
        }

        /// <summary>
        /// ToHWCPU Extension
        /// </summary>
        /// <param name="model">A IOModel</param>
        /// <returns>Entity</returns>
        public static Model.Entities.GenerateFromClassic.HWCPU ToHWCPU(this HWCPUIOModel model)
        {
            // Mirror of ToHWCPUIOModel: the same 35 properties flow back from the IOModel into a
            // new HWCPU entity. An entity mapped to an IOModel and back therefore returns every
            // listed value unchanged. The result is always a fresh instance, never the entity that
            // was originally mapped. Its link to any earlier record lies only in the copied values
            // such as HWCPUID. A null model throws NullReferenceException.
            return new Model.Entities.GenerateFromClassic.HWCPU()
            {
                HWCPUID = model.HWCPUID,
                DeviceID = model.DeviceID,
                CPUID = model.CPUID,
                CPUName = model.CPUName,
                CurClockSpeed = model.CurClockSpeed,
                MaxClockSpeed = model.MaxClockSpeed,
                Voltage = model.Voltage,
                ExtClock = model.ExtClock,
                CacheSize = model.CacheSize,
                L3CacheSize = model.L3CacheSize,
                ProcessorID = model.ProcessorID,
                ProcessorType = model.ProcessorType,
                Revision = model.Revision,
                SocketDesig = model.SocketDesig,
                Descr = model.Descr,
                Version = model.Version,
                Status = model.Status,
                Manufacturer = model.Manufacturer,
                NumberOfCores = model.NumberOfCores,
                NumberOfLogicalProcessors = model.NumberOfLogicalProcessors,
                BogoMIPS = model.BogoMIPS,
                Features = model.Features,
                Implementier = model.Implementier,
                Architecture = model.Architecture,
                CPUVariant = model.CPUVariant,
                CPUPart = model.CPUPart,
                CPURevision = model.CPURevision,
                Hardware = model.Hardware,
                Serial = model.Serial,
                VMMonitorModeExtensions = model.VMMonitorModeExtensions,
                VirtualizationFirmwareEnabled = model.VirtualizationFirmwareEnabled,
                SecondLevelAddressTranslationExt = model.SecondLevelAddressTranslationExt,
                NumberOfFirestormCores = model.NumberOfFirestormCores,
                NumberOfIcestormCores = model.NumberOfIcestormCores,
                IsManualInput = model.IsManualInput
            };
        }

        /// <summary>
        /// ToHWCPUIOModel Extensions
        /// </summary>
        /// <param name="entity">A entity</param>
        /// <returns>IOModel</returns>
        public static List<HWCPUIOModel> ToHWCPUIOModel(this List<Model.Entities.GenerateFromClassic.HWCPU> entity)
        {
            // Maps a list element by element with the same 35 assignments as the single-entity
            // overload. They are written out again rather than calling that overload, so a change
            // to one mapping must be repeated here. Select keeps order and count, and ToList runs
            // the projection at once, giving a new list that later changes to the input list do
            // not affect. Three entities in yield three IOModels in the same positions, and an
            // empty list yields an empty list. A null list throws ArgumentNullException from
            // Select, and a null element throws NullReferenceException during ToList.
            return entity.Select(x => new HWCPUIOModel()
            {
                HWCPUID = x.HWCPUID,
                DeviceID = x.DeviceID,
                CPUID = x.CPUID,
                CPUName = x.CPUName,
                CurClockSpeed = x.CurClockSpeed,
                MaxClockSpeed = x.MaxClockSpeed,
                Voltage = x.Voltage,
                ExtClock = x.ExtClock,
                CacheSize = x.CacheSize,
                L3CacheSize = x.L3CacheSize,
                ProcessorID = x.ProcessorID,
                ProcessorType = x.ProcessorType,
                Revision = x.Revision,
                SocketDesig = x.SocketDesig,
                Descr = x.Descr,
                Version = x.Version,
                Status = x.Status,
                Manufacturer = x.Manufacturer,
                NumberOfCores = x.NumberOfCores,
                NumberOfLogicalProcessors = x.NumberOfLogicalProcessors,
                BogoMIPS = x.BogoMIPS,
                Features = x.Features,
                Implementier = x.Implementier,
                Architecture = x.Architecture,
                CPUVariant = x.CPUVariant,
                CPUPart = x.CPUPart,
                CPURevision = x.CPURevision,
                Hardware = x.Hardware,
                Serial = x.Serial,
                VMMonitorModeExtensions = x.VMMonitorModeExtensions,
                VirtualizationFirmwareEnabled = x.VirtualizationFirmwareEnabled,
                SecondLevelAddressTranslationExt = x.SecondLevelAddressTranslationExt,
                NumberOfFirestormCores = x.NumberOfFirestormCores,
                NumberOfIcestormCores = x.NumberOfIcestormCores,
                IsManualInput = x.IsManualInput
            }).ToList();
        }

        /// <summary>
        /// ToHWCPU Extension
        /// </summary>
        /// <param name="model">A IOModel</param>
        /// <returns>Entity</returns>
        public static List<Model.Entities.GenerateFromClassic.HWCPU> ToHWCPU(this List<HWCPUIOModel> model)
        {
            // Reverse of the list overload above: each HWCPUIOModel becomes a new HWCPU entity, in
            // input order. A list holding the same IOModel twice yields two separate entity
            // instances with equal values, both carrying the same HWCPUID, not one shared entity.
            // Because ToList evaluates eagerly, an exception from a null element means no list is
            // returned at all, not a partial one.
            return model.Select(x => new Model.Entities.GenerateFromClassic.HWCPU()
            {
                HWCPUID = x.HWCPUID,
                DeviceID = x.DeviceID,
                CPUID = x.CPUID,
                CPUName = x.CPUName,
                CurClockSpeed = x.CurClockSpeed,
                MaxClockSpeed = x.MaxClockSpeed,
                Voltage = x.Voltage,
                ExtClock = x.ExtClock,
                CacheSize = x.CacheSize,
                L3CacheSize = x.L3CacheSize,
                ProcessorID = x.ProcessorID,
                ProcessorType = x.ProcessorType,
                Revision = x.Revision,
                SocketDesig = x.SocketDesig,
                Descr = x.Descr,
                Version = x.Version,
                Status = x.Status,
                Manufacturer = x.Manufacturer,
                NumberOfCores = x.NumberOfCores,
                NumberOfLogicalProcessors = x.NumberOfLogicalProcessors,
                BogoMIPS = x.BogoMIPS,
                Features = x.Features,
                Implementier = x.Implementier,
                Architecture = x.Architecture,
                CPUVariant = x.CPUVariant,
                CPUPart = x.CPUPart,
                CPURevision = x.CPURevision,
                Hardware = x.Hardware,
                Serial = x.Serial,
                VMMonitorModeExtensions = x.VMMonitorModeExtensions,
                VirtualizationFirmwareEnabled = x.VirtualizationFirmwareEnabled,
                SecondLevelAddressTranslationExt = x.SecondLevelAddressTranslationExt,
                NumberOfFirestormCores = x.NumberOfFirestormCores,
                NumberOfIcestormCores = x.NumberOfIcestormCores,
                IsManualInput = x.IsManualInput
            }).ToList();
        }

        /// <summary>
        /// ToHWDeviceVMIOModel Extensions
        /// </summary>
        /// <param name="entity">A entity</param>
        /// <returns>IOModel</returns>
        public static HWDeviceVMIOModel ToHWDeviceVMIOModel(this Model.Entities.GenerateFromClassic.HWDeviceVM entity)
        {
            // Copies the 12 HWDeviceVM properties into a new IOModel. RAM, NumberOfCPU,
            // NumberOfCore and HDDMemoryInMByte pass as stored with no unit conversion, so the
            // IOModel reports the same numbers the entity holds. LastUpdate is copied as it is,
            // not set to the current time, so mapping a record does not mark it as updated. A null
            // entity throws NullReferenceException.
            return new HWDeviceVMIOModel()
            {
                HWDeviceVMID = entity.HWDeviceVMID,
                DeviceID = entity.DeviceID,
                VMName = entity.VMName,
                HostName = entity.HostName,
                Description = entity.Description,
                RAM = entity.RAM,
                NumberOfCPU = entity.NumberOfCPU,
                NumberOfCore = entity.NumberOfCore,
                HDDMemoryInMByte = entity.HDDMemoryInMByte,
                OS = entity.OS,
                IsPowerStateOnline = entity.IsPowerStateOnline,
                LastUpdate = entity.LastUpdate,
            };
        }

        /// <summary>
        /// ToHWDeviceVM Extension
        /// </summary>
        /// <param name="model">A IOModel</param>
        /// <returns>Entity</returns>
        public static Model.Entities.GenerateFromClassic.HWDeviceVM ToHWDeviceVM(this HWDeviceVMIOModel model)
        {
            // Builds a new HWDeviceVM entity from an IOModel with the same 12 assignments as the
            // forward mapping. IsPowerStateOnline and LastUpdate are taken straight from the
            // IOModel, so the entity receives exactly what the IOModel holds. Nothing here checks
            // those values against each other or against DeviceID.
            return new Model.Entities.GenerateFromClassic.HWDeviceVM()
            {
                HWDeviceVMID = model.HWDeviceVMID,
                DeviceID = model.DeviceID,
                VMName = model.VMName,
                HostName = model.HostName,
                Description = model.Description,
                RAM = model.RAM,
                NumberOfCPU = model.NumberOfCPU,
                NumberOfCore = model.NumberOfCore,
                HDDMemoryInMByte = model.HDDMemoryInMByte,
                OS = model.OS,
                IsPowerStateOnline = model.IsPowerStateOnline,
                LastUpdate = model.LastUpdate,
            };
        }

        /// <summary>
        /// ToHWDeviceVMIOModel Extensions
        /// </summary>
        /// <param name="entity">A entity</param>
        /// <returns>IOModel</returns>
        public static List<HWDeviceVMIOModel> ToHWDeviceVMIOModel(this List<Model.Entities.GenerateFromClassic.HWDeviceVM> entity)
        {
            // List form of the VM mapping: each element goes through the same 12 assignments, and
            // ToList builds the result at once. For example, two VMs with DeviceID 5 and 7 give a
            // two-item list whose first item has DeviceID 5 and whose second has 7. An empty input
            // gives an empty list. A null input throws ArgumentNullException, and a null element
            // throws NullReferenceException.
            return entity.Select(x => new HWDeviceVMIOModel()
            {
                HWDeviceVMID = x.HWDeviceVMID,
                DeviceID = x.DeviceID,
                VMName = x.VMName,
                HostName = x.HostName,
                Description = x.Description,
                RAM = x.RAM,
                NumberOfCPU = x.NumberOfCPU,
                NumberOfCore = x.NumberOfCore,
                HDDMemoryInMByte = x.HDDMemoryInMByte,
                OS = x.OS,
                IsPowerStateOnline = x.IsPowerStateOnline,
                LastUpdate = x.LastUpdate,
            }).ToList();
        }

        /// <summary>
        /// ToHWDeviceVM Extension
        /// </summary>
        /// <param name="model">A IOModel</param>
        /// <returns>Entity</returns>
        public static List<Model.Entities.GenerateFromClassic.HWDeviceVM> ToHWDeviceVM(this List<HWDeviceVMIOModel> model)
        {
            // Turns each VM IOModel into a new entity, keeping order and count. The input list is
            // only read, never modified, and the returned list is separate from it. Adding to or
            // clearing the input afterwards leaves the result unchanged.
            return model.Select(x => new Model.Entities.GenerateFromClassic.HWDeviceVM()
            {
                HWDeviceVMID = x.HWDeviceVMID,
                DeviceID = x.DeviceID,
                VMName = x.VMName,
                HostName = x.HostName,
                Description = x.Description,
                RAM = x.RAM,
                NumberOfCPU = x.NumberOfCPU,
                NumberOfCore = x.NumberOfCore,
                HDDMemoryInMByte = x.HDDMemoryInMByte,
                OS = x.OS,
                IsPowerStateOnline = x.IsPowerStateOnline,
                LastUpdate = x.LastUpdate,
            }).ToList();
        }

        /// <summary>
        /// ToHWHistorieIOModel Extensions
        /// </summary>
        /// <param name="entity">A entity</param>
        /// <returns>IOModel</returns>
        public static HWHistorieIOModel ToHWHistorieIOModel(this Model.Entities.GenerateFromClassic.HWHistorie entity)
        {
            // Copies the 8 properties of a HWHistorie entity into an IOModel. ValueBefore and
            // ValueNew keep their own slots and are neither swapped nor compared. HistorieStatus
            // and Checkdate pass through unchanged, so no status is worked out here from the two
            // values.
            return new HWHistorieIOModel()
            {
                HWHistorieID = entity.HWHistorieID,
                DeviceID = entity.DeviceID,
                HWName = entity.HWName,
                HWProperty = entity.HWProperty,
                ValueNew = entity.ValueNew,
                ValueBefore = entity.ValueBefore,
                HistorieStatus = entity.HistorieStatus,
                Checkdate = entity.Checkdate,
            };
        }

        /// <summary>
        /// ToHWHistorie Extension
        /// </summary>
        /// <param name="model">A IOModel</param>
        /// <returns>Entity</returns>
        public static Model.Entities.GenerateFromClassic.HWHistorie ToHWHistorie(this HWHistorieIOModel model)
        {
            // Reverse mapping for a history record, assigning the same 8 properties to a new
            // HWHistorie entity. ValueBefore and ValueNew are set independently, so an IOModel
            // whose two values are equal still produces an entity. Nothing here drops history
            // records whose value did not change.
            return new Model.Entities.GenerateFromClassic.HWHistorie()
            {
                HWHistorieID = model.HWHistorieID,
                DeviceID = model.DeviceID,
                HWName = model.HWName,
                HWProperty = model.HWProperty,
                ValueNew = model.ValueNew,
                ValueBefore = model.ValueBefore,
                HistorieStatus = model.HistorieStatus,
                Checkdate = model.Checkdate
            };
        }

        /// <summary>
        /// ToHWHistorieIOModel Extensions
        /// </summary>
        /// <param name="entity">A entity</param>
        /// <returns>IOModel</returns>
        public static List<HWHistorieIOModel> ToHWHistorieIOModel(this List<Model.Entities.GenerateFromClassic.HWHistorie> entity)
        {
            // List form of the history mapping. Select keeps input order and no sorting is
            // applied: a list already sorted by Checkdate stays sorted, and an unsorted one stays
            // unsorted. ToList evaluates eagerly, and a null list or null element throws as in the
            // other list overloads.
            return entity.Select(x => new HWHistorieIOModel()
            {
                HWHistorieID = x.HWHistorieID,
                DeviceID = x.DeviceID,
                HWName = x.HWName,
                HWProperty = x.HWProperty,
                ValueNew = x.ValueNew,
                ValueBefore = x.ValueBefore,
                HistorieStatus = x.HistorieStatus,
                Checkdate = x.Checkdate,
            }).ToList();
        }

        /// <summary>
        /// ToHWHistorie Extension
        /// </summary>
        /// <param name="model">A IOModel</param>
        /// <returns>Entity</returns>
        public static List<Model.Entities.GenerateFromClassic.HWHistorie> ToHWHistorie(this List<HWHistorieIOModel> model)
        {
            // Turns each history IOModel into a new entity in input order. Duplicates are not
            // merged: two IOModels with the same HWHistorieID yield two entities with that ID.
            return model.Select(x => new Model.Entities.GenerateFromClassic.HWHistorie()
            {
                HWHistorieID = x.HWHistorieID,
                DeviceID = x.DeviceID,
                HWName = x.HWName,
                HWProperty = x.HWProperty,
                ValueNew = x.ValueNew,
                ValueBefore = x.ValueBefore,
                HistorieStatus = x.HistorieStatus,
                Checkdate = x.Checkdate
            }).ToList();
        }

        /// <summary>
        /// ToHWLogicalDiskIOModel Extensions
        /// </summary>
        /// <param name="entity">A entity</param>
        /// <returns>IOModel</returns>
        public static HWLogicalDiskIOModel ToHWLogicalDiskIOModel(this Model.Entities.GenerateFromClassic.HWLogicalDisk entity)
        {
            // Copies the 21 HWLogicalDisk properties into an IOModel. PercentUsage and
            // PercentAvailable are carried as stored, not worked out here from Capacity, CapUsage
            // or CapAvailable. For example, Capacity 500 and CapUsage 125 do not set PercentUsage
            // to 25 in this method, so a caller that changes a capacity value must update the
            // percentages itself. Unit is copied with the capacity values, which only keep their
            // meaning together with it. The BitLocker properties pass through like any other
            // field.
            return new HWLogicalDiskIOModel()
            {
                HWLogicalDiskID = entity.HWLogicalDiskID,
                DeviceID = entity.DeviceID,
                Mounted = entity.Mounted,
                LogName = entity.LogName,
                FileSystem = entity.FileSystem,
                Capacity = entity.Capacity,
                Unit = entity.Unit,
                CapUsage = entity.CapUsage,
                PercentUsage = entity.PercentUsage,
                CapAvailable = entity.CapAvailable,
                PercentAvailable = entity.PercentAvailable,
                VolumeLabel = entity.VolumeLabel,
                VolumeSerialNumber = entity.VolumeSerialNumber,
                BitLocker = entity.BitLocker,
                BitLockerInitializedForProtection = entity.BitLockerInitializedForProtection,
                BitLockerEncryptionMethod = entity.BitLockerEncryptionMethod,
                BitLockerConversionStatus = entity.BitLockerConversionStatus,
                BitLockerPersistentVolumeID = entity.BitLockerPersistentVolumeID,
                BitLockerVolumeType = entity.BitLockerVolumeType,
                BitLockerVolumeKeyProtectorID = entity.BitLockerVolumeKeyProtectorID,
                BitLockerNumericalPassword = entity.BitLockerNumericalPassword,
            };
        }

        /// <summary>
        /// ToHWLogicalDisk Extension
        /// </summary>
        /// <param name="model">A IOModel</param>
        /// <returns>Entity</returns>
        public static Model.Entities.GenerateFromClassic.HWLogicalDisk ToHWLogicalDisk(this HWLogicalDiskIOModel model)
        {
            // Reverse mapping for a logical disk, with the same 21 assignments into a new entity.
            // Values are not checked against each other. An IOModel whose CapUsage exceeds
            // Capacity, or whose PercentUsage and PercentAvailable do not add up, becomes an
            // entity with those same values.
            return new Model.Entities.GenerateFromClassic.HWLogicalDisk()
            {
                HWLogicalDiskID = model.HWLogicalDiskID,
                DeviceID = model.DeviceID,
                Mounted = model.Mounted,
                LogName = model.LogName,
                FileSystem = model.FileSystem,
                Capacity = model.Capacity,
                Unit = model.Unit,
                CapUsage = model.CapUsage,
                PercentUsage = model.PercentUsage,
                CapAvailable = model.CapAvailable,
                PercentAvailable = model.PercentAvailable,
                VolumeLabel = model.VolumeLabel,
                VolumeSerialNumber = model.VolumeSerialNumber,
                BitLocker = model.BitLocker,
                BitLockerInitializedForProtection = model.BitLockerInitializedForProtection,
                BitLockerEncryptionMethod = model.BitLockerEncryptionMethod,
                BitLockerConversionStatus = model.BitLockerConversionStatus,
                BitLockerPersistentVolumeID = model.BitLockerPersistentVolumeID,
                BitLockerVolumeType = model.BitLockerVolumeType,
                BitLockerVolumeKeyProtectorID = model.BitLockerVolumeKeyProtectorID,
                BitLockerNumericalPassword = model.BitLockerNumericalPassword
            };
        }

        /// <summary>
        /// ToHWLogicalDiskIOModel Extensions
        /// </summary>
        /// <param name="entity">A entity</param>
        /// <returns>IOModel</returns>
        public static List<HWLogicalDiskIOModel> ToHWLogicalDiskIOModel(this List<Model.Entities.GenerateFromClassic.HWLogicalDisk> entity)
        {
            // List form of the logical disk mapping. It repeats the 21 assignments for each
            // element rather than calling the single overload, so both must be edited together.
            // Order and count follow the input: disks in positions 0 to 2 become IOModels in
            // positions 0 to 2, and an empty input gives an empty output.
            return entity.Select(x => new HWLogicalDiskIOModel()
            {
                HWLogicalDiskID = x.HWLogicalDiskID,
                DeviceID = x.DeviceID,
                Mounted = x.Mounted,
                LogName = x.LogName,
                FileSystem = x.FileSystem,
                Capacity = x.Capacity,
                Unit = x.Unit,
                CapUsage = x.CapUsage,
                PercentUsage = x.PercentUsage,
                CapAvailable = x.CapAvailable,
                PercentAvailable = x.PercentAvailable,
                VolumeLabel = x.VolumeLabel,
                VolumeSerialNumber = x.VolumeSerialNumber,
                BitLocker = x.BitLocker,
                BitLockerInitializedForProtection = x.BitLockerInitializedForProtection,
                BitLockerEncryptionMethod = x.BitLockerEncryptionMethod,
                BitLockerConversionStatus = x.BitLockerConversionStatus,
                BitLockerPersistentVolumeID = x.BitLockerPersistentVolumeID,
                BitLockerVolumeType = x.BitLockerVolumeType,
                BitLockerVolumeKeyProtectorID = x.BitLockerVolumeKeyProtectorID,
                BitLockerNumericalPassword = x.BitLockerNumericalPassword,
            }).ToList();
        }

        /// <summary>
        /// ToHWLogicalDisk Extension
        /// </summary>
        /// <param name="model">A IOModel</param>
        /// <returns>Entity</returns>
        public static List<Model.Entities.GenerateFromClassic.HWLogicalDisk> ToHWLogicalDisk(this List<HWLogicalDiskIOModel> model)
        {
            // Turns each disk IOModel into a new entity, in order. ToList runs at once, so a
            // NullReferenceException from a null element ends the whole call without a partial
            // list.
            return model.Select(x => new Model.Entities.GenerateFromClassic.HWLogicalDisk()
            {
                HWLogicalDiskID = x.HWLogicalDiskID,
                DeviceID = x.DeviceID,
                Mounted = x.Mounted,
                LogName = x.LogName,
                FileSystem = x.FileSystem,
                Capacity = x.Capacity,
                Unit = x.Unit,
                CapUsage = x.CapUsage,
                PercentUsage = x.PercentUsage,
                CapAvailable = x.CapAvailable,
                PercentAvailable = x.PercentAvailable,
                VolumeLabel = x.VolumeLabel,
                VolumeSerialNumber = x.VolumeSerialNumber,
                BitLocker = x.BitLocker,
                BitLockerInitializedForProtection = x.BitLockerInitializedForProtection,
                BitLockerEncryptionMethod = x.BitLockerEncryptionMethod,
                BitLockerConversionStatus = x.BitLockerConversionStatus,
                BitLockerPersistentVolumeID = x.BitLockerPersistentVolumeID,
                BitLockerVolumeType = x.BitLockerVolumeType,
                BitLockerVolumeKeyProtectorID = x.BitLockerVolumeKeyProtectorID,
                BitLockerNumericalPassword = x.BitLockerNumericalPassword
            }).ToList();
        }

        /// <summary>
        /// ToHWMobileCameraIOModel Extensions
        /// </summary>
        /// <param name="entity">A entity</param>
        /// <returns>IOModel</returns>
        public static HWMobileCameraIOModel ToHWMobileCameraIOModel(this Model.Entities.GenerateFromClassic.HWMobileCamera entity)
        {
            // Copies the 11 HWMobileCamera properties into an IOModel. MegaPixel is carried as
            // stored, not computed from PictureSize. LastUpdate, LastUpdateUser and
            // LastUpdateLogOnUser pass through unchanged, so mapping neither records a new time
            // nor changes the recorded user.
            return new HWMobileCameraIOModel()
            {
                HWMobileCameraID = entity.HWMobileCameraID,
                DeviceID = entity.DeviceID,
                PictureSize = entity.PictureSize,
                MegaPixel = entity.MegaPixel,
                PreviewSize = entity.PreviewSize,
                PictureFormat = entity.PictureFormat,
                MaxZoom = entity.MaxZoom,
                IsManualInput = entity.IsManualInput,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
            };
        }

        /// <summary>
        /// ToHWMobileCamera Extension
        /// </summary>
        /// <param name="model">A IOModel</param>
        /// <returns>Entity</returns>
        public static Model.Entities.GenerateFromClassic.HWMobileCamera ToHWMobileCamera(this HWMobileCameraIOModel model)
        {
            // Reverse mapping for a camera, with the same 11 assignments into a new entity. The
            // three LastUpdate fields come from the IOModel. Any setting of a new time or user
            // must happen on the IOModel before this call or on the entity after it.
            return new Model.Entities.GenerateFromClassic.HWMobileCamera()
            {
                HWMobileCameraID = model.HWMobileCameraID,
                DeviceID = model.DeviceID,
                PictureSize = model.PictureSize,
                MegaPixel = model.MegaPixel,
                PreviewSize = model.PreviewSize,
                PictureFormat = model.PictureFormat,
                MaxZoom = model.MaxZoom,
                IsManualInput = model.IsManualInput,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser
            };
        }

        /// <summary>
        /// ToHWMobileCameraIOModel Extensions
        /// </summary>
        /// <param name="entity">A entity</param>
        /// <returns>IOModel</returns>
        public static List<HWMobileCameraIOModel> ToHWMobileCameraIOModel(this List<Model.Entities.GenerateFromClassic.HWMobileCamera> entity)
        {
            // List form of the camera mapping, with the same 11 assignments per element, eager
            // evaluation through ToList and input order kept. A null list throws
            // ArgumentNullException, and a null element throws NullReferenceException.
            return entity.Select(x => new HWMobileCameraIOModel()
            {
                HWMobileCameraID = x.HWMobileCameraID,
                DeviceID = x.DeviceID,
                PictureSize = x.PictureSize,
                MegaPixel = x.MegaPixel,
                PreviewSize = x.PreviewSize,
                PictureFormat = x.PictureFormat,
                MaxZoom = x.MaxZoom,
                IsManualInput = x.IsManualInput,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            }).ToList();
        }

        /// <summary>
        /// ToHWMobileCamera Extension
        /// </summary>
        /// <param name="model">A IOModel</param>
        /// <returns>Entity</returns>
        public static List<Model.Entities.GenerateFromClassic.HWMobileCamera> ToHWMobileCamera(this List<HWMobileCameraIOModel> model)
        {
            // Turns each camera IOModel into a new entity, in input order. An empty input list
            // gives an empty, non-null result list.
            return model.Select(x => new Model.Entities.GenerateFromClassic.HWMobileCamera()
            {
                HWMobileCameraID = x.HWMobileCameraID,
                DeviceID = x.DeviceID,
                PictureSize = x.PictureSize,
                MegaPixel = x.MegaPixel,
                PreviewSize = x.PreviewSize,
                PictureFormat = x.PictureFormat,
                MaxZoom = x.MaxZoom,
                IsManualInput = x.IsManualInput,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            }).ToList();
        }

        /// <summary>
        /// ToHWMobileDisplayIOModel Extensions
        /// </summary>
        /// <param name="entity">A entity</param>
        /// <returns>IOModel</returns>
        public static HWMobileDisplayIOModel ToHWMobileDisplayIOModel(this Model.Entities.GenerateFromClassic.HWMobileDisplay entity)
        {
            // Copies the 13 HWMobileDisplay properties into an IOModel. PixelPerInchX and
            // PixelPerInchY are assigned separately, not derived from Resolution or ScreenSize.
            // DesityDPI, LogicalDensity and FontScalingFactor pass through unchanged, so no
            // density is recalculated here.
            return new HWMobileDisplayIOModel()
            {
                HWMobileDisplayID = entity.HWMobileDisplayID,
                DeviceID = entity.DeviceID,
                ScreenSize = entity.ScreenSize,
                Resolution = entity.Resolution,
                DesityDPI = entity.DesityDPI,
                LogicalDensity = entity.LogicalDensity,
                FontScalingFactor = entity.FontScalingFactor,
                PixelPerInchX = entity.PixelPerInchX,
                PixelPerInchY = entity.PixelPerInchY,
                IsManualInput = entity.IsManualInput,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
            };
        }

        /// <summary>
        /// ToHWMobileDisplay Extension
        /// </summary>
        /// <param name="model">A IOModel</param>
        /// <returns>Entity</returns>
        public static Model.Entities.GenerateFromClassic.HWMobileDisplay ToHWMobileDisplay(this HWMobileDisplayIOModel model)
        {
            // Reverse mapping for a display, with the same 13 assignments into a new entity. The X
            // and Y pixel densities are copied independently, so PixelPerInchX 400 and
            // PixelPerInchY 401 in the IOModel give an entity with exactly those two values.
            return new Model.Entities.GenerateFromClassic.HWMobileDisplay()
            {
                HWMobileDisplayID = model.HWMobileDisplayID,
                DeviceID = model.DeviceID,
                ScreenSize = model.ScreenSize,
                Resolution = model.Resolution,
                DesityDPI = model.DesityDPI,
                LogicalDensity = model.LogicalDensity,
                FontScalingFactor = model.FontScalingFactor,
                PixelPerInchX = model.PixelPerInchX,
                PixelPerInchY = model.PixelPerInchY,
                IsManualInput = model.IsManualInput,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser
            };
        }

        /// <summary>
        /// ToHWMobileDisplayIOModel Extensions
        /// </summary>
        /// <param name="entity">A entity</param>
        /// <returns>IOModel</returns>
        public static List<HWMobileDisplayIOModel> ToHWMobileDisplayIOModel(this List<Model.Entities.GenerateFromClassic.HWMobileDisplay> entity)
        {
            // List form of the display mapping: each element gets the same 13 assignments, and
            // order and count follow the input. ToList builds the result immediately, so later
            // changes to the input list do not reach it.
            return entity.Select(x => new HWMobileDisplayIOModel()
            {
                HWMobileDisplayID = x.HWMobileDisplayID,
                DeviceID = x.DeviceID,
                ScreenSize = x.ScreenSize,
                Resolution = x.Resolution,
                DesityDPI = x.DesityDPI,
                LogicalDensity = x.LogicalDensity,
                FontScalingFactor = x.FontScalingFactor,
                PixelPerInchX = x.PixelPerInchX,
                PixelPerInchY = x.PixelPerInchY,
                IsManualInput = x.IsManualInput,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            }).ToList();
        }

        /// <summary>
        /// ToHWMobileDisplay Extension
        /// </summary>
        /// <param name="model">A IOModel</param>
        /// <returns>Entity</returns>
        public static List<Model.Entities.GenerateFromClassic.HWMobileDisplay> ToHWMobileDisplay(this List<HWMobileDisplayIOModel> model)
        {
            // Turns each display IOModel into a new entity, in input order. Like the other list
            // overloads, it repeats the single-element initializer instead of calling it. A
            // property added to HWMobileDisplay must therefore be added to all four display
            // methods, or it keeps its default here.
            return model.Select(x => new Model.Entities.GenerateFromClassic.HWMobileDisplay()
            {
                HWMobileDisplayID = x.HWMobileDisplayID,
                DeviceID = x.DeviceID,
                ScreenSize = x.ScreenSize,
                Resolution = x.Resolution,
                DesityDPI = x.DesityDPI,
                LogicalDensity = x.LogicalDensity,
                FontScalingFactor = x.FontScalingFactor,
                PixelPerInchX = x.PixelPerInchX,
                PixelPerInchY = x.PixelPerInchY,
                IsManualInput = x.IsManualInput,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser
            }).ToList();
        }
    }
}
