using DRARIRA.AssetDesk.API.Core.Authentication;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

/// <summary>
/// VLAN master data: paging, read, store and delete.
/// </summary>
public class VLANService : IVLANService, IScopedDependency
{
    #region FIELDS
    private readonly IRepository<VLAN> _vlanRepository;
    private readonly ICurrentContextService _currentContextService;
    #endregion

    #region CTOR
    public VLANService(IRepository<VLAN> vlanRepository, ICurrentContextService currentContextService)
    {
        _vlanRepository = vlanRepository;
        _currentContextService = currentContextService;
    }
    #endregion

    #region METHODS
    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        var query = _vlanRepository.GetAsync(x => true, cancellationToken);
        int total = query.Count();
        // A page size of -1 returns every row as page 0.
        if (pageSize == -1)
        {
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = (await query.ToListAsync(cancellationToken)).ToVLANIOModel(),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total
            };
        }

        var list = await query.OrderBy(x => x.VLANID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync(cancellationToken);
        return new JsonResponse()
        {
            IsSuccess = true,
            Data = list.ToVLANIOModel(),
            PageIndex = pageIndex,
            PageSize = pageSize,
            TotalCount = total
        };
    }

    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            var vlan = await _vlanRepository.GetAsync(x => x.VLANID == id, cancellationToken).FirstOrDefaultAsync(cancellationToken);
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = vlan?.ToVLANIOModel()
            };
        }
        catch (Exception ex)
        {
            return new JsonResponse()
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.InternalServerError,
                Message = ex.Message
            };
        }
    }

    public async Task<JsonResponse> StoreAsync(VLANIOModel model, CancellationToken cancellationToken)
    {
        var vlan = model?.ToVLAN();
        if (vlan != null)
        {
            vlan.LastUpdate = DateTime.Now;
            vlan.LastUpdateUser = vlan.LastUpdateLogOnUser = _currentContextService.GetCurrentUserName();
            await _vlanRepository.UpdateAsync(vlan, cancellationToken);
        }
        return new JsonResponse()
        {
            IsSuccess = true,
            Data = vlan?.VLANID
        };
    }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        await _vlanRepository.DeleteAsync(x => x.VLANID == id, cancellationToken);
        return new JsonResponse()
        {
            IsSuccess = true
        };
    }
    #endregion
}
