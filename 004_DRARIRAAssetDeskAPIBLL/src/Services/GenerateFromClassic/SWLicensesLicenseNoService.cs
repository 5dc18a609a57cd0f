/*
 * Provides listing, lookup, save and delete for SWLicensesLicenseNo records over a single injected
 * repository, returning JsonResponse objects built from SWLicensesLicenseNoIOModel mappings.
 * StoreAsync writes the mapped entity as given, with no audit stamping, and no current-context
 * service is injected.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class SWLicensesLicenseNoService : ISWLicensesLicenseNoService, IScopedDependency
    {
        private readonly IRepository<SWLicensesLicenseNo> _sWLicensesLicenseNoRepository;
        public SWLicensesLicenseNoService(IRepository<SWLicensesLicenseNo> sWLicensesLicenseNoRepository)
        {
            _sWLicensesLicenseNoRepository = sWLicensesLicenseNoRepository;
        }

        #region CRUD Methods
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _sWLicensesLicenseNoRepository.GetAsync(x => true, cancellationToken);
            // TotalCount reflects the unpaged row count, taken before Skip and Take are applied.
            var total = query.Count();

            // With pageSize -1 the whole table comes back, reported as page 0 with a page size
            // equal to the total.
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToSWLicensesLicenseNoIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // Ordered by SWLicensesLicenseNoID before skipping so page boundaries are
            // deterministic; pageIndex 3 with pageSize 25 skips 75 rows and returns up to 25.
            var list = await query
                .OrderBy(x => x.SWLicensesLicenseNoID)
                .Skip(pageSize * pageIndex)
                .Take(pageSize)
                .ToListAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = list.ToSWLicensesLicenseNoIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var entity = await _sWLicensesLicenseNoRepository.GetAsync(x => x.SWLicensesLicenseNoID == id, cancellationToken).FirstOrDefaultAsync();
                // Stays null when no record matches, which is returned as a successful empty
                // result.
                SWLicensesLicenseNoIOModel? response = entity?.ToSWLicensesLicenseNoIOModel();
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = response
                };
            }
            catch (Exception ex)
            {
                // Lookup or mapping failures are converted into an UnknownError response instead
                // of propagating.
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.UnknownError,
                    Message = ex.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(SWLicensesLicenseNoIOModel? model, CancellationToken cancellationToken)
        {
            var entity = model?.ToSWLicensesLicenseNo();

            // Nothing is written for a null model, yet the response still reports success, with
            // Data null.
            if (entity != null)
                await _sWLicensesLicenseNoRepository.UpdateAsync(entity, cancellationToken);

            return new JsonResponse
            {
                IsSuccess = true,
                Data = entity?.SWLicensesLicenseNoID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Reports success without checking whether a row with this ID existed.
            await _sWLicensesLicenseNoRepository.DeleteAsync(x => x.SWLicensesLicenseNoID == id, cancellationToken);

            return new JsonResponse
            {
                IsSuccess = true
            };
        }
        #endregion
    }
}
