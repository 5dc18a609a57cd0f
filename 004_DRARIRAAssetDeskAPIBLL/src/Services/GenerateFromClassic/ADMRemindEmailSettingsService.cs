/*
 * Lists, looks up by ID, saves and deletes reminder email setting rows through one injected
 * repository, converting between entities and IO models. Each method wraps its result in a
 * JsonResponse. Only the lookup by ID turns exceptions into a failed response; the other methods
 * let them propagate to the caller.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class ADMRemindEmailSettingsService : IADMRemindEmailSettingsService, IScopedDependency
{
    private readonly IRepository<ADMRemindEmailSettings>? _aDMRemindEmailSettingsRepository;

    public ADMRemindEmailSettingsService(
        IRepository<ADMRemindEmailSettings>? aDMRemindEmailSettingsRepository)
    {
        _aDMRemindEmailSettingsRepository = aDMRemindEmailSettingsRepository;
    }

    /// <summary>
    /// A pageSize of -1 returns every row unsorted, with PageIndex 0 and PageSize equal to the
    /// total. Otherwise pageIndex is zero-based, so pageIndex 2 with pageSize 10 skips 20 rows and
    /// returns rows 21 to 30 in ID order. TotalCount is always the full row count, taken before
    /// paging.
    /// </summary>
    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        var query = _aDMRemindEmailSettingsRepository
            .GetAsync(x => true, cancellationToken, null);
        int total = query.Count();
        if (pageSize == -1)
        {
            return new JsonResponse
            {
                IsSuccess = true,
                Data = (await query.ToListAsync()).ToADMRemindEmailSettingsIOModel(),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total
            };
        }
        else
        {
            // Ordering by ID before Skip gives each page a fixed position in the sequence, so
            // consecutive pages neither overlap nor drop rows.
            var records = await query.OrderBy(x => x.ADMRemindEmailSettingsID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = records.ToADMRemindEmailSettingsIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }
    }

    /// <summary>
    /// A missing row still gives IsSuccess true, with Data null. Any exception becomes
    /// TransactionFailed, carrying the exception message.
    /// </summary>
    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            var result = await _aDMRemindEmailSettingsRepository
                .GetAsync(x => x.ADMRemindEmailSettingsID == id, cancellationToken, null).FirstOrDefaultAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = result != null ? result.ToADMRemindEmailSettingsIOModel() : null
            };
        }
        catch (Exception ex)
        {
            return new JsonResponse
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.TransactionFailed,
                Message = ex.Message
            };
        }
    }

    /// <summary>
    /// A null model writes nothing and still reports success with null Data. Otherwise the
    /// converted entity goes through UpdateAsync and its ID is returned.
    /// </summary>
    public async Task<JsonResponse> StoreAsync(ADMRemindEmailSettingsIOModel? model, CancellationToken cancellationToken)
    {
        var entity = model?.ToADMRemindEmailSettings();
        if (entity != null) await _aDMRemindEmailSettingsRepository.UpdateAsync(entity, cancellationToken, true);
        return new JsonResponse
        {
            IsSuccess = true,
            Data = entity?.ADMRemindEmailSettingsID
        };
    }

    /// <summary>
    /// Reports success after the delete call returns. Exceptions are not caught here.
    /// </summary>
    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        await _aDMRemindEmailSettingsRepository.DeleteAsync(x => x.ADMRemindEmailSettingsID == id, cancellationToken,
            true);
        return new JsonResponse { IsSuccess = true };
    }
}
