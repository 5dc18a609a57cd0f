/*
 * Handles list, single-item, store and delete requests for ObjectBookInvoicePrintSet rows through
 * one injected repository, and wraps each result in a JsonResponse. Entities become IO models on
 * the way out, and the incoming IO model becomes an entity before the repository sees it. The
 * repository is the only state, so the methods need no call order.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
	public class ObjectBookInvoicePrintSetService : IObjectBookInvoicePrintSetService, IScopedDependency
	{
		private readonly IRepository<ObjectBookInvoicePrintSet> _objectBookInvoicePrintSetRepository;

		public ObjectBookInvoicePrintSetService(IRepository<ObjectBookInvoicePrintSet> objectBookInvoicePrintSetRepository)
		{
			_objectBookInvoicePrintSetRepository = objectBookInvoicePrintSetRepository;
		}

		public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
		{
			// The predicate matches every row, so total counts the whole set and paging is the
			// only narrowing applied.
			var query = _objectBookInvoicePrintSetRepository.GetAsync(x => true, cancellationToken);
			var total = query.Count();
			// A pageSize of -1 asks for every row unpaged, and the response reports page 0 with
			// PageSize equal to the row count.
			if (pageSize == -1)
			{
				var data = await query.ToListAsync();
				return new JsonResponse
				{
					IsSuccess = true,
					Data = data.ToObjectBookInvoicePrintSetIOModel(),
					PageIndex = 0,
					PageSize = total,
					TotalCount = total
				};
			}
			// Ordering by ID keeps pages stable between calls; for example, pageIndex 2 with
			// pageSize 10 skips 20 rows and returns rows 21 to 30.
			var items = await query.OrderBy(x => x.ObjectBookInvoicePrintSetID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
			return new JsonResponse
			{
				IsSuccess = true,
				Data = items.ToObjectBookInvoicePrintSetIOModel(),
				PageIndex = pageIndex,
				PageSize = pageSize,
				TotalCount = total
			};
		}

		public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
		{
			try
			{
				// An unknown ID is not an error here: item is null, so the response succeeds with
				// null Data, and only a thrown exception yields ObjectNotFound.
				var item = await _objectBookInvoicePrintSetRepository.GetAsync(x => x.ObjectBookInvoicePrintSetID == id, cancellationToken).FirstOrDefaultAsync();
				return new JsonResponse
				{
					IsSuccess = true,
					Data = item?.ToObjectBookInvoicePrintSetIOModel()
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

		public async Task<JsonResponse> StoreAsync(ObjectBookInvoicePrintSetIOModel model, CancellationToken cancellationToken)
		{
			// A null model gives a null item, which skips the repository call and still returns
			// success with null Data.
			var item = model?.ToObjectBookInvoicePrintSet();
			if (item != null)
			{
				await _objectBookInvoicePrintSetRepository.UpdateAsync(item, cancellationToken);
			}
			return new JsonResponse
			{
				IsSuccess = true,
				Data = item?.ObjectBookInvoicePrintSetID
			};
		}

		public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
		{
			// Success is reported whether or not any row matched the ID.
			await _objectBookInvoicePrintSetRepository.DeleteAsync(x => x.ObjectBookInvoicePrintSetID == id, cancellationToken);
			return new JsonResponse
			{
				IsSuccess = true
			};
		}
	}
}
