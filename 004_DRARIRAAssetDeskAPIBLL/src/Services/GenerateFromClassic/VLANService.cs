using DRARIRA.AssetDesk.API.Core.Authentication;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

/// <summary>
/// VLAN master data: paging, read, store and delete.
/// </summary>
public class VLANService(IRepository<VLAN> vlanRepository, ICurrentContextService currentContextService) : IVLANService, IScopedDependency
{
    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        var query = vlanRepository.GetAsync(x => true, cancellationToken);
        int total = query.Count();
        // A page size of -1 returns every row as page 0.
        var list = pageSize == -1 ? await query.ToListAsync(cancellationToken) : await query.Skip(pageSize * pageIndex).Take(pageSize).ToListAsync(cancellationToken);
        return new JsonResponse { IsSuccess = true, Data = list.ToVLANIOModel(), PageIndex = pageSize == -1 ? 0 : pageIndex, PageSize = pageSize == -1 ? total : pageSize, TotalCount = total };
    }

    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        var vlan = await vlanRepository.GetAsync(x => x.VLANID == id, cancellationToken).FirstOrDefaultAsync(cancellationToken);
        return new JsonResponse { IsSuccess = true, Data = vlan?.ToVLANIOModel() };
    }

    public async Task<JsonResponse> StoreAsync(VLANIOModel model, CancellationToken cancellationToken)
    {
        var vlan = model?.ToVLAN();
        if (vlan != null)
        {
            vlan.LastUpdate = DateTime.Now;
            vlan.LastUpdateUser = vlan.LastUpdateLogOnUser = currentContextService.GetCurrentUserName();
            await vlanRepository.UpdateAsync(vlan, cancellationToken);
        }
        return new JsonResponse { IsSuccess = true, Data = vlan?.VLANID };
    }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        await vlanRepository.DeleteAsync(x => x.VLANID == id, cancellationToken);
        return new JsonResponse { IsSuccess = true };
    }
}
