/*
 * Lists, fetches, stores and deletes ObjectBook rows through the injected repository and returns
 * each outcome as a JsonResponse. It works like the invoice services but also depends on the
 * current-context service: before a store, it stamps the entity with the time and the current user
 * name. Reads and deletes leave those audit fields untouched.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
using DRARIRA.AssetDesk.API.Core.Authentication;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
	public class ObjectBookService : IObjectBookService, IScopedDependency
	{
		private readonly IRepository<ObjectBook> _objectBookRepository;
		private readonly ICurrentContextService _currentContextService;

		public ObjectBookService(IRepository<ObjectBook> objectBookRepository, ICurrentContextService currentContextService)
		{
			_objectBookRepository = objectBookRepository;
			_currentContextService = currentContextService;
		}

		public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
		{
			var query = _objectBookRepository.GetAsync(x => true, cancellationToken);
			// Counting happens before paging so TotalCount reflects every row, which callers need
			// in order to work out how many pages exist.
			var total = query.Count();
			// With pageSize -1 the whole set is returned as one page, with PageIndex 0 and
			// PageSize set to total.
			if (pageSize == -1)
			{
				var data = await query.ToListAsync();
				return new JsonResponse
				{
					IsSuccess = true,
					Data = data.ToObjectBookIOModel(),
					PageIndex = 0,
					PageSize = total,
					TotalCount = total
				};
			}
			// For pageIndex 3 and pageSize 20, Skip(60) then Take(20) returns rows 61 to 80 in ID
			// order.
			var items = await query.OrderBy(x => x.ObjectBookID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
			return new JsonResponse
			{
				IsSuccess = true,
				Data = items.ToObjectBookIOModel(),
				PageIndex = pageIndex,
				PageSize = pageSize,
				TotalCount = total
			};
		}

		public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
		{
			try
			{
				// A missing row yields success with null Data; the ObjectNotFound code below
				// appears only when the query throws.
				var item = await _objectBookRepository.GetAsync(x => x.ObjectBookID == id, cancellationToken).FirstOrDefaultAsync();
				return new JsonResponse
				{
					IsSuccess = true,
					Data = item?.ToObjectBookIOModel()
				};
			}
			catch (Exception ex)
			{
				return new JsonResponse
				{
					IsSuccess = false,
					ErrorCode = Core.Enums.ErrorCodes.ObjectNotFound,
					Message = ex.Message
				};
			}
		}

		public async Task<JsonResponse> StoreAsync(ObjectBookIOModel model, CancellationToken cancellationToken)
		{
			var item = model?.ToObjectBook();
            // The user name is read even when the model is null, though it is used only if an
            // entity exists.
            var currentUser = _currentContextService.GetCurrentUserName();

            if (item != null)
            {
                // These stamps overwrite any audit values the caller sent, so the stored values
                // always come from the server clock and the current context.
                item.LastUpdate = DateTime.Now;
                item.LastUpdateUser = currentUser;
                // The same name is written to both user fields.
                item.LastUpdateLogOnUser = currentUser;

                await _objectBookRepository.UpdateAsync(item, cancellationToken);
			}
			// Data is the entity's ID after the update call, or null when no model was given.
			return new JsonResponse
			{
				IsSuccess = true,
				Data = item?.ObjectBookID
			};
		}

		public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
		{
			// Success is returned even when no row matches the ID.
			await _objectBookRepository.DeleteAsync(x => x.ObjectBookID == id, cancellationToken);
			return new JsonResponse
			{
				IsSuccess = true
			};
		}
	}
}
