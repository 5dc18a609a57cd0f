using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.Core.Authentication;

namespace DRARIRA.AssetDesk.API.BLL.Services.Special;

/// <summary>
/// An asset's overview by kind: the device's sections that the kind shows, with its commercial
/// data; and the form designer's tables of one asset.
/// </summary>
public class AssetService : IAssetService, IScopedDependency
{
    #region FIELDS
    private readonly IRepository<Device> _deviceRepository;
    private readonly IRepository<LogGroup> _logGroupRepository;
    private readonly IRepository<CommercialDevData> _commercialDevDataRepository;
    private readonly IRepository<DeviceMDLogGroup> _deviceMDLogGroupRepository;
    private readonly IRepository<HWMobilePhone> _hwMobilePhoneRepository;
    private readonly IRepository<DeviceNWNumberOfPort> _deviceNWNumberOfPortRepository;
    private readonly IRepository<CostCenter> _costCenterRepository;
    private readonly IAssetCommercialDataService _assetCommercialDataService;
    private readonly ICurrentContextService _currentContextService;
    #endregion

    #region CTOR
    public AssetService(
        IRepository<Device> deviceRepository,
        IRepository<LogGroup> logGroupRepository,
        IRepository<CommercialDevData> commercialDevDataRepository,
        IRepository<DeviceMDLogGroup> deviceMDLogGroupRepository,
        IRepository<HWMobilePhone> hwMobilePhoneRepository,
        IRepository<DeviceNWNumberOfPort> deviceNWNumberOfPortRepository,
        IRepository<CostCenter> costCenterRepository,
        IAssetCommercialDataService assetCommercialDataService,
        ICurrentContextService currentContextService)
    {
        _deviceRepository = deviceRepository;
        _logGroupRepository = logGroupRepository;
        _commercialDevDataRepository = commercialDevDataRepository;
        _deviceMDLogGroupRepository = deviceMDLogGroupRepository;
        _hwMobilePhoneRepository = hwMobilePhoneRepository;
        _deviceNWNumberOfPortRepository = deviceNWNumberOfPortRepository;
        _costCenterRepository = costCenterRepository;
        _assetCommercialDataService = assetCommercialDataService;
        _currentContextService = currentContextService;
    }
    #endregion

    #region METHODS
    public Task<JsonResponse> GetPcAndServerInfoAsync(List<long> ids, CancellationToken cancellationToken)
        => GetInfoAsync(ids, (device, commercial) => new PcAndServerIOModel { BaseInfo = device.ToAssetIOModel(), AssetNetworkInfo = device.ToAssetNetworkIOModel(), AssetScannedInfo = device.ToAssetScannedDataIOModel(), AssetCommercialInfo = commercial }, cancellationToken);

    public Task<JsonResponse> StorePcAndServerInfoAsync(List<PcAndServerIOModel> model, CancellationToken cancellationToken)
        => StoreInfoAsync(model, x => x.BaseInfo, (x, device) => x.ToAsset(device), x => x.AssetCommercialInfo, cancellationToken);

    public Task<JsonResponse> GetSNMPInfoAsync(List<long> ids, CancellationToken cancellationToken)
        => GetInfoAsync(ids, (device, commercial) => new SNMPIOModel { BaseInfo = device.ToAssetIOModel(), AssetNetworkInfo = device.ToAssetNetworkIOModel(), AssetScannedInfo = device.ToAssetScannedDataIOModel(), AssetCommercialInfo = commercial }, cancellationToken);

    public Task<JsonResponse> StoreSNMPInfoAsync(List<SNMPIOModel> model, CancellationToken cancellationToken)
        => StoreInfoAsync(model, x => x.BaseInfo, (x, device) => x.ToAsset(device), x => x.AssetCommercialInfo, cancellationToken);

    public Task<JsonResponse> GetUnmanagedInfoAsync(List<long> ids, CancellationToken cancellationToken)
        => GetInfoAsync(ids, (device, commercial) => new UnmanagedIOModel { BaseInfo = device.ToAssetIOModel(), AssetMonitorInfo = device.ToAssetMonitorIOModel(), AssetCommercialInfo = commercial }, cancellationToken);

    public Task<JsonResponse> StoreUnmanagedInfoAsync(List<UnmanagedIOModel> model, CancellationToken cancellationToken)
        => StoreInfoAsync(model, x => x.BaseInfo, (x, device) => x.ToAsset(device), x => x.AssetCommercialInfo, cancellationToken);

    public Task<JsonResponse> GetManagedInfoAsync(List<long> ids, CancellationToken cancellationToken)
        => GetInfoAsync(ids, (device, commercial) => new ManagedAssetIOModel
        {
            BaseInfo = device.ToAssetIOModel(),
            AssetNetworkInfo = device.ToAssetNetworkIOModel(),
            AssetScannedInfo = device.ToAssetScannedDataIOModel(),
            AssetMonitorInfo = device.ToAssetMonitorIOModel(),
            AssetMobileInfo = device.ToAssetMobileIOModel(),
            AssetCommercialInfo = commercial
        }, cancellationToken);

