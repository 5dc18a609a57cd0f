/*
 * Serves localization table records through the same JsonResponse pattern as the data service,
 * using a single repository: a paged or full list, lookup by ID, save and delete. Only
 * GetByIdAsync turns exceptions into a failed response; the other methods let them reach the
 * caller.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class LocalizationTableService : ILocalizationTableService, IScopedDependency
{
    private readonly IRepository<LocalizationTable> _localizationTableRepository;
    public LocalizationTableService(IRepository<LocalizationTable> localizationTableRepository)
    {
        _localizationTableRepository = localizationTableRepository;
    }

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        var list = _localizationTableRepository.GetAsync(x => true, cancellationToken);
        // Counting before paging makes TotalCount report every table, not just the current page.
        int total = list.Count();
        // A pageSize of -1 returns all tables, with PageIndex 0 and PageSize equal to the total.
        if (pageSize == -1)
            return new JsonResponse { IsSuccess = true, Data = (await list.ToListAsync()).ToLocalizationTableIOModel(), PageIndex = 0, PageSize = total, TotalCount = total };

        // Ordering by ID keeps pages stable; pageIndex 1 with pageSize 25 skips 25 rows and
        // returns rows 26 to 50.
        list = list.OrderBy(x => x.LocalizationTableID).Skip(pageSize * pageIndex).Take(pageSize);
        return new JsonResponse { IsSuccess = true, Data = (await list.ToListAsync()).ToLocalizationTableIOModel(), PageIndex = pageIndex, PageSize = pageSize, TotalCount = total };
    }

    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            var entity = await _localizationTableRepository.GetAsync(x => x.LocalizationTableID == id, cancellationToken).FirstOrDefaultAsync();
            // An unknown ID returns success, with Data set to null.
            return new JsonResponse { IsSuccess = true, Data = entity?.ToLocalizationTableIOModel() };
        }
        catch (Exception ex)
        { return new JsonResponse { IsSuccess = false, ErrorCode = ErrorCodes.TryCatchError, Message = ex.Message }; }
    }

    public async Task<JsonResponse> StoreAsync(LocalizationTableIOModel model, CancellationToken cancellationToken)
    {
        // Nothing is saved when the model is null or maps to null, and Data is then null;
        // otherwise LastUpdate is stamped before the update.
        var localizationTable = model?.ToLocalizationTable();
        if (localizationTable != null)
        {
            localizationTable.LastUpdate = DateTime.Now;
            await _localizationTableRepository.UpdateAsync(localizationTable, cancellationToken);
        }
        return new JsonResponse { IsSuccess = true, Data = localizationTable?.LocalizationTableID };
    }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        // Success is returned even when no table has the given ID.
        await _localizationTableRepository.DeleteAsync(x => x.LocalizationTableID == id, cancellationToken);
        return new JsonResponse() { IsSuccess = true };
    }
}
