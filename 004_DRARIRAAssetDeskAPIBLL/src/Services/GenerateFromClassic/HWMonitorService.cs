/*
 * Lists, looks up, stores and deletes HWMonitor records through an injected repository, and also
 * lists the monitors whose DeviceID matches a given asset id. Entities leave as HWMonitorIOModel
 * inside a JsonResponse. The lookup by id and the per-device listing turn exceptions into a failed
 * response with ErrorCodes.InternalSystemError and the exception message, while paging, store and
 * delete let them propagate.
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
    public class HWMonitorService : IHWMonitorService, IScopedDependency
	{
		private readonly IRepository<HWMonitor> _hWMonitorRepository;
		public HWMonitorService(IRepository<HWMonitor> hWMonitorRepository)
		{
			_hWMonitorRepository = hWMonitorRepository;
		}

		public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
		{
			var q = _hWMonitorRepository.GetAsync(x => true, cancellationToken);
			// Taken before paging, so TotalCount stays the full row count.
			var total = q.Count();


			// A pageSize of -1 returns every row without OrderBy, with PageIndex 0 and PageSize
			// set to the total.
			if (pageSize == -1)
			{
				return new JsonResponse()
				{
					IsSuccess = true,
					Data = (await q.ToListAsync()).ToHWMonitorIOModel(),
					PageIndex = 0,
					PageSize = total,
					TotalCount = total
				};
			}

			// Key ordering keeps Skip/Take pages stable; e.g. pageIndex 1 with pageSize 25 skips
			// 25 rows and returns rows 26 to 50.
			var entities = await q.OrderBy(x => x.HWMonitorID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

			return new JsonResponse()
			{
				IsSuccess = true,
				Data = entities.ToHWMonitorIOModel(),
				PageIndex = pageIndex,
				PageSize = pageSize,
				TotalCount = total
			};
		}

		public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
		{
			try
			{
				var hwmonitor = await _hWMonitorRepository.GetAsync(x => x.HWMonitorID == id, cancellationToken).FirstOrDefaultAsync();
				return new JsonResponse()
				{
					IsSuccess = true,
					Data = hwmonitor != null ? hwmonitor.ToHWMonitorIOModel() : null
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

		public async Task<JsonResponse> StoreAsync(HWMonitorIOModel model, CancellationToken cancellationToken)
		{
			// With a null model there is no write, and the response is success with null Data.
			var hwmonitor = model?.ToHWMonitor();
			if (hwmonitor != null)
			{
				await _hWMonitorRepository.UpdateAsync(hwmonitor, cancellationToken, true);
			}
			return new JsonResponse()
			{
				IsSuccess = true,
				Data = hwmonitor?.HWMonitorID
			};
		}

		public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
		{
			// The response carries no data, so callers cannot tell from it whether a row with this
			// id existed.
			await _hWMonitorRepository.DeleteAsync(x => x.HWMonitorID == id, cancellationToken, true);
			return new JsonResponse()
			{
				IsSuccess = true
			};
		}

        public async Task<JsonResponse> GetListByAssetIdAsync(long assetid, CancellationToken cancellationToken)
        {
			try
			{
				// Include loads each monitor's HWMonManufact in the same query; a device with no
				// monitors yields an empty list, not null.
				var hwmonitorlist = (await _hWMonitorRepository
					.GetAsync(x => x.DeviceID == assetid, cancellationToken)
					.Include(x => x.HWMonManufact).ToListAsync())
					?.ToHWMonitorIOModel();
				return new JsonResponse()
				{
					IsSuccess = true,
					Data = hwmonitorlist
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