    public Task<JsonResponse> StoreManagedInfoAsync(List<ManagedAssetIOModel> model, CancellationToken cancellationToken)
        => StoreInfoAsync(model, x => x.BaseInfo, (x, device) => x.ToAsset(device), x => x.AssetCommercialInfo, cancellationToken);

    public Task<JsonResponse> GetMobileInfoAsync(List<long> ids, CancellationToken cancellationToken)
        => GetInfoAsync(ids, (device, commercial) => new MobileIOModel
        {
            BaseInfo = device.ToAssetIOModel(),
            AssetScannedInfo = device.ToAssetScannedDataIOModel(),
            AssetMobileInfo = device.ToAssetMobileIOModel(),
            AssetMonitorInfo = device.ToAssetMonitorIOModel(),
            AssetCommercialInfo = commercial
        }, cancellationToken);

    public Task<JsonResponse> StoreMobileInfoAsync(List<MobileIOModel> model, CancellationToken cancellationToken)
        => StoreInfoAsync(model, x => x.BaseInfo, (x, device) => x.ToAsset(device), x => x.AssetCommercialInfo, cancellationToken);

    public Task<JsonResponse> GetChattelInfoAsync(List<long> ids, CancellationToken cancellationToken)
        => GetInfoAsync(ids, (device, commercial) => new ChattelIOModel { BaseInfo = device.ToAssetIOModel(), AssetChattelInfo = device.ToAssetChattelIOModel(), AssetCommercialInfo = commercial }, cancellationToken);

    public Task<JsonResponse> StoreChattelInfoAsync(List<ChattelIOModel> model, CancellationToken cancellationToken)
        => StoreInfoAsync(model, x => x.BaseInfo, (x, device) => x.ToAsset(device), x => x.AssetCommercialInfo, cancellationToken);

    /// <summary>
    /// The tree node of each entry picks the cost center assignment shown in the commercial data.
    /// </summary>
    public Task<JsonResponse> GetAbstractInfoAsync(List<GetEnBlocIOModel> model, CancellationToken cancellationToken)
        => GetInfoAsync(model, (device, commercial) => new AbstractIOModel { BaseInfo = device.ToAssetIOModel(), AssetCommercialInfo = commercial }, cancellationToken);

    public Task<JsonResponse> StoreAbstractInfoAsync(List<AbstractIOModel> model, CancellationToken cancellationToken)
        => StoreInfoAsync(model, x => x.BaseInfo, (x, device) => x.ToAsset(device), x => x.AssetCommercialInfo, cancellationToken);

