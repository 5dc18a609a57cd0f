/*
 * Provides list, lookup, save and delete operations over CSV import template records, reading and
 * writing them through the injected repository and wrapping every result in a JsonResponse.
 * Entities are converted to and from CSVImportTemplateIOModel by extension methods, so callers
 * only ever see IO models. StoreAsync also reads the current user name from the context service to
 * stamp audit fields before saving. The calls are independent of each other and share no state
 * beyond the two injected dependencies.
 */
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class CSVImportTemplateService : ICSVImportTemplateService, IScopedDependency
    {
        private readonly IRepository<CSVImportTemplate> _cSVImportTemplateRepository;
        private readonly ICurrentContextService _currentContextService;

        public CSVImportTemplateService(IRepository<CSVImportTemplate> cSVImportTemplateRepository, ICurrentContextService currentContextService)
        {
            _cSVImportTemplateRepository = cSVImportTemplateRepository;
            _currentContextService = currentContextService;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // The always-true predicate selects every row, and Count runs on that unfiltered
            // query, so TotalCount is the size of the whole table whichever page is requested.
            var query = _cSVImportTemplateRepository.GetAsync(x => true, cancellationToken);

            var total = query.Count();

            // A pageSize of -1 means return everything without paging; PageSize then echoes the
            // row count, so with 12 rows the reply has PageIndex 0, PageSize 12 and TotalCount 12.
            if (pageSize == -1)
            {
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToCSVImportTemplateIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // Ordering by ID keeps page contents consistent between calls. pageIndex is
            // zero-based: pageSize 10 and pageIndex 2 skip 20 rows and return rows 21 to 30.
            var lst = await query.OrderBy(x => x.CSVImportTemplateID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = (lst).ToCSVImportTemplateIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // FirstOrDefaultAsync yields null when no row has this ID, and the
                // null-conditional below then gives null Data with IsSuccess still true, so a
                // missing ID does not count as an error.
                var entity = await _cSVImportTemplateRepository.GetAsync(x => x.CSVImportTemplateID == id, cancellationToken).FirstOrDefaultAsync();
                var result = entity?.ToCSVImportTemplateIOModel();
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = result
                };
            }
            catch (Exception ex)
            {
                // Only this method catches exceptions and turns them into a failed response
                // carrying SERVERERROR and the exception message; the other methods let them
                // propagate.
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.SERVERERROR,
                    Message = ex.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(CSVImportTemplateIOModel model, CancellationToken cancellationToken)
        {
            // A null model produces a null entity, so nothing is saved and the reply is still a
            // success with null Data.
            var csvimporttemplate = model?.ToCSVImportTemplate();
            // Despite its name, this variable holds the current user name, and it fills both user
            // audit fields below.
            var now = _currentContextService.GetCurrentUserName();

            if (csvimporttemplate != null)
            {
                csvimporttemplate.LastUpdate = DateTime.Now;
                csvimporttemplate.LastUpdateUser = now;
                csvimporttemplate.LastUpdateLogOnUser = now;
                await _cSVImportTemplateRepository.UpdateAsync(csvimporttemplate, cancellationToken, true);
            }

            // The returned ID is read from the entity after UpdateAsync has finished.
            return new JsonResponse()
            {
                IsSuccess = true ,
                Data = csvimporttemplate?.CSVImportTemplateID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is reported whether or not any row matched the ID.
            await _cSVImportTemplateRepository.DeleteAsync(x => x.CSVImportTemplateID == id, cancellationToken, true);
            return new JsonResponse()
            {
                IsSuccess = true,
            };
        }
    }
}
