/*
 * Reads and writes domain import settings rows through a generic repository: a paged or full list,
 * a lookup by ID, a store, a delete and a flattened table view with column type codes. Store and
 * delete commit immediately with saveNow and only then call ResetStaticDic, so the reset runs only
 * after the write has returned without throwing. GetByIdAsync and GetFullInfoListAsync turn
 * exceptions into a failed response carrying the message, while GetAsync, StoreAsync and
 * DeleteAsync let exceptions reach the caller.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.CommonFunct.Classes;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    /// <summary>
    /// Scoped service over the domain import settings; every save and delete also clears the process-wide
    /// domain configuration cache so later lookups rebuild from the stored rows.
    /// </summary>
    public class ADLoaderSettingsDomainService(IRepository<ADLoaderSettingsDomain> aDLoaderSettingsDomainRepository, ICurrentContextService currentContextService) : IADLoaderSettingsDomainService, IScopedDependency
    {
        private readonly IRepository<ADLoaderSettingsDomain> _aDLoaderSettingsDomainRepository = aDLoaderSettingsDomainRepository;
        private readonly ICurrentContextService _currentContextService = currentContextService;

        /// <summary>
        /// Returns one page of rows ordered by ID, or every row in the repository's order when
        /// pageSize is -1; TotalCount counts all rows regardless of paging.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var result = _aDLoaderSettingsDomainRepository.GetAsync(x => true, cancellationToken);
            // Count runs synchronously against the query; Task.FromResult only wraps the number
            // already computed.
            var total = await Task.FromResult(result.Count());

            // Return all records
            if (pageSize == -1)
            {
                // With pageSize -1 the response reports page 0 and a page size equal to the total,
                // so the client sees one page holding everything.
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await result.ToListAsync(default)).ToADLoaderSettingsDomainIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // Ordering by ID before Skip keeps pages stable between calls; pageIndex is
            // zero-based, so pageIndex 2 with pageSize 10 skips 20 rows and returns rows 21 to 30.
            var frame = await result.OrderBy(x => x.ADLoaderSettingsDomainID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync(default);

            return new JsonResponse
            {
                IsSuccess = true,
                Data = frame.ToADLoaderSettingsDomainIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // An unknown ID yields null here, and the response is still marked successful with
                // null Data, so callers must check Data rather than the flag.
                var result = await _aDLoaderSettingsDomainRepository.GetAsync(x => x.ADLoaderSettingsDomainID == id, cancellationToken).FirstOrDefaultAsync(default);

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = result?.ToADLoaderSettingsDomainIOModel()
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.SpecifiedError,
                    Message = ex.Message,
                };
            }
        }
        public async Task<JsonResponse> StoreAsync(ADLoaderSettingsDomainIOModel model, CancellationToken cancellationToken)
        {
            // A null model maps to a null entity, which skips the write and the reset but still
            // returns success with null Data.
            var entity = model?.ToADLoaderSettingsDomain();
            var userID = _currentContextService.GetCurrentUserName();
            if (entity != null)
            {
                // Local server time and the current user name are stamped on every save, and both
                // user fields get the same value.
                entity.LastUpdate = DateTime.Now;
                entity.LastUpdateUser = userID;
                entity.LastUpdateLogOnUser = userID;

                // saveNow commits before the reset below, so the reset happens only after the
                // change is stored.
                await _aDLoaderSettingsDomainRepository.UpdateAsync(entity, cancellationToken, saveNow: true);

                DRARIRA.ActiveDirectory.DomainConfigManager.ResetStaticDic();
            }

            // Data holds the entity's ID as it stands after UpdateAsync returns.
            return new JsonResponse
            {
                IsSuccess = true,
                Data = entity?.ADLoaderSettingsDomainID,
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Nothing here checks whether a row matched the ID, so the reset and the success
            // response follow either way unless the repository throws.
            await _aDLoaderSettingsDomainRepository.DeleteAsync(x => x.ADLoaderSettingsDomainID == id, cancellationToken, saveNow: true);
            DRARIRA.ActiveDirectory.DomainConfigManager.ResetStaticDic();

            return new JsonResponse
            {
                IsSuccess = true,
            };
        }

        /// <summary>
        /// All rows become a DataTable, which is turned into a list of dynamic rows plus a
        /// dictionary describing each column's type code.
        /// </summary>
        public async Task<JsonResponse> GetFullInfoListAsync(CancellationToken cancellationToken)
        {
            try
            {
                var queryable = _aDLoaderSettingsDomainRepository.GetAsync(x => true, cancellationToken);
                // Unlike the other reads, this materialization passes the caller's cancellation
                // token.
                var listData = await queryable.ToListAsync(cancellationToken);
                var dt = listData.ToDataTable();

                var result = new DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report.RtReportExpandoDataResponseModel
                {
                    Data = dt.ToListDynamic(),
                    DicColumnTypeCode = dt.ToDicTypeCode()
                };

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = result
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.SpecifiedError,
                    Message = ex.Message,
                };
            }
        }
    }
}
