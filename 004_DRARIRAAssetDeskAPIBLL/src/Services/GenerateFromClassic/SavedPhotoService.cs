/*
 * Serves saved photo records through the same list, lookup, store and delete pattern, reading and
 * writing through a generic repository and returning JsonResponse objects. Before a photo is
 * stored, it is stamped with the current local time and the user name taken from the current
 * context service, so every stored row records who changed it last. Listing computes the
 * table-wide count before choosing between an unpaged result and an ID-ordered page.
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
    public class SavedPhotoService : ISavedPhotoService, IScopedDependency
    {
        private readonly IRepository<SavedPhoto> _savedPhotoRepository;
        private readonly ICurrentContextService _currentContextService;
        public SavedPhotoService(IRepository<SavedPhoto> savedPhotoRepository, ICurrentContextService currentContextService)
        {
            _savedPhotoRepository = savedPhotoRepository;
            _currentContextService = currentContextService;
        }
        public async Task<JsonResponse> GetAsync(System.Threading.CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _savedPhotoRepository.GetAsync(x => true, cancellationToken);
            var total = query.Count();

            if (pageSize == -1)
            {
                var all = await query.ToListAsync();
                return new JsonResponse { IsSuccess = true, Data = all.ToSavedPhotoIOModel(), PageIndex = 0, PageSize = total, TotalCount = total };
            }
            else
            {
                // Skip passes over pageSize * pageIndex rows, so page 0 with size 25 returns the
                // first 25 IDs in ascending order.
                var response = await query.OrderBy(x => x.SavedPhotoID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

                return new JsonResponse { IsSuccess = true, Data = response.ToSavedPhotoIOModel(), PageIndex = pageIndex, PageSize = pageSize, TotalCount = total };
            }


        }
        public async Task<JsonResponse> GetByIdAsync(long id, System.Threading.CancellationToken cancellationToken)
        {
            try
            {
                var savedphoto = await _savedPhotoRepository.GetAsync(x => x.SavedPhotoID == id, cancellationToken).FirstOrDefaultAsync();
                return new JsonResponse { IsSuccess = true, Data = savedphoto?.ToSavedPhotoIOModel() };
            }
            catch (Exception ex)
            {
                // Lookup failures become ErrorCodes.Default with the exception message instead of
                // being thrown.
                return new JsonResponse { IsSuccess = false, ErrorCode = ErrorCodes.Default, Message = ex.Message };
            }
        }
        public async Task<JsonResponse> StoreAsync(SavedPhotoIOModel model, System.Threading.CancellationToken cancellationToken)
        {
            var savedphoto = model?.ToSavedPhoto();
            // The user name is read even when the model is null; it is used only if there is an
            // entity to store.
            var logOnUser = _currentContextService.GetCurrentUserName();
            if (savedphoto != null)
            {
                // The audit fields are overwritten here, so any LastUpdate, LastUpdateUser or
                // LastUpdateLogOnUser values that came from the model are never kept.
                savedphoto.LastUpdate = DateTime.Now;
                savedphoto.LastUpdateUser = logOnUser;
                savedphoto.LastUpdateLogOnUser = logOnUser;
                await _savedPhotoRepository.UpdateAsync(savedphoto, cancellationToken);
            }


            return new JsonResponse { IsSuccess = true, Data = savedphoto?.SavedPhotoID };
        }
        public async Task<JsonResponse> DeleteAsync(long id, System.Threading.CancellationToken cancellationToken)
        {
            // Success is reported whenever the repository call completes, so the response does not
            // say whether a row with that id existed.
            await _savedPhotoRepository.DeleteAsync(x => x.SavedPhotoID == id, cancellationToken);

            return new JsonResponse { IsSuccess = true };
        }
    }
}