    /// <summary>
    /// The asset's base data with its type's name, group and unique type.
    /// </summary>
    public async Task<JsonResponse> GetAsset_AssetGroupInfoAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            var device = await _deviceRepository.GetAsync(x => x.DeviceID == id, cancellationToken).Include(x => x.DeviceType).FirstOrDefaultAsync(cancellationToken);
            if (device == null)
            {
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.EntityNotFound
                };
            }
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = new AssetGroupedIOModel { AssetBaseInfo = device.ToAssetIOModel() }
            };
        }
        catch (Exception ex)
        {
            return new JsonResponse()
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.UnknownError,
                Message = ex.Message
            };
        }
    }

    /// <summary>
    /// Answers success: the route checks that the service is reachable.
    /// </summary>
    public Task<JsonResponse> GetTestAsync(CancellationToken cancellationToken)
    {
        return Task.FromResult(new JsonResponse()
        {
            IsSuccess = true
        });
    }

    /// <summary>
    /// Per entry the asset's device, type, commercial data, its place (the DeviceMDLogGroup of the
    /// tree node, else the asset's first) with cost center and company code, mobile phone and
    /// network port count.
    /// </summary>
    public async Task<JsonResponse> GetAssetFormDesignAsync(List<GetEnBlocIOModel> model, CancellationToken cancellationToken)
    {
        try
        {
            var data = new List<AssetFormDesignIOModel>();
            foreach (var item in model ?? [])
            {
                var device = await _deviceRepository.GetAsync(x => x.DeviceID == item.AssetID, cancellationToken).Include(x => x.DeviceType).AsNoTracking().FirstOrDefaultAsync(cancellationToken);
                if (device == null) continue;
                var commercial = await _commercialDevDataRepository.GetAsync(x => x.DeviceID == device.DeviceID, cancellationToken)
                    .Include(x => x.Vendor).Include(x => x.ServiceType).Include(x => x.FinanceType).AsNoTracking().FirstOrDefaultAsync(cancellationToken);
                var nodePlace = _logGroupRepository.GetAsync(x => x.LogGroupID == item.TreeNodeID, x => x.DeviceMDLogGroupID, cancellationToken);
                var place = await _deviceMDLogGroupRepository.GetAsync(x => x.DeviceID == device.DeviceID, cancellationToken).AsNoTracking()
                    .OrderByDescending(x => nodePlace.Contains(x.DeviceMDLogGroupID)).ThenBy(x => x.DeviceMDLogGroupID).FirstOrDefaultAsync(cancellationToken);
                var costCenter = place?.CostCenterID == null ? null
                    : await _costCenterRepository.GetAsync(x => x.CostCenterID == place.CostCenterID, cancellationToken).Include(x => x.CompanyCode).AsNoTracking().FirstOrDefaultAsync(cancellationToken);
                var phone = await _hwMobilePhoneRepository.GetAsync(x => x.DeviceID == device.DeviceID, cancellationToken).AsNoTracking().FirstOrDefaultAsync(cancellationToken);
                var ports = await _deviceNWNumberOfPortRepository.GetAsync(x => x.RefType == (int)TreeNodeRef.Device && x.RefID == device.DeviceID, cancellationToken).AsNoTracking().FirstOrDefaultAsync(cancellationToken);
                data.Add(new AssetFormDesignIOModel
                {
                    AssetType_Name = device.DeviceType?.TypeName ?? "",
                    DeviceInfo = device.ToDeviceIOModel(),
                    DeviceTypeInfo = device.DeviceType?.ToDeviceTypeIOModel(),
                    CommercialDevDataInfo = commercial?.ToCommercialDevDataIOModel(),
                    DeviceMDLogGroupInfo = place?.ToDeviceMDLogGroupIOModel(),
                    HWMobilePhoneInfo = phone?.ToHWMobilePhoneIOModel(),
                    CostCenterInfo = costCenter?.ToCostCenterIOModel(),
                    CompanyCodeInfo = costCenter?.CompanyCode?.ToCompanyCodeIOModel(),
                    DeviceNWNumberOfPortInfo = ports?.ToDeviceNWNumberOfPortIOModel(),
                    Vendor_VendorName = commercial?.Vendor?.VendorNameShort,
                    ServiceType_Name = commercial?.ServiceType?.ServiceTypeName,
                    FinanceType_Name = commercial?.FinanceType?.FinanceTypeName,
                    CostCenterFullName = costCenter == null ? null : (costCenter.CostCenterName + " " + costCenter.Description).Trim(),
                    CompanyCodeFullName = costCenter?.CompanyCode == null ? null : (costCenter.CompanyCode.CompanyCodeCode + " " + costCenter.CompanyCode.CompanyCodeName).Trim(),
                    CostCenterVATExemptionRate = costCenter?.VATExemptionRate
                });
            }
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = data
            };
        }
        catch (Exception ex)
        {
            return new JsonResponse()
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.UnknownError,
                Message = ex.Message
            };
        }
    }

    /// <summary>
    /// Writes the editable tables back: device, commercial data, place, mobile phone and port count.
    /// Cost center and company code are only shown. The device's tree nodes take its new name.
    /// </summary>
    public async Task<JsonResponse> StoreAssetFormDesignAsync(List<AssetFormDesignIOModel> model, CancellationToken cancellationToken)
    {
        try
        {
            var userName = _currentContextService.GetCurrentUserName();
            foreach (var item in model?.Where(x => x?.DeviceInfo != null) ?? [])
            {
                var device = item.DeviceInfo.ToDevice();
                device.LastUpdate = DateTime.Now;
                device.LastUpdateUser = device.LastUpdateLogOnUser = userName;
                await _deviceRepository.UpdateAsync(device, cancellationToken);
                await RenameNodesAsync(device, cancellationToken);
                if (item.CommercialDevDataInfo != null)
                {
                    var commercial = item.CommercialDevDataInfo.ToCommercialDevData();
                    commercial.DeviceID = device.DeviceID;
                    commercial.LastUpdate = DateTime.Now;
                    commercial.LastUpdateUser = commercial.LastUpdateLogOnUser = userName;
                    await _commercialDevDataRepository.UpdateAsync(commercial, cancellationToken);
                }
                if (item.DeviceMDLogGroupInfo?.DeviceMDLogGroupID > 0)
                {
                    var place = item.DeviceMDLogGroupInfo.ToDeviceMDLogGroup();
                    place.LastUpdate = DateTime.Now;
                    await _deviceMDLogGroupRepository.UpdateAsync(place, cancellationToken);
                }
                if (item.HWMobilePhoneInfo != null)
                {
                    var phone = item.HWMobilePhoneInfo.ToHWMobilePhone();
                    phone.DeviceID = device.DeviceID;
                    phone.LastUpdate = DateTime.Now;
                    phone.LastUpdateUser = phone.LastUpdateLogOnUser = userName;
                    await _hwMobilePhoneRepository.UpdateAsync(phone, cancellationToken);
                }
                if (item.DeviceNWNumberOfPortInfo != null)
                {
                    var ports = item.DeviceNWNumberOfPortInfo.ToDeviceNWNumberOfPort();
                    ports.RefType = (int)TreeNodeRef.Device;
                    ports.RefID = device.DeviceID;
                    await _deviceNWNumberOfPortRepository.UpdateAsync(ports, cancellationToken);
                }
            }
            return new JsonResponse()
            {
                IsSuccess = true
            };
        }
        catch (Exception ex)
        {
            return new JsonResponse()
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.UnknownError,
                Message = ex.Message
            };
        }
    }

    private Task<JsonResponse> GetInfoAsync<T>(List<long> ids, Func<Device, AssetCommercialIOModel, T> create, CancellationToken cancellationToken)
        => GetInfoAsync(ids?.Select(x => new GetEnBlocIOModel { AssetID = x }).ToList(), create, cancellationToken);

    /// <summary>
    /// One model per asset found, in the order asked, built from its device (with its type) and
    /// its commercial data.
    /// </summary>
    private async Task<JsonResponse> GetInfoAsync<T>(List<GetEnBlocIOModel> assets, Func<Device, AssetCommercialIOModel, T> create, CancellationToken cancellationToken)
    {
        try
        {
            assets ??= [];
            var ids = assets.Select(x => x.AssetID).ToList();
            var devices = await _deviceRepository.GetAsync(x => ids.Contains(x.DeviceID), cancellationToken).Include(x => x.DeviceType).AsNoTracking().ToListAsync(cancellationToken);
            var commercial = await _assetCommercialDataService.GetEnBlocByAssetIDAsync(assets, cancellationToken);
            if (!commercial.IsSuccess) return commercial;
            var commercialData = commercial.Data as List<AssetCommercialIOModel> ?? [];
            var data = ids.Distinct().Select(id => devices.FirstOrDefault(x => x.DeviceID == id)).Where(x => x != null)
                .Select(device => create(device, commercialData.FirstOrDefault(x => x.AssetID == device.DeviceID))).ToList();
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = data
            };
        }
        catch (Exception ex)
        {
            return new JsonResponse()
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.UnknownError,
                Message = ex.Message
            };
        }
    }

    /// <summary>
    /// Applies each model to its stored device (BaseInfo.AssetID) and stores its commercial data;
    /// Data holds the device ids. An unknown asset fails (EntityNotFound).
    /// </summary>
    private async Task<JsonResponse> StoreInfoAsync<T>(List<T> model, Func<T, AssetIOModel> baseInfo, Func<T, Device, Device> toAsset, Func<T, AssetCommercialIOModel> commercialInfo, CancellationToken cancellationToken)
    {
        try
        {
            var userName = _currentContextService.GetCurrentUserName();
            var ids = new List<int>();
            foreach (var item in model?.Where(x => x != null) ?? [])
            {
                var id = baseInfo(item)?.AssetID;
                var device = id == null ? null : await _deviceRepository.GetAsync(x => x.DeviceID == id, cancellationToken).FirstOrDefaultAsync(cancellationToken);
                if (device == null)
                {
                    return new JsonResponse()
                    {
                        IsSuccess = false,
                        ErrorCode = ErrorCodes.EntityNotFound
                    };
                }
                toAsset(item, device);
                device.LastUpdate = DateTime.Now;
                device.LastUpdateUser = device.LastUpdateLogOnUser = userName;
                await _deviceRepository.UpdateAsync(device, cancellationToken);
                await RenameNodesAsync(device, cancellationToken);
                ids.Add(device.DeviceID);
                if (commercialInfo(item) is AssetCommercialIOModel commercial)
                {
                    commercial.AssetID ??= device.DeviceID;
                    var stored = await _assetCommercialDataService.StoreAssetCommercialInfoAsync([commercial], cancellationToken);
                    if (!stored.IsSuccess) return stored;
                }
            }
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = ids
            };
        }
        catch (Exception ex)
        {
            return new JsonResponse()
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.UnknownError,
                Message = ex.Message
            };
        }
    }

    /// <summary>
    /// The device's tree nodes show its host name and type.
    /// </summary>
    private Task RenameNodesAsync(Device device, CancellationToken cancellationToken)
    {
        var (deviceID, name, typeID) = (device.DeviceID, device.HostName ?? "Unknown", device.DeviceTypeID);
        return _logGroupRepository.UpdateAsync(x => x.RefType == (int)TreeNodeRef.Device && x.RefSubtype != null && x.RefID == deviceID,
            x => new LogGroup { GroupName = name, RefSubtype = typeID }, cancellationToken);
    }
    #endregion
}
