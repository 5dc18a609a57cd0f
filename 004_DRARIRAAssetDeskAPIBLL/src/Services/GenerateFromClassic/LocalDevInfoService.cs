/*
 * Exposes local device info records as JsonResponse envelopes through an injected repository and
 * the current-user context. Lists come back either as one ID-ordered page or, when the page size
 * is -1, as all rows, and TotalCount is always counted before paging. Single records can be found
 * by their own ID or by the device ID they belong to; both lookups wrap errors in a failure
 * response and return null data when nothing matches. Saving stamps the update time and user
 * before calling the repository's update.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class LocalDevInfoService : ILocalDevInfoService, IScopedDependency
{
	private readonly IRepository<DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic.LocalDevInfo> _localDevInfoRepository;
	private readonly ICurrentContextService _currentContextService;
	public LocalDevInfoService(IRepository<DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic.LocalDevInfo> localDevInfoRepository,ICurrentContextService currentContextService)
	{
		_localDevInfoRepository = localDevInfoRepository;
		_currentContextService = currentContextService;
	}
	public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken,int pageIndex, int pageSize)
	{
		var query = _localDevInfoRepository.GetAsync(x => true, cancellationToken);
		// Counted before paging, so TotalCount covers the whole table.
		int total = query.Count();
		// With -1, all rows are returned, PageIndex is 0 and PageSize equals the total.
		if (pageSize == -1)
		{
			return new JsonResponse
			{
				IsSuccess = true,
				Data = (await query.ToListAsync()).ToLocalDevInfoIOModel(),
				PageIndex = 0,
				PageSize = total,
				TotalCount = total
			};
		}
		// For example, pageIndex 1 with pageSize 25 skips 25 rows and takes the next 25, in
		// ascending ID order.
		var temp = await query.OrderBy(x => x.LocalDevInfoID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
		return new JsonResponse
		{
			IsSuccess = true,
			Data = temp.ToLocalDevInfoIOModel(),
			PageIndex = pageIndex,
			PageSize = pageSize,
			TotalCount = total
		};
	}
	public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
	{
		try
		{
			var temp = await _localDevInfoRepository.GetAsync(x => x.LocalDevInfoID == id, cancellationToken).FirstOrDefaultAsync();
			return new JsonResponse
			{
				IsSuccess = true,
				Data = temp != null ? temp.ToLocalDevInfoIOModel() : null
			};
		}
		catch (Exception ex)
		{
			// Any exception becomes an InternalServerError response carrying its message.
			return new JsonResponse
			{
				IsSuccess = false,
				ErrorCode = ErrorCodes.InternalServerError,
				Message = ex.Message
			};
		}
	}
	public async Task<JsonResponse> GetByAssetIdAsync(long assetid, CancellationToken cancellationToken)
	{
		try
		{
			// This matches on DeviceID, not on the record's own ID. If several rows share a
			// device, whichever row the query yields first is returned.
			var temp = await _localDevInfoRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken).FirstOrDefaultAsync();
			return new JsonResponse
			{
				IsSuccess = true,
				Data = temp != null ? temp.ToLocalDevInfoIOModel() : null
			};
		}
		catch (Exception ex)
		{
			return new JsonResponse
			{
				IsSuccess = false,
				ErrorCode = ErrorCodes.InternalServerError,
				Message = ex.Message
			};
		}
	}
	/// <summary>
	/// Unlike the license group save, this sets only LastUpdate and LastUpdateUser. A null model
	/// skips the write but still returns success with null data.
	/// </summary>
	public async Task<JsonResponse> StoreAsync(LocalDevInfoIOModel model, CancellationToken cancellationToken)
	{
		DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic.LocalDevInfo? temp = model?.ToLocalDevInfo();
		string strUserName = _currentContextService.GetCurrentUserName();
		if (temp != null)
		{
			temp.LastUpdate = DateTime.Now;
			temp.LastUpdateUser = strUserName;
			await _localDevInfoRepository.UpdateAsync(temp, cancellationToken);
		}
		return new JsonResponse
		{
			IsSuccess = true,
			Data = temp?.LocalDevInfoID
		};
	}
	public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
	{
		// Success is reported as soon as the repository call returns. Exceptions from the delete
		// are not caught here.
		await _localDevInfoRepository.DeleteAsync(x => x.LocalDevInfoID == id, cancellationToken);
		return new JsonResponse
		{
			IsSuccess = true
		};
	}
}
