/*
 * Lists, looks up by key, saves and deletes form host designer records through the injected
 * repository, and wraps each result in a JsonResponse. Entities are mapped to and from their IO
 * model by extension methods. Saving stamps the record with the current local time and with the
 * user name from the current context service. Only the lookup by key turns exceptions into a
 * failed response; the other methods let them reach the caller.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Enums;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class FormHostDesignerService : IFormHostDesignerService, IScopedDependency
    {
        private readonly IRepository<FormHostDesigner> _formHostDesignerRepository;
        private readonly ICurrentContextService _currentContextService;

        public FormHostDesignerService(IRepository<FormHostDesigner> formHostDesignerRepository, ICurrentContextService currentContextService)
        {
            _formHostDesignerRepository = formHostDesignerRepository;
            _currentContextService = currentContextService;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _formHostDesignerRepository.GetAsync(x => true, cancellationToken);
            // The count runs over the whole unfiltered query before paging, so TotalCount stays
            // the full record count whatever page is requested.
            var total = query.Count();

            // A pageSize of -1 means no paging: every record is returned, PageIndex is reported as
            // 0 and PageSize as the total.
            if (pageSize == -1)
            {
                return new JsonResponse { IsSuccess = true, Data = (await query.ToListAsync()).ToFormHostDesignerIOModel(), PageIndex = 0, PageSize = total, TotalCount = total };
            }

            // Ordering by FormHostDesignerID gives Skip and Take a fixed sequence; for example,
            // pageIndex 2 with pageSize 10 skips 20 rows and returns rows 21 to 30.
            var modelList = await query.OrderBy(x => x.FormHostDesignerID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
            return new JsonResponse { IsSuccess = true, Data = modelList.ToFormHostDesignerIOModel(), PageIndex = pageIndex, PageSize = pageSize, TotalCount = total };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // An unknown id is not treated as an error: FirstOrDefaultAsync yields null, and
                // the response is still successful with null Data.
                var model = await _formHostDesignerRepository.GetAsync(x => x.FormHostDesignerID == id, cancellationToken).FirstOrDefaultAsync();
                return new JsonResponse { IsSuccess = true, Data = model?.ToFormHostDesignerIOModel() };
            }
            catch (Exception ex)
            {
                return new JsonResponse { IsSuccess = false, ErrorCode = ErrorCodes.Code600, Message = ex.Message };
            }
        }

        public async Task<JsonResponse> StoreAsync(FormHostDesignerIOModel model, CancellationToken cancellationToken)
        {
            var formhostdesigner = model?.ToFormHostDesigner();
            // The user name is read even when the model is null, before it is known whether
            // anything will be written.
            var loggedUserName = _currentContextService.GetCurrentUserName();
            // A null model leaves the entity null, so nothing is written and the response still
            // reports success, with null Data.
            if (formhostdesigner is not null)
            {
                formhostdesigner.LastUpdate = DateTime.Now;
                formhostdesigner.LastUpdateUser = loggedUserName;
                formhostdesigner.LastUpdateLogOnUser = loggedUserName;
                await _formHostDesignerRepository.UpdateAsync(formhostdesigner, cancellationToken, true);
            }
            return new JsonResponse { IsSuccess = true, Data = formhostdesigner?.FormHostDesignerID };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // The response is successful without saying whether any row matched the id.
            await _formHostDesignerRepository.DeleteAsync(x => x.FormHostDesignerID == id, cancellationToken, true);
            return new JsonResponse { IsSuccess = true };
        }
    }
}
