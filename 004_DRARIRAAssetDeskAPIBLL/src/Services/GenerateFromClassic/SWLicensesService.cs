/*
 * Lists, fetches by ID, stores and deletes SWLicenses rows through one injected repository,
 * converting between entities and SWLicensesIOModel and wrapping each result in a JsonResponse.
 * The read methods take the repository's query and count, order, page or filter it before
 * materializing. StoreAsync stamps the record with the current user's name and the local time
 * before handing it to UpdateAsync. Only GetByIdAsync turns exceptions into an error response; the
 * other methods let them reach the caller.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class SWLicensesService : ISWLicensesService,IScopedDependency
    {
          private readonly IRepository<SWLicenses> _sWLicensesRepository;
        private readonly ICurrentContextService _currentContextService;

        public SWLicensesService(IRepository<SWLicenses> sWLicensesRepository, ICurrentContextService currentContextService)
        {
            _sWLicensesRepository = sWLicensesRepository;
            _currentContextService = currentContextService;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _sWLicensesRepository.GetAsync(x => true, cancellationToken, null);

            // The count runs synchronously, as its own query before paging, so TotalCount covers
            // every row and not just the returned page.
            var total = query.Count();

            // A pageSize of -1 returns all rows unordered, with PageIndex 0 and PageSize set to
            // the total.
            if (pageSize == -1)
            {
                return new JsonResponse { IsSuccess = true,Data = (await query.ToListAsync()).ToSWLicensesIOModel(), PageIndex = 0, PageSize = total, TotalCount = total };
            }

            // Ordering by ID keeps pages stable; for example, pageIndex 2 with pageSize 10 skips
            // 20 rows and returns rows 21 to 30.
            var dbData = await query.OrderBy(x => x.SWLicensesID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

            return new JsonResponse { IsSuccess = true,Data = dbData.ToSWLicensesIOModel(), PageIndex = pageIndex, PageSize = pageSize, TotalCount = total };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {

            try
            {
                var getById = await _sWLicensesRepository.GetAsync(x => x.SWLicensesID == id, cancellationToken, null).FirstOrDefaultAsync();

                // An unknown ID still gives IsSuccess true, with Data null.
                return new JsonResponse { IsSuccess = true,Data = getById?.ToSWLicensesIOModel() };
            }
            catch (Exception e)
            {
                return new JsonResponse { IsSuccess = false,ErrorCode = ErrorCodes.DatabaseErrorOccurred, Message = e.Message };
            }
        }

        public async Task<JsonResponse> StoreAsync(SWLicensesIOModel model,
            CancellationToken cancellationToken)
        {
            var item = model?.ToSWLicenses();

            // The user name is read even when model is null and nothing is stored.
            var userName = _currentContextService.GetCurrentUserName();

            if (item != null)
            {
                // These audit values replace whatever the model carried.
                item.LastUpdate = DateTime.Now;
                item.LastUpdateUser = userName;
                item.LastUpdateLogOnUser = userName;

                await _sWLicensesRepository.UpdateAsync(item, cancellationToken, true);
            }

            // A null model stores nothing but still reports success, with Data null.
            return new JsonResponse { IsSuccess = true,Data = item?.SWLicensesID };
        }

        public async Task<JsonResponse> DeleteAsync(long id,
            CancellationToken cancellationToken)
        {
            await _sWLicensesRepository.DeleteAsync(x => x.SWLicensesID == id, cancellationToken, true);

            return new JsonResponse { IsSuccess = true };
        }
    }
}
