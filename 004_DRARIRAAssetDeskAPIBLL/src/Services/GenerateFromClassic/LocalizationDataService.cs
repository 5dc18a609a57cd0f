/*
 * Serves localization data rows to API callers, wrapping each result in a JsonResponse and mapping
 * entities to IO models. The paged list counts every row before it slices out one page.
 * StoreFullInfoAsync uses all three repositories in a fixed order: it resolves or creates the
 * table, then the column under that table, and then matches an existing data row by table, column,
 * DataID and culture before saving. Lookup by ID and the full-info list turn exceptions into a
 * failed response with TryCatchError, while the other methods let exceptions reach the caller.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class LocalizationDataService : ILocalizationDataService, IScopedDependency
{
    /// <summary>
    /// Only StoreFullInfoAsync uses the table and column repositories; the other methods work on
    /// data rows alone.
    /// </summary>
    private readonly IRepository<LocalizationData> _localizationDataRepository;
    private readonly IRepository<LocalizationTable> _localizationTableRepository;
    private readonly IRepository<LocalizationColumn> _localizationColumnRepository;

    public LocalizationDataService(IRepository<LocalizationData> localizationDataRepository, IRepository<LocalizationTable> localizationTableRepository, IRepository<LocalizationColumn> localizationColumnRepository)
    {
        _localizationDataRepository = localizationDataRepository;
        _localizationTableRepository = localizationTableRepository;
        _localizationColumnRepository = localizationColumnRepository;
    }

    /// <summary>
    /// Returns one page of all rows, or every row when pageSize is -1; in that case PageIndex is
    /// reported as 0 and PageSize as the total.
    /// </summary>
    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        var list = _localizationDataRepository.GetAsync(x => true, cancellationToken);
        // The whole set is counted before paging, so TotalCount gives the number of all rows and
        // not the size of the page.
        int total = list.Count();
        if (pageSize == -1)
            return new JsonResponse { IsSuccess = true, Data = (await list.ToListAsync()).ToLocalizationDataIOModel(), PageIndex = 0, PageSize = total, TotalCount = total };

        // Ordering by ID keeps pages stable; with pageIndex 2 and pageSize 10 it skips 20 rows and
        // returns rows 21 to 30.
        list = list.OrderBy(x => x.LocalizationDataID).Skip(pageSize * pageIndex).Take(pageSize);
        return new JsonResponse { IsSuccess = true, Data = (await list.ToListAsync()).ToLocalizationDataIOModel(), PageIndex = pageIndex, PageSize = pageSize, TotalCount = total };
    }

    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            var entity = await _localizationDataRepository.GetAsync(x => x.LocalizationDataID == id, cancellationToken).FirstOrDefaultAsync();
            // An unknown ID still returns success, with Data set to null.
            return new JsonResponse { IsSuccess = true, Data = entity?.ToLocalizationDataIOModel() };
        }
        catch (Exception ex)
        { return new JsonResponse { IsSuccess = false, ErrorCode = ErrorCodes.TryCatchError, Message = ex.Message }; }
    }

    public async Task<JsonResponse> StoreAsync(LocalizationDataIOModel model, CancellationToken cancellationToken)
    {
        // A null model, or one that maps to null, saves nothing and returns success with Data
        // null; otherwise LastUpdate is stamped and the entity's ID is returned after the update.
        var localizationData = model?.ToLocalizationData();
        if (localizationData != null)
        {
            localizationData.LastUpdate = DateTime.Now;
            await _localizationDataRepository.UpdateAsync(localizationData, cancellationToken);
        }
        return new JsonResponse { IsSuccess = true, Data = localizationData?.LocalizationDataID };
    }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        // Success is reported whether or not any row matched the ID.
        await _localizationDataRepository.DeleteAsync(x => x.LocalizationDataID == id, cancellationToken);
        return new JsonResponse() { IsSuccess = true };
    }
    public async Task<JsonResponse> GetFullInfoListAsync(CancellationToken cancellationToken)
    {
        try
        {
            List<LocalizationDataFullInfoIOModel> localizationDataFullInfos = new List<LocalizationDataFullInfoIOModel>();
            // Include loads each row's linked column and table in the same query, so all three can
            // be mapped without further lookups.
            var entitys = await _localizationDataRepository.GetAsync(x => true, cancellationToken).Include(x => x.LocalizationColumn).Include(x => x.LocalizationTable).ToListAsync();
            foreach (var entity in entitys)
            {
                // Missing links map to empty IO models instead of null, so every entry carries
                // data, table and column parts.
                var info = new LocalizationDataFullInfoIOModel
                {
                    DataInfo = entity?.ToLocalizationDataIOModel() ?? new LocalizationDataIOModel(),
                    TableInfo = entity?.LocalizationTable?.ToLocalizationTableIOModel() ?? new LocalizationTableIOModel(),
                    ColumnInfo = entity?.LocalizationColumn?.ToLocalizationColumnIOModel() ?? new LocalizationColumnIOModel()
                };

                if (info != null)
                    localizationDataFullInfos.Add(info);
            }
            var response = new JsonResponse { IsSuccess = true, Data = localizationDataFullInfos };
            return response;
        }
        catch (Exception ex)
        { return new JsonResponse { IsSuccess = false, ErrorCode = ErrorCodes.TryCatchError, Message = ex.Message }; }
    }
    public async Task<JsonResponse> StoreFullInfoAsync(LocalizationDataFullInfoIOModel model, CancellationToken cancellationToken)
    {
        // A table ID of zero or less means none was given: the code reuses a table with the same
        // name or adds a new one, and copies its ID into DataInfo.
        if (model.DataInfo.LocalizationTableID <= 0)
        {
            var existingTable = _localizationTableRepository.GetAsync(x => x.TableName == model.TableInfo.TableName, cancellationToken).FirstOrDefault();
            if (existingTable == null)
            {
                var localizationTable = model.TableInfo.ToLocalizationTable();
                if (localizationTable != null)
                {
                    localizationTable.LastUpdate = DateTime.Now;
                    await _localizationTableRepository.AddAsync(localizationTable, cancellationToken);
                    model.DataInfo.LocalizationTableID = localizationTable.LocalizationTableID;
                }

            }
            else
                model.DataInfo.LocalizationTableID = existingTable.LocalizationTableID;
        }

        // The column is matched within the table ID resolved above, so this step must come after
        // the table step; a new column is linked to that table before it is added.
        if (model.DataInfo.LocalizationColumnID <= 0)
        {
            var existingColumn = _localizationColumnRepository.GetAsync(x => x.LocalizationTableID == model.DataInfo.LocalizationTableID && x.ColumnName == model.ColumnInfo.ColumnName, cancellationToken).FirstOrDefault();
            if (existingColumn == null)
            {
                var localizationColumn = model.ColumnInfo.ToLocalizationColumn();
                if (localizationColumn != null)
                {
                    localizationColumn.LastUpdate = DateTime.Now;
                    localizationColumn.LocalizationTableID = model.DataInfo.LocalizationTableID;
                    await _localizationColumnRepository.AddAsync(localizationColumn, cancellationToken);
                    model.DataInfo.LocalizationColumnID = localizationColumn.LocalizationColumnID;
                }
            }
            else
                model.DataInfo.LocalizationColumnID = existingColumn.LocalizationColumnID;
        }

        var localizationData = model.DataInfo.ToLocalizationData();
        //data id yoksa, daha önceden varsa tespit et,
        if (model.DataInfo.LocalizationDataID <= 0)
        {
            // The match uses all four keys; when a row is found, its ID is copied to the entity so
            // that UpdateAsync targets that row.
            var existing = _localizationDataRepository.GetAsync(x => x.LocalizationTableID == model.DataInfo.LocalizationTableID && x.LocalizationColumnID == model.DataInfo.LocalizationColumnID && x.DataID == model.DataInfo.DataID && x.CultureCodeID == model.DataInfo.CultureCodeID, cancellationToken).FirstOrDefault();
            if (existing != null)
                localizationData.LocalizationDataID = existing.LocalizationDataID;
        }

        localizationData.LastUpdate = DateTime.Now;
        await _localizationDataRepository.UpdateAsync(localizationData, cancellationToken);
        // The saved ID is written back, so the returned model carries every resolved ID: table,
        // column and data.
        model.DataInfo.LocalizationDataID = localizationData.LocalizationDataID;
        return new JsonResponse { IsSuccess = true, Data = model };
    }
}
