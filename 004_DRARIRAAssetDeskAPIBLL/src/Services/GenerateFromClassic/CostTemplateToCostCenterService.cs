/*
 * Exposes paged listing, lookup by ID, save and delete for cost template to cost center records,
 * working only through the injected repository. Each method maps between CostTemplateToCostCenter
 * entities and their IO models with extension methods and returns the result inside a
 * JsonResponse. Unlike the CSV template service, saving stamps no audit fields and the entity is
 * passed to the repository exactly as converted.
 */
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class CostTemplateToCostCenterService : ICostTemplateToCostCenterService, IScopedDependency
    {
        private readonly IRepository<CostTemplateToCostCenter> _costTemplateToCostCenterRepository;

        public CostTemplateToCostCenterService(IRepository<CostTemplateToCostCenter> costTemplateToCostCenterRepository)
        {
            _costTemplateToCostCenterRepository = costTemplateToCostCenterRepository;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // Every row is selected, and the synchronous Count on this query gives the table total
            // that is reported for any page.
            var query = _costTemplateToCostCenterRepository.GetAsync(x => true, cancellationToken);

            var total = query.Count();

            // -1 disables paging: all rows come back, PageIndex is 0 and PageSize equals the
            // total.
            if (pageSize == -1)
            {
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToCostTemplateToCostCenterIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // Rows are sorted by ID before Skip and Take so pages don't overlap; pageSize 25 with
            // pageIndex 1 returns rows 26 to 50.
            var lst = await query.OrderBy(x => x.CostTemplateToCostCenterID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = (lst).ToCostTemplateToCostCenterIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // When no row matches, entity is null and the reply succeeds with null Data rather
                // than signalling not found.
                var entity = await _costTemplateToCostCenterRepository.GetAsync(x => x.CostTemplateToCostCenterID == id, cancellationToken).FirstOrDefaultAsync();
                var result = entity?.ToCostTemplateToCostCenterIOModel();
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = result
                };
            }
            catch (Exception ex)
            {
                // Any exception during the lookup is returned as a failed response with
                // SERVERERROR instead of being thrown.
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.SERVERERROR,
                    Message = ex.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(CostTemplateToCostCenterIOModel model, CancellationToken cancellationToken)
        {
            // When model is null, nothing is written and Data below is null, yet IsSuccess stays
            // true.
            var costtemplatetocostcenter = model?.ToCostTemplateToCostCenter();

            if (costtemplatetocostcenter != null)
            {
                await _costTemplateToCostCenterRepository.UpdateAsync(costtemplatetocostcenter, cancellationToken, true);
            }

            return new JsonResponse()
            {
                IsSuccess = true ,
                Data = costtemplatetocostcenter?.CostTemplateToCostCenterID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // The delete goes through a predicate on the ID, and the reply does not say whether a
            // row was removed.
            await _costTemplateToCostCenterRepository.DeleteAsync(x => x.CostTemplateToCostCenterID == id, cancellationToken, true);
            return new JsonResponse()
            {
                IsSuccess = true,
            };
        }
    }
}
