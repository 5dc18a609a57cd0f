/*
 * Lists, looks up by key, saves and deletes form type records through the injected repository and
 * returns each result as a JsonResponse. Entities are mapped to and from FormTypeIOModel by
 * extension methods. Unlike the other services here, saving stamps only LastUpdate and records no
 * user, since no current context service is injected. Only the lookup by key catches exceptions.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Enums;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class FormTypeService : IFormTypeService, IScopedDependency
    {
        private readonly IRepository<FormType> _formTypeRepository;

        public FormTypeService(IRepository<FormType> formTypeRepository)
        {
            _formTypeRepository = formTypeRepository;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _formTypeRepository.GetAsync(x => true, cancellationToken);
            // TotalCount comes from this count of all rows, taken before any paging is applied.
            var total = query.Count();

            // A pageSize of -1 returns all rows unpaged, reporting PageIndex 0 and PageSize equal
            // to the total.
            if (pageSize == -1)
            {
                return new JsonResponse { IsSuccess = true, Data = (await query.ToListAsync()).ToFormTypeIOModel(), PageIndex = 0, PageSize = total, TotalCount = total };
            }

            // The page starts at pageSize * pageIndex in FormTypeID order; for example, pageIndex
            // 0 with pageSize 25 returns the first 25 rows.
            var modelList = await query.OrderBy(x => x.FormTypeID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
            return new JsonResponse { IsSuccess = true, Data = modelList.ToFormTypeIOModel(), PageIndex = pageIndex, PageSize = pageSize, TotalCount = total };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // When no row has this id the result is null, so the response succeeds with null
                // Data rather than an error.
                var model = await _formTypeRepository.GetAsync(x => x.FormTypeID == id, cancellationToken).FirstOrDefaultAsync();
                return new JsonResponse { IsSuccess = true, Data = model?.ToFormTypeIOModel() };
            }
            catch (Exception ex)
            {
                // Any failure during the lookup is reported as Code600, with the exception message
                // passed back to the caller.
                return new JsonResponse { IsSuccess = false, ErrorCode = ErrorCodes.Code600, Message = ex.Message };
            }
        }

        public async Task<JsonResponse> StoreAsync(FormTypeIOModel model, CancellationToken cancellationToken)
        {
            var formtype = model?.ToFormType();
            // With a null model nothing is written, yet success is still returned with null Data.
            if (formtype is not null)
            {
                formtype.LastUpdate = DateTime.Now;
                await _formTypeRepository.UpdateAsync(formtype, cancellationToken, true);
            }
            return new JsonResponse { IsSuccess = true, Data = formtype?.FormTypeID };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            await _formTypeRepository.DeleteAsync(x => x.FormTypeID == id, cancellationToken, true);
            return new JsonResponse { IsSuccess = true };
        }
    }
}
