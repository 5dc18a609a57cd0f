/*
 * Exposes paged listing, lookup by ID, store and delete for UserRoleToReportTemplate records, each
 * returning its result wrapped in a JsonResponse. Every method calls the injected repository
 * directly and converts between entities and the IO model with the mapping extensions, so the
 * repository is the only state shared between calls. Only GetByIdAsync catches exceptions; the
 * other methods let repository errors reach the caller.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class UserRoleToReportTemplateService : IUserRoleToReportTemplateService, IScopedDependency
    {
        private readonly IRepository<UserRoleToReportTemplate> _userRoleToReportTemplateRepository;

        
        public UserRoleToReportTemplateService(IRepository<UserRoleToReportTemplate> userRoleToReportTemplateRepository)
        {
            _userRoleToReportTemplateRepository = userRoleToReportTemplateRepository;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // The query uses an always-true filter, so it matches every row; it is built once and
            // then reused for both the count and the page.
            var userroletoreporttemplateQueryable = _userRoleToReportTemplateRepository.GetAsync(x => true, cancellationToken);
            // Count runs synchronously as a separate query over all rows, so TotalCount reports
            // the full table size whatever page is requested.
            int total = userroletoreporttemplateQueryable.Count();

            // A pageSize of -1 means the caller wants everything: all rows are returned unordered,
            // with PageIndex 0 and PageSize set to the total count.
            if (pageSize == -1)
            {
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = (await userroletoreporttemplateQueryable.ToListAsync()).ToUserRoleToReportTemplateIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // Ordering by ID makes the pages stable between requests; for example, pageIndex 2
            // with pageSize 10 skips 20 rows and returns the 21st to 30th by ID.
            var data = await userroletoreporttemplateQueryable.OrderBy(x => x.UserRoleToReportTemplateID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = data.ToUserRoleToReportTemplateIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };

        }


        /// <summary>
        /// A missing ID is not treated as an error: entity is null, the ?. leaves model null, and
        /// the response is still successful with null Data.
        /// </summary>
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var entity = await _userRoleToReportTemplateRepository.GetAsync(x => x.UserRoleToReportTemplateID == id, cancellationToken).FirstOrDefaultAsync();
                var model = entity?.ToUserRoleToReportTemplateIOModel();

                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = model
                };

            }
            catch (Exception ex)
            {
                // The exception message is passed back to the caller in the response instead of
                // being rethrown.
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.Error_EntityUpdateFailed,
                    Message = ex.Message
                };
            }
        }

        /// <summary>
        /// A null model maps to a null entity, so nothing is written and the response reports
        /// success with null Data.
        /// </summary>
        public async Task<JsonResponse> StoreAsync(UserRoleToReportTemplateIOModel? model, CancellationToken cancellationToken)
        {
            var userroletoreporttemplate = model?.ToUserRoleToReportTemplate();

            if(userroletoreporttemplate != null)
            {
                await _userRoleToReportTemplateRepository.UpdateAsync(userroletoreporttemplate, cancellationToken, true);
            }

            // Data carries the ID read from the entity after UpdateAsync has run.
            return new JsonResponse() {IsSuccess = true,Data = userroletoreporttemplate?.UserRoleToReportTemplateID};
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // The response does not depend on how many rows matched the ID, so deleting an ID that
            // does not exist also reports success.
            await _userRoleToReportTemplateRepository.DeleteAsync(x => x.UserRoleToReportTemplateID == id, cancellationToken, true);
            return new JsonResponse() { IsSuccess = true };
        }
    }
}
