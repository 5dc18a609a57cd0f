/*
 * Reads, pages, stores and deletes HWMonManufact records through an injected repository, mapping
 * entities to HWMonManufactIOModel and back and wrapping each result in a JsonResponse. Only the
 * lookup by id turns exceptions into a failed response; the other methods let them propagate.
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
    public class HWMonManufactService : IHWMonManufactService, IScopedDependency
	{
		private readonly IRepository<HWMonManufact> _hWMonManufactRepository;
		public HWMonManufactService(IRepository<HWMonManufact> hWMonManufactRepository)
		{
			_hWMonManufactRepository = hWMonManufactRepository;
		}

		public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
		{
			var q = _hWMonManufactRepository.GetAsync(x => true, cancellationToken);
			// Counted over the whole set before paging, so TotalCount is the full row count for
			// every page.
			var total = q.Count();


			// -1 disables paging: all rows come back and PageSize echoes the total, e.g. 37 rows
			// give PageIndex 0, PageSize 37, TotalCount 37.
			if (pageSize == -1)
			{
				return new JsonResponse()
				{
					IsSuccess = true,
					Data = (await q.ToListAsync()).ToHWMonManufactIOModel(),
					PageIndex = 0,
					PageSize = total,
					TotalCount = total
				};
			}

			// Ordering by key keeps pages stable; pageIndex is zero-based, so pageIndex 2 with
			// pageSize 10 skips 20 rows and returns rows 21 to 30.
			var entities = await q.OrderBy(x => x.HWMonManufactID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

			return new JsonResponse()
			{
				IsSuccess = true,
				Data = entities.ToHWMonManufactIOModel(),
				PageIndex = pageIndex,
				PageSize = pageSize,
				TotalCount = total
			};
		}

		public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
		{
			try
			{
				// No match gives success with null Data, not an error.
				var hwmonmanufact = await _hWMonManufactRepository.GetAsync(x => x.HWMonManufactID == id, cancellationToken).FirstOrDefaultAsync();
				return new JsonResponse()
				{
					IsSuccess = true,
					Data = hwmonmanufact != null ? hwmonmanufact.ToHWMonManufactIOModel() : null
				};
			}
			catch (Exception ex)
			{
				return new JsonResponse()
				{
					IsSuccess = false,
					ErrorCode = ErrorCodes.InternalSystemError,
					Message = ex.Message
				};
			}
		}

		public async Task<JsonResponse> StoreAsync(HWMonManufactIOModel model, CancellationToken cancellationToken)
		{
			// A null model skips the write and returns success with null Data; otherwise Data is
			// the key read from the entity after UpdateAsync returns.
			var hwmonmanufact = model?.ToHWMonManufact();
			if (hwmonmanufact != null)
			{
				await _hWMonManufactRepository.UpdateAsync(hwmonmanufact, cancellationToken, true);
			}
			return new JsonResponse()
			{
				IsSuccess = true,
				Data = hwmonmanufact?.HWMonManufactID
			};
		}

		public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
		{
			await _hWMonManufactRepository.DeleteAsync(x => x.HWMonManufactID == id, cancellationToken, true);
			return new JsonResponse()
			{
				IsSuccess = true
			};
		}
	}
}
