/*
 * Exposes paged listing, lookup by ID, store and delete for ObjectBookInvoice rows, with the
 * injected repository doing all data access. Each method converts between the entity and
 * ObjectBookInvoiceIOModel and returns a JsonResponse carrying a success flag and data. Paging
 * fields in the list response let callers request further pages.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
	public class ObjectBookInvoiceService : IObjectBookInvoiceService, IScopedDependency
	{
		private readonly IRepository<ObjectBookInvoice> _objectBookInvoiceRepository;

		public ObjectBookInvoiceService(IRepository<ObjectBookInvoice> objectBookInvoiceRepository)
		{
			_objectBookInvoiceRepository = objectBookInvoiceRepository;
		}

		public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
		{
			var query = _objectBookInvoiceRepository.GetAsync(x => true, cancellationToken);
			// The count runs over the unfiltered query before any Skip or Take, so TotalCount is
			// the full row count rather than the page size.
			var total = query.Count();
			// -1 is the sentinel for all rows, which come back without the ID ordering that the
			// paged branch applies.
			if (pageSize == -1)
			{
				var data = await query.ToListAsync();
				return new JsonResponse
				{
					IsSuccess = true,
					Data = data.ToObjectBookInvoiceIOModel(),
					PageIndex = 0,
					PageSize = total,
					TotalCount = total
				};
			}
			// Skip is pageSize times pageIndex, so pageIndex is zero-based: pageIndex 0 with
			// pageSize 25 returns the first 25 rows.
			var items = await query.OrderBy(x => x.ObjectBookInvoiceID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
			return new JsonResponse
			{
				IsSuccess = true,
				Data = items.ToObjectBookInvoiceIOModel(),
				PageIndex = pageIndex,
				PageSize = pageSize,
				TotalCount = total
			};
		}

		public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
		{
			try
			{
				// FirstOrDefaultAsync returns null when nothing matches, which the
				// null-conditional call turns into null Data with IsSuccess still true.
				var item = await _objectBookInvoiceRepository.GetAsync(x => x.ObjectBookInvoiceID == id, cancellationToken).FirstOrDefaultAsync();
				return new JsonResponse
				{
					IsSuccess = true,
					Data = item?.ToObjectBookInvoiceIOModel()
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

		public async Task<JsonResponse> StoreAsync(ObjectBookInvoiceIOModel model, CancellationToken cancellationToken)
		{
			// Nothing is written when the model is null; the reply is then success with a null ID.
			var item = model?.ToObjectBookInvoice();
			if (item != null)
			{
				await _objectBookInvoiceRepository.UpdateAsync(item, cancellationToken);
			}
			return new JsonResponse
			{
				IsSuccess = true,
				Data = item?.ObjectBookInvoiceID
			};
		}

		public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
		{
			// The response does not reveal whether a row with this ID existed.
			await _objectBookInvoiceRepository.DeleteAsync(x => x.ObjectBookInvoiceID == id, cancellationToken);
			return new JsonResponse
			{
				IsSuccess = true
			};
		}
	}
}
