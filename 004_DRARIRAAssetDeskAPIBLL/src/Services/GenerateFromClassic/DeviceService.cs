/*
 * Provides the device operations of the asset service: paged and single reads, saving one device,
 * deleting, bulk creation from dialog rows and a selection list filled by a stored procedure. Each
 * method reads through the injected repositories and wraps its result in a JsonResponse. Saving
 * one device and bulk creation also attach each device to the log group tree through the log group
 * service. Bulk creation runs in two passes over the same rows: the first resolves device groups
 * and reserves inventory numbers per device type, and the second creates the device, commercial
 * and log group records that use those results.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Tree;
using DRARIRA.AssetDesk.API.BLL.Public;
using DRARIRA.AssetDesk.API.BLL.Resources;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.CommonFunct.Classes;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    //Devices szolgáltatása
    public class DeviceService : IDeviceService, IScopedDependency
    {
        /// <summary>
        /// Repositories and services are supplied by the container for each scope; the service
        /// keeps no other state between calls.
        /// </summary>
        private readonly IRepository<Device> _deviceRepository;
        private readonly IRepository<DeviceType> _deviceTypeRepository;
        private readonly IRepository<LogGroup> _logGroupRepository;
        private readonly IRepository<CommercialDevData> _commercialDataRepository;
        private readonly ICurrentContextService _currentContextService;
        private readonly ILogGroupService _logGroupService;
        private readonly IAssetNumberService _assetnumberService;

        public DeviceService(
            IRepository<Device> deviceRepository,
            IRepository<DeviceType> deviceTypeRepository,
            IRepository<LogGroup> logGroupRepository,
            IRepository<CommercialDevData> commercialDataRepository,
            ICurrentContextService currentContextService,
            ILogGroupService logGroupService,
            IAssetNumberService assetNumberService)
        {
            _deviceRepository = deviceRepository;
            _deviceTypeRepository = deviceTypeRepository;
            _logGroupRepository = logGroupRepository;
            _commercialDataRepository = commercialDataRepository;
            _currentContextService = currentContextService;
            _logGroupService = logGroupService;
            _assetnumberService = assetNumberService;
        }

        /// <summary>
        /// A pageSize of -1 means no paging: every device is returned and the response reports
        /// PageIndex 0 with PageSize equal to the total.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex = 0, int pageSize = -1)
        {
            var query = _deviceRepository.GetAsync(x => true, cancellationToken); // Query
            // The filter accepts every row, so total is the full device count, taken before Skip
            // and Take are applied.
            int total = query.Count(); // Filtered items count (before paging/sorting)

            //Oldal lekérése
            var list = pageSize == -1 ? await query.ToListAsync() : await query.OrderBy(x => x.DeviceID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
            return pageSize == -1 ? new JsonResponse { IsSuccess = true, Data = list.ToDeviceIOModel(), PageIndex = 0, PageSize = total, TotalCount = total }
                                  : new JsonResponse { IsSuccess = true, Data = list.ToDeviceIOModel(), PageIndex = pageIndex, PageSize = pageSize, TotalCount = total };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // An unknown id is not an error: the response is successful with null Data.
                var item = await _deviceRepository.GetAsync(x => x.DeviceID == id, cancellationToken).FirstOrDefaultAsync();
                var data = item?.ToDeviceIOModel();
                return new JsonResponse { IsSuccess = true, Data = data };

            }
            catch (Exception ex)
            {
                // Any exception during the lookup or mapping becomes a failed response carrying
                // ErrorCodes.Service and the exception message.
                return new JsonResponse { IsSuccess = false, ErrorCode = ErrorCodes.Service, Message = ex.Message };
            }
        }

        /// <summary>
        /// Returns the saved DeviceID, or null Data when model is null, in which case nothing is
        /// written.
        /// </summary>
        public async Task<JsonResponse> StoreAsync(DeviceIOModel model, bool addToNotAssigned, CancellationToken cancellationToken)
        {
            //Eszköz mentése adatbázisba

            var device = model?.ToDevice();
            var curUserName = _currentContextService.GetCurrentUserName();

            if (device != null)
            {
                device.LastUpdate = DateTime.Now;
                device.LastUpdateUser = curUserName;
                device.LastUpdateLogOnUser = curUserName;
                // A stored life status of 0 is treated as unset and replaced by Active, so an
                // existing device saved with 0 is also switched to Active.
                if (device.AssetLifeStatus == 0) device.AssetLifeStatus = (int)DeviceLifeStatus.Active;

                // Only a new device, one with an ID of zero or below, receives creation stamps;
                // for an existing one the stored creation values are not set here.
                if (device.DeviceID <= 0)
                {
                    device.CreateDate = DateTime.Now;
                    device.CreateUser = curUserName;
                    device.CreateLogOnUser = curUserName;
                };

                await _deviceRepository.UpdateAsync(device, cancellationToken, true);
            }

            //Naplócsoport mentése adatbázisba ha hozzáadjuk a nem kiadott csoporthoz
            if (device != null && (addToNotAssigned || model?.ParentTreeNodeIDForNewDevice != null))
            {
                var deviceType = await _deviceTypeRepository.GetAsync(x => x.DeviceTypeID == device.DeviceTypeID, cancellationToken).FirstOrDefaultAsync();
                // An existing Device node for this device is looked up so that its LogGroupID is
                // passed on below; without one the ID stays at the default.
                var deviceGroup = await _logGroupRepository.GetAsync(x => x.RefType == (int)TreeNodeRef.Device && x.RefID == device.DeviceID, cancellationToken).FirstOrDefaultAsync();

                // With no parent given, the node goes under the first log group of type
                // TreeRootInventory; if no such group exists the parent stays null and no node is
                // stored.
                if (model?.ParentTreeNodeIDForNewDevice == null && model != null)
                {
                    var logGroupOfClassDevices = await _logGroupRepository.GetAsync(x => x.RefType == (int)TreeNodeRef.TreeRootInventory, cancellationToken).FirstOrDefaultAsync();
                    model.ParentTreeNodeIDForNewDevice = logGroupOfClassDevices?.LogGroupID;
                }

                // The node is written only when the device type is found, because its
                // DeviceGroupID fills RefSubGrouptype.
                if (deviceType != null && model?.ParentTreeNodeIDForNewDevice != null)
                {
                    var logGroupModel = new LogGroupIOModel
                    {
                        ParentLogGroupID = model?.ParentTreeNodeIDForNewDevice,
                        LogGroupID = deviceGroup is null ? default : deviceGroup.LogGroupID,
                        RefType = (int)TreeNodeRef.Device,
                        RefID = device?.DeviceID,
                        RefSubtype = device?.DeviceTypeID,
                        RefSubGrouptype = deviceType?.DeviceGroupID,
                        CanDelete = true,
                        GroupName = device?.HostName ?? "Unknown",
                        HasChild = false,
                        IsLocked = false,
                        RefStatus = (int)DeviceStatus.Active,
                        DevicePercent = 100
                    };
                    // A null second argument is passed here, whereas bulk creation passes the
                    // row's cost center.
                    await _logGroupService.StoreAsync(logGroupModel, null, cancellationToken);
                }
            }

            return new JsonResponse { IsSuccess = true, Data = device?.DeviceID };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Unlike the read methods, this has no try/catch, so repository exceptions reach the
            // caller.
            await _deviceRepository.DeleteAsync(x => x.DeviceID == id, cancellationToken, true);
            return new JsonResponse { IsSuccess = true };
        }

        public async Task<JsonResponse> AddNewDevice(List<NewDeviceDialogDataModel> lstModel, CancellationToken cancellationToken)
        {
            try
            {
                // A null list returns success with no work done; an empty list passes both loops
                // and then fails at lstModel[0], which the catch turns into a failed response.
                if (lstModel == null)
                    return new JsonResponse { IsSuccess = true };

                // The duplicate check runs only when the first row's DeviceGroupID is 1 or 2, and
                // then it checks every row's name.
                var deviceId = lstModel?.Select(x => x.DeviceGroupID).FirstOrDefault();
                if (deviceId == 1 || deviceId == 2)
                {
                    var lstDeviceGroupID = new List<int> { 1, 2 };
                    var names = lstModel?.Select(x => x.ObjectName).ToList() ?? new List<string>();
                    // A name counts as taken only when an active device has it and that device's
                    // type belongs to group 1 or 2.
                    var resultExists = await _deviceRepository.GetAsync(x => names.Contains(x.HostName) && x.AssetLifeStatus == (int)DeviceLifeStatus.Active, cancellationToken)
                        .Include(x => x.DeviceType)
                        .Where(x => x.DeviceType != null && lstDeviceGroupID.Contains(x.DeviceType.DeviceGroupID))
                        .Select(x => x.HostName).ToListAsync();
                    if (resultExists.Any())
                        return new JsonResponse
                        {
                            IsSuccess = false,
                            ErrorCode = ErrorCodes.DuplicatedDeviceCreation,
                            Message = string.Format(LocalizationRESX.DuplicatePCServerSNMP, string.Join(',', new string[] { resultExists.FirstOrDefault() }))
                        };
                }

                var curUser = _currentContextService.GetCurrentUserName();
                // All three dictionaries are keyed by DeviceTypeID: lstInvNum holds the reserved
                // inventory numbers, lstDeviceType caches the group found for a type, and
                // lstCounter holds the next unused index into that type's numbers.
                var lstInvNum = new Dictionary<int, List<string>>();
                var lstDeviceType = new Dictionary<int, int?>();
                var lstCounter = new Dictionary<int, int>();

                foreach (var item in lstModel)
                {
                    if (item?.DeviceTypeID != null)
                    {
                        // A missing DeviceGroupID is filled from the device type, with one query
                        // per distinct type; a type that is not found is cached as null and then
                        // fills every later row of that type with null.
                        if (item?.DeviceGroupID == null && item.DeviceTypeID != null)
                        {
                            if (!lstDeviceType.ContainsKey(item.DeviceTypeID.Value))
                            {
                                var deviceGroupID = await _deviceTypeRepository.GetAsync(x => x.DeviceTypeID == item.DeviceTypeID, cancellationToken).FirstOrDefaultAsync();
                                item.DeviceGroupID = deviceGroupID?.DeviceGroupID;
                                lstDeviceType.Add(item.DeviceTypeID ?? 0, deviceGroupID?.DeviceGroupID);
                            }
                            else item.DeviceGroupID = lstDeviceType[item.DeviceTypeID ?? 0];
                        }

                        // Numbers are reserved once per device type, on the first row of that type
                        // that does not use the number generator.
                        if (item != null && !item.NameByNumberGenerator && item.DeviceTypeID != null && !lstInvNum.ContainsKey(item.DeviceTypeID ?? 0))
                        {
                            // cnt counts every row of the type, whether or not it uses the
                            // generator; for example three rows of type 5 ask for three numbers in
                            // a single call.
                            var cnt = lstModel.Count(x => x.DeviceTypeID == item.DeviceTypeID);
                            var generatedAssetNum = await _assetnumberService.GetNewAssetNumber(TypeOfAssetNumber.DeviceInventoryNumber, cancellationToken, cnt, item.DeviceGroupID, item.DeviceTypeID);
                            // Data is round-tripped through JSON to turn it into a List<string>; a
                            // null service result stores null, and the second pass then skips
                            // numbering for that type.
                            lstInvNum.Add(item.DeviceTypeID ?? 0, generatedAssetNum != null ? JsonConvert.DeserializeObject<List<string>>(JsonConvert.SerializeObject(generatedAssetNum.Data)) : null);
                            lstCounter.Add(item.DeviceTypeID ?? 0, 0);
                        }
                    }
                }

                // Each row with a DeviceTypeID creates a device, its commercial record and
                // optionally a log group node, in that order, because the later records need the
                // new DeviceID.
                foreach (var item in lstModel)
                {
                    if (item?.DeviceTypeID != null)
                    {
                        //Eszköz létrehozása, ID lekérése kell, hogy üres legyen
                        var device = new Device
                        {
                            HostName = item.ObjectName,
                            DeviceName = item.ObjectName,
                            DomainName = item.Domain,
                            DeviceTypeID = item.DeviceTypeID,
                            CreateDate = DateTime.Now,
                            CreateUser = curUser,
                            CreateLogOnUser = curUser,
                            LastUpdate = DateTime.Now,
                            LastUpdateUser = curUser,
                            LastUpdateLogOnUser = curUser,
                            AssetLifeStatus = (int)DeviceLifeStatus.Active
                        };
                        await _deviceRepository.UpdateAsync(device, cancellationToken, true);
                        // The DeviceID assigned during the save is copied back onto the row, which
                        // the log group node and the final tree lookup both use.
                        item.DeviceID = device.DeviceID;

                        //CommercialData létrehozása és mentése
                        var commData = new CommercialDevData
                        {
                            CommercialDevDataID = 0,
                            DeviceID = device.DeviceID,
                            AFAActiv = false,
                            LeasingActiv = false,
                            LastUpdate = DateTime.Now,
                            LastUpdateUser = curUser,
                            LastUpdateLogOnUser = curUser,
                        };

                        // Rows take the reserved numbers in order: with three numbers for type 5,
                        // the counter moves 0, 1, 2 and gives the rows the numbers at indexes 0, 1
                        // and 2.
                        if (!item.NameByNumberGenerator && lstInvNum.ContainsKey(item.DeviceTypeID ?? 0) && lstCounter.ContainsKey(item.DeviceTypeID ?? 0))
                        {
                            var lstDev = lstInvNum[item.DeviceTypeID ?? 0];
                            var lst = lstCounter[item.DeviceTypeID ?? 0];
                            // Once the reserved list runs out, or when it is null, the row's
                            // InventoryNo is left unset.
                            if (lstDev != null && lstDev.Count > lst)
                            {
                                commData.InventoryNo = lstDev?[lst];
                                lst++;
                                lstCounter[item.DeviceTypeID ?? 0] = lst;
                            }
                        }
                        else if (item.NameByNumberGenerator)
                        {
                            // Rows that use the number generator keep the inventory number
                            // supplied in the dialog.
                            commData.InventoryNo = item.InventoryNo;
                        }
                        await _commercialDataRepository.UpdateAsync(commData, cancellationToken, true);

                        //Naplócsoport létrehozása
                        if (item?.ParentLogGroupID != null)
                        {
                            var deviceGroupLog = new LogGroupIOModel
                            {
                                ParentLogGroupID = item?.ParentLogGroupID,
                                LogGroupID = default,
                                RefType = (int)TreeNodeRef.Device,
                                RefID = device.DeviceID,
                                RefSubtype = device.DeviceTypeID,
                                RefSubGrouptype = item?.DeviceGroupID,
                                CanDelete = true,
                                GroupName = item.ObjectName ?? "Unknown",
                                HasChild = false,
                                IsLocked = false,
                                RefStatus = (int)DeviceStatus.Active,
                                DevicePercent = 100,
                                CompanyCodeID = item.CompanyCodeID
                            };
                            await _logGroupService.StoreAsync(deviceGroupLog, item?.CostCenterID, cancellationToken);
                        }
                    }
                }

                // Only the first row's device is used to build the returned tree; if that row was
                // skipped for lacking a type, ID 0 is passed instead.
                var searchTreeRes = await _logGroupService.BuildRelatedTreeAsync((int)TreeNodeRef.Device, lstModel[0].DeviceID ?? 0, cancellationToken);
                if (searchTreeRes?.IsSuccess == true && searchTreeRes?.Data != null)
                {
                    // The tree data is round-tripped through JSON into SearchTreeResponseModel;
                    // when tree building fails, the method still reports success, but with no
                    // Data.
                    var searchTree = JsonConvert.DeserializeObject<SearchTreeResponseModel>(JsonConvert.SerializeObject(searchTreeRes?.Data));
                    return new JsonResponse { IsSuccess = true, Data = searchTree };
                }
                return new JsonResponse { IsSuccess = true };
            }
            catch (Exception ex)
            {
                // Unlike GetByIdAsync, this failure carries no ErrorCode, only the exception
                // message.
                return new JsonResponse { IsSuccess = false, Message = ex.Message };
            }
        }

        public async Task<JsonResponse> GetDeviceListAsync(CancellationToken cancellationToken)
        {
            // Only desktops, laptops and servers are requested, and their enum values are
            // converted to long before being passed to FilterIDListHelper.
            var lstObjGroupIDs = new List<TypeOfAssetGroup>
            {
                TypeOfAssetGroup.Desktops,
                TypeOfAssetGroup.Laptops,
                TypeOfAssetGroup.Servers
            };

            // The stored procedure receives the current user's ID and a filter string built from
            // the asset group IDs.
            var lstParam = new List<Microsoft.Data.SqlClient.SqlParameter>
            {
                new Microsoft.Data.SqlClient.SqlParameter("@UserAdminID",_currentContextService.GetCurrentUserId()),
                new Microsoft.Data.SqlClient.SqlParameter("@ValidObjectGroupIDs",
                    FilterIDListHelper.GetFilterStringByList(lstObjGroupIDs.Select(x => (long)x)))
            };

            var list = ListConverter.ToList<DeviceSelectListItem>(await _deviceRepository.ExecuteFromStoredProcedure("ADW_Device_List", lstParam.ToArray()));
            foreach (var item in list)
            {
                // The full names join the base value and the optional detail with a space; for
                // example "CC01" and "Sales" give "CC01 Sales", while a null description gives
                // just "CC01".
                item.CostCenterFullName = item.CostCenterName + (item.CostCenterDescription is not null ? " " + item.CostCenterDescription : "");
                item.CompanyCodeFullName = item.CompanyCodeCode + (item.CompanyCodeName is not null ? " " + item.CompanyCodeName : "");
            }

            return new JsonResponse { IsSuccess = true, Data = list };
        }
    }
}
