/*
 * Provides listing, lookup, saving and deletion of localization column records, each wrapped in a
 * JsonResponse, through one injected repository. The listing can return a single page ordered by
 * ID or, when the page size is -1, the full set, and it always counts the total first. The ID
 * lookup returns a failure response on exceptions and null data when nothing is found. Saving
 * stamps only the update time, because this service takes no user context.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class LocalizationColumnService : ILocalizationColumnService, IScopedDependency
{
	private readonly IRepository<DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic.LocalizationColumn> _localizationColumnRepository;
	public LocalizationColumnService(IRepository<DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic.LocalizationColumn> localizationColumnRepository)
	{
		_localizationColumnRepository = localizationColumnRepository;
	}
	public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken,int pageIndex, int pageSize)
	{
		var query = _localizationColumnRepository.GetAsync(x => true, cancellationToken);
		// The total is taken over all rows before Skip and Take are applied.
		int total = query.Count();
		// -1 asks for every row; PageIndex is then 0 and PageSize equals the total.
		if (pageSize == -1)
		{
			return new JsonResponse
			{
				IsSuccess = true,
				Data = (await query.ToListAsync()).ToLocalizationColumnIOModel(),
				PageIndex = 0,
				PageSize = total,
				TotalCount = total
			};
		}
		// Rows are taken in ID order. For example, pageIndex 0 with pageSize 50 returns the first
		// 50 rows.
		var temp = await query.OrderBy(x => x.LocalizationColumnID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
		return new JsonResponse
		{
			IsSuccess = true,
			Data = temp.ToLocalizationColumnIOModel(),
			PageIndex = pageIndex,
			PageSize = pageSize,
			TotalCount = total
		};
	}
	public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
	{
		try
		{
			var temp = await _localizationColumnRepository.GetAsync(x => x.LocalizationColumnID == id, cancellationToken).FirstOrDefaultAsync();
			return new JsonResponse
			{
				IsSuccess = true,
				Data = temp != null ? temp.ToLocalizationColumnIOModel() : null
			};
		}
		catch (Exception ex)
		{
			// Lookup errors come back as InternalServerError with the exception message.
			return new JsonResponse
			{
				IsSuccess = false,
				ErrorCode = ErrorCodes.InternalServerError,
				Message = ex.Message
			};
		}
	}
	public async Task<JsonResponse> StoreAsync(LocalizationColumnIOModel model, CancellationToken cancellationToken)
	{
		DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic.LocalizationColumn? temp = model?.ToLocalizationColumn();
		// When the model is null, no update happens and the response carries null data with
		// success.
		if (temp != null)
		{
			temp.LastUpdate = DateTime.Now;
			await _localizationColumnRepository.UpdateAsync(temp, cancellationToken);
		}
		return new JsonResponse
		{
			IsSuccess = true,
			Data = temp?.LocalizationColumnID
		};
	}
	public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
	{
		// The response does not say whether any row matched the ID.
		await _localizationColumnRepository.DeleteAsync(x => x.LocalizationColumnID == id, cancellationToken);
		return new JsonResponse
		{
			IsSuccess = true
		};
	}
}
