/*
 * Exposes list, single-item, store and delete operations for saved photo link records over a
 * generic repository, wrapping every result in a JsonResponse. Listing counts the whole table
 * first, then returns either every row or one ID-ordered page of it. Entities are mapped to IO
 * models before they leave the service. Only the single-item lookup turns exceptions into a failed
 * response; exceptions from the other methods reach the caller.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class SavedPhotoLinkService : ISavedPhotoLinkService, IScopedDependency
    {
        private readonly IRepository<SavedPhotoLink> _savedPhotoLinkRepository;
        public SavedPhotoLinkService(IRepository<SavedPhotoLink> savedPhotoLinkRepository)
        {
            _savedPhotoLinkRepository = savedPhotoLinkRepository;
        }
        /// <summary>
        /// A pageSize of -1 returns every row unordered, with PageIndex 0 and PageSize set to the
        /// total. Any other value selects one page ordered by SavedPhotoLinkID: for example,
        /// pageIndex 2 and pageSize 10 skip 20 rows and return rows 21 to 30.
        /// </summary>
        public async Task<JsonResponse> GetAsync(System.Threading.CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _savedPhotoLinkRepository.GetAsync(x => true, cancellationToken);
            // TotalCount covers the whole table in both branches, not just the returned page.
            var total = query.Count();

            if (pageSize == -1)
            {
                var all = await query.ToListAsync();
                return new JsonResponse { IsSuccess = true, Data = all.ToSavedPhotoLinkIOModel(), PageIndex = 0, PageSize = total, TotalCount = total };
            }
            else
            {
                var response = await query.OrderBy(x => x.SavedPhotoLinkID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

                return new JsonResponse { IsSuccess = true, Data = response.ToSavedPhotoLinkIOModel(), PageIndex = pageIndex, PageSize = pageSize, TotalCount = total };
            }


        }
        public async Task<JsonResponse> GetByIdAsync(long id, System.Threading.CancellationToken cancellationToken)
        {
            try
            {
                var savedphotolink = await _savedPhotoLinkRepository.GetAsync(x => x.SavedPhotoLinkID == id, cancellationToken).FirstOrDefaultAsync();
                // A missing id still yields IsSuccess true, with Data null.
                return new JsonResponse { IsSuccess = true, Data = savedphotolink?.ToSavedPhotoLinkIOModel() };
            }
            catch (Exception ex)
            {
                return new JsonResponse { IsSuccess = false, ErrorCode = ErrorCodes.Default, Message = ex.Message };
            }
        }
        public async Task<JsonResponse> StoreAsync(SavedPhotoLinkIOModel model, System.Threading.CancellationToken cancellationToken)
        {
            // A null model means nothing is written, and the response is still a success with null
            // Data.
            var savedphotolink = model?.ToSavedPhotoLink();
            if (savedphotolink != null)
            {
                await _savedPhotoLinkRepository.UpdateAsync(savedphotolink, cancellationToken);
            }


            return new JsonResponse { IsSuccess = true, Data = savedphotolink?.SavedPhotoLinkID };
        }
        public async Task<JsonResponse> DeleteAsync(long id, System.Threading.CancellationToken cancellationToken)
        {
            await _savedPhotoLinkRepository.DeleteAsync(x => x.SavedPhotoLinkID == id, cancellationToken);

            return new JsonResponse { IsSuccess = true };
        }
    }
}
