/*
 * Lists, looks up, updates and deletes culture code records, and wraps each result in a
 * JsonResponse. Each read starts from a repository query, either unfiltered or filtered by ID,
 * which is counted, paged or materialized with EF Core. Extension methods map between CultureCode
 * entities and their IO model.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class CultureCodeService : ICultureCodeService, IScopedDependency
{
    private readonly IRepository<CultureCode> _cultureCodeRepository;

    public CultureCodeService(IRepository<CultureCode> cultureCodeRepository)
    {
        _cultureCodeRepository = cultureCodeRepository;
    }

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        var cultureCode = _cultureCodeRepository.GetAsync(x => true, cancellationToken); // IQueryable   
        // The count is taken before paging, so TotalCount covers every culture code, not just the
        // returned page.
        var total = cultureCode.Count();

        // With a pageSize of -1 the whole set comes back as a single page, with PageIndex 0 and
        // PageSize equal to the total.
        if (pageSize == -1)
            return new JsonResponse { IsSuccess = true, Data = (await cultureCode.ToListAsync()).ToCultureCodeIOModel(), PageIndex = 0, PageSize = total, TotalCount = total };

        // Pages follow CultureCodeID order; pageIndex 1 with pageSize 10 skips 10 rows and returns
        // the 11th through the 20th.
        var data = await cultureCode.OrderBy(x => x.CultureCodeID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

        return new JsonResponse { IsSuccess = true, Data = data.ToCultureCodeIOModel(), PageIndex = pageIndex, PageSize = pageSize, TotalCount = total };
    }

    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            // A missing id gives null, and the response is still successful with Data null.
            var cultureCode = await _cultureCodeRepository.GetAsync(x => x.CultureCodeID == id, cancellationToken).FirstOrDefaultAsync();
            var model  = cultureCode?.ToCultureCodeIOModel();

            return new JsonResponse { IsSuccess = true, Data = model };
        }
        catch (Exception ex)
        {
            // Exceptions during the lookup come back as a failed response with the exception
            // message, not as a thrown exception.
            return new JsonResponse { IsSuccess = false, ErrorCode = Core.Enums.ErrorCodes.Exception, Message = ex.Message };
        }
    }

    public async Task<JsonResponse> StoreAsync(CultureCodeIOModel model, CancellationToken cancellationToken)
    {
        var cultureCode = model?.ToCultureCode();

            // Only LastUpdate is stamped here, in local time, and no user fields are set.
            if (cultureCode != null)
            {
                cultureCode.LastUpdate = DateTime.Now;
                await _cultureCodeRepository.UpdateAsync(cultureCode, cancellationToken, true);
            }

            // With a null model nothing is stored, and the response reports success with Data
            // null.
            return new JsonResponse { IsSuccess = true, Data = cultureCode?.CultureCodeID };
        }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        // Success is reported whether or not the id matched a row.
        await _cultureCodeRepository.DeleteAsync(x => x.CultureCodeID == id, cancellationToken, true);
        return new JsonResponse { IsSuccess = true };
    }
}
