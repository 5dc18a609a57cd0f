/*
 * Provides paged reading, fetch by ID, saving and deleting of KomXworkProjectSetting rows over the
 * injected repository. Every method answers with a JsonResponse. Mapping runs through
 * ToKomXworkProjectSettingIOModel for reads and ToKomXworkProjectSetting for writes. Only the
 * single-record fetch catches exceptions and converts them into an error response.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class KomXworkProjectSettingService : IKomXworkProjectSettingService, IScopedDependency
{
    private readonly IRepository<KomXworkProjectSetting> _komXworkProjectSettingRepository;

    public KomXworkProjectSettingService(
          IRepository<KomXworkProjectSetting> komXworkProjectSettingRepository)
    {
        _komXworkProjectSettingRepository = komXworkProjectSettingRepository;
    }

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        // Selecting with x => true gives an unfiltered, deferred query; Count runs one database
        // query and the page fetch runs another.
        var data = _komXworkProjectSettingRepository.GetAsync(x => true, cancellationToken);

        var total = data.Count();

        // Asking for pageSize -1 loads every row in storage order and reports the total as both
        // PageSize and TotalCount.
        if (pageSize == -1) // Tüm liste
        {
            return new JsonResponse
            {
                IsSuccess = true,
                Data = (await data.ToListAsync(default)).ToKomXworkProjectSettingIOModel(),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total
            };
        }

        // The ID ordering makes Skip and Take return consistent slices: pageIndex 1 with pageSize
        // 50 skips 50 rows and returns rows 51 to 100.
        var model = await data
            .OrderBy(x => x.KomXworkProjectSettingID)
            .Skip(pageSize * pageIndex)
            .Take(pageSize)
            .ToListAsync();

        return new JsonResponse
        {
            IsSuccess = true,
            Data = model.ToKomXworkProjectSettingIOModel(),
            PageIndex = pageIndex,
            PageSize = pageSize,
            TotalCount = total
        };
    }

    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            var komxworkprojectsetting = await _komXworkProjectSettingRepository
                .GetAsync(x => x.KomXworkProjectSettingID == id, cancellationToken)
                .FirstOrDefaultAsync();

            // Data is null when no setting has this ID, and the call still counts as a success.
            KomXworkProjectSettingIOModel? model = null;
            if (komxworkprojectsetting != null)
            {
                model = komxworkprojectsetting.ToKomXworkProjectSettingIOModel();
            }

            return new JsonResponse
            {
                IsSuccess = true,
                Data = model
            };
        }
        catch (Exception e)
        {
            // Errors are not rethrown; the caller sees IsSuccess false, error code 600 and the
            // exception message.
            return new JsonResponse
            {
                IsSuccess = false,
                ErrorCode = Core.Enums.ErrorCodes.AdTableError_InternalError_600,
                Message = e.Message
            };
        }
    }

    public async Task<JsonResponse> StoreAsync(KomXworkProjectSettingIOModel model, CancellationToken cancellationToken)
    {
        // A null input produces no write and a successful response whose Data is null.
        var komxworkprojectsetting = model?.ToKomXworkProjectSetting();
        if (komxworkprojectsetting != null)
        {
            // Stores the mapped entity through the repository's UpdateAsync; the ID returned below
            // is read from this same entity after the call.
            await _komXworkProjectSettingRepository.UpdateAsync(komxworkprojectsetting, cancellationToken);
        }

        return new JsonResponse
        {
            IsSuccess = true,
            Data = komxworkprojectsetting?.KomXworkProjectSettingID
        };
    }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        // Deletion is by ID predicate, and the reply carries no indication of how many rows were
        // removed.
        await _komXworkProjectSettingRepository.DeleteAsync(x => x.KomXworkProjectSettingID == id, cancellationToken);

        return new JsonResponse
        {
            IsSuccess = true
        };
    }
}
