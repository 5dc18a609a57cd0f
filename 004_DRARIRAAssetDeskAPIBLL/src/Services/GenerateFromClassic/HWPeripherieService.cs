/*
 * Lists, looks up, stores and deletes HWPeripherie records through an injected repository, and
 * lists the peripherals whose DeviceID matches an asset id. Results are mapped to
 * HWPeripherieIOModel and wrapped in a JsonResponse. Paged reads count first and then fetch one
 * key-ordered slice. The two non-paged reads report exceptions as a failed response rather than
 * throwing.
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
    public class HWPeripherieService : IHWPeripherieService, IScopedDependency
	{
		private readonly IRepository<HWPeripherie> _hWPeripherieRepository;
		public HWPeripherieService(IRepository<HWPeripherie> hWPeripherieRepository)
		{
			_hWPeripherieRepository = hWPeripherieRepository;
		}

		public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
		{
			var q = _hWPeripherieRepository.GetAsync(x => true, cancellationToken);
			// The count runs as its own query before the page is fetched, so TotalCount covers the
			// whole set and is not limited by the page.
			var total = q.Count();


			// A pageSize of -1 skips ordering and paging and returns all rows with PageIndex 0.
			if (pageSize == -1)
			{
				return new JsonResponse()
				{
					IsSuccess = true,
					Data = (await q.ToListAsync()).ToHWPeripherieIOModel(),
					PageIndex = 0,
					PageSize = total,
					TotalCount = total
				};
			}

			// pageIndex is zero-based: pageIndex 0 with pageSize 20 returns the first 20 rows by
			// HWPeripherieID.
			var entities = await q.OrderBy(x => x.HWPeripherieID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

			return new JsonResponse()
			{
				IsSuccess = true,
				Data = entities.ToHWPeripherieIOModel(),
				PageIndex = pageIndex,
				PageSize = pageSize,
				TotalCount = total
			};
		}

		public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
		{
			try
			{
				// A missing id is success with null Data; only query or mapping exceptions set
				// IsSuccess to false.
				var hwperipherie = await _hWPeripherieRepository.GetAsync(x => x.HWPeripherieID == id, cancellationToken).FirstOrDefaultAsync();
				return new JsonResponse()
				{
					IsSuccess = true,
					Data = hwperipherie != null ? hwperipherie.ToHWPeripherieIOModel() : null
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

		public async Task<JsonResponse> StoreAsync(HWPeripherieIOModel model, CancellationToken cancellationToken)
		{
			// With a null model nothing is written and Data is null.
			var hwperipherie = model?.ToHWPeripherie();
			if (hwperipherie != null)
			{
				await _hWPeripherieRepository.UpdateAsync(hwperipherie, cancellationToken, true);
			}
			return new JsonResponse()
			{
				IsSuccess = true,
				Data = hwperipherie?.HWPeripherieID
			};
		}

		public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
		{
			await _hWPeripherieRepository.DeleteAsync(x => x.HWPeripherieID == id, cancellationToken, true);
			return new JsonResponse()
			{
				IsSuccess = true
			};
		}

        public async Task<JsonResponse> GetListByAssetIdAsync(long assetid, CancellationToken cancellationToken)
        {
			try
			{
				// Unlike the monitor listing, no related entity is included here; a device with no
				// peripherals gives an empty list.
				var hwperipherielist = (await _hWPeripherieRepository
					.GetAsync(x => x.DeviceID == assetid, cancellationToken).ToListAsync())
					?.ToHWPeripherieIOModel();
				return new JsonResponse()
				{
					IsSuccess = true,
					Data = hwperipherielist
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
    }
}
