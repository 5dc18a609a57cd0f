/*
 * Reads, saves and deletes loader scheduler settings records, and wraps every result in a
 * JsonResponse. All data access goes through the injected repository. Entities are mapped to IO
 * models on the way out, and IO models back to entities on the way in. The current-context service
 * is used only when saving, to stamp the audit fields with the current user name.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
	public class ADLoaderSchedulerSettingsService : IADLoaderSchedulerSettingsService, IScopedDependency
	{
		private readonly IRepository<ADLoaderSchedulerSettings> _aDLoaderSchedulerSettingsRepository;
		private readonly ICurrentContextService _currentContextService;

		public ADLoaderSchedulerSettingsService(IRepository<ADLoaderSchedulerSettings> aDLoaderSchedulerSettingsRepository, ICurrentContextService currentContextService)
		{
			_aDLoaderSchedulerSettingsRepository = aDLoaderSchedulerSettingsRepository;
			_currentContextService = currentContextService;
		}

		/// <summary>
		/// A pageSize of -1 returns every row unordered, with PageIndex 0 and PageSize equal to the
		/// total. Any other size pages by ID: for example, pageIndex 2 and pageSize 10 skip 20 rows
		/// and take rows 21 to 30.
		/// </summary>
		public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
		{
			var query = _aDLoaderSchedulerSettingsRepository.GetAsync(x => true, cancellationToken);
			// The total counts the whole unfiltered set before paging, so TotalCount stays the
			// same on every page.
			var total = query.Count();

			if (pageSize == -1)
			{
				JsonResponse response = new JsonResponse
				{
					IsSuccess = true,
					Data = (await query.ToListAsync()).ToADLoaderSchedulerSettingsIOModel(),
					PageIndex = 0,
					PageSize = total,
					TotalCount = total
				};
				return response;
			}
			else
			{
				JsonResponse response = new JsonResponse
				{
					IsSuccess = true,
					Data = (await query
						.OrderBy(x => x.ADLoaderSchedulerSettingsID)
						.Skip(pageSize * pageIndex)
						.Take(pageSize)
						.ToListAsync()).ToADLoaderSchedulerSettingsIOModel(),
					PageIndex = pageIndex,
					PageSize = pageSize,
					TotalCount = total
				};
				return response;
			}

		}

		public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
		{
			// Any exception from the lookup or the mapping becomes an unsuccessful
			// InternalServerError response carrying its message instead of being thrown.
			try
			{
				// A missing ID is not treated as an error: the response still succeeds, with null
				// Data.
				var data = await _aDLoaderSchedulerSettingsRepository.GetAsync(x => x.ADLoaderSchedulerSettingsID == id, cancellationToken).FirstOrDefaultAsync();

				JsonResponse response = new JsonResponse
				{
					IsSuccess = true,
					Data = data != null ? data.ToADLoaderSchedulerSettingsIOModel() : null
				};
				return response;
			}
			catch (Exception exc)
			{
				JsonResponse response = new JsonResponse
				{
					IsSuccess = false,
					ErrorCode = Core.Enums.ErrorCodes.InternalServerError,
					Message = exc.Message
				};
				return response;
			}
		}

		public async Task<JsonResponse> StoreAsync(ADLoaderSchedulerSettingsIOModel model, CancellationToken cancellationToken)
		{
			var data = model?.ToADLoaderSchedulerSettings();

			var userName = _currentContextService.GetCurrentUserName();

			// A null model writes nothing but still reports success, with null Data.
			if (data != null)
			{
				// These audit fields are overwritten on every save with local time and the current
				// user, whatever the model supplied.
				data.LastUpdate = DateTime.Now;
				data.LastUpdateUser = userName;
				data.LastUpdateLogOnUser = userName;
				await _aDLoaderSchedulerSettingsRepository.UpdateAsync(data, cancellationToken, true);
			}

			JsonResponse response = new JsonResponse
			{
				IsSuccess = true,
				Data = data?.ADLoaderSchedulerSettingsID
			};
			return response;
		}

		public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
		{
			// The response reports success whether or not any row matched the ID.
			await _aDLoaderSchedulerSettingsRepository.DeleteAsync(x => x.ADLoaderSchedulerSettingsID == id, cancellationToken, true);

			JsonResponse response = new JsonResponse
			{
				IsSuccess = true
			};
			return response;
		}
	}
}
