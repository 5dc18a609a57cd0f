/*
 * Serves license group records to callers as JsonResponse envelopes, reading and writing them
 * through one injected repository. Listing returns either one ID-ordered page or, when the page
 * size is -1, every row. A lookup by ID returns null data when nothing matches. Saving stamps the
 * record with the current local time and the signed-in user's name from the context service before
 * passing it to the repository's update. Deletion removes the rows that match the ID.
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

public class LicenseGroupService : ILicenseGroupService, IScopedDependency
{
	private readonly IRepository<DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic.LicenseGroup> _licenseGroupRepository;
	private readonly ICurrentContextService _currentContextService;
	public LicenseGroupService(IRepository<DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic.LicenseGroup> licenseGroupRepository,ICurrentContextService currentContextService)
	{
		_licenseGroupRepository = licenseGroupRepository;
		_currentContextService = currentContextService;
	}
	public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken,int pageIndex, int pageSize)
	{
		var query = _licenseGroupRepository.GetAsync(x => true, cancellationToken);
		// The total is counted over the unfiltered query before any paging, so TotalCount always
		// reports every row, not just the rows on the returned page.
		int total = query.Count();
		// A page size of -1 means return all rows. The response then reports page 0 with a page
		// size equal to the total.
		if (pageSize == -1)
		{
			return new JsonResponse
			{
				IsSuccess = true,
				Data = (await query.ToListAsync()).ToLicenseGroupIOModel(),
				PageIndex = 0,
				PageSize = total,
				TotalCount = total
			};
		}
		// Ordering by ID keeps the pages stable. For example, pageIndex 2 with pageSize 10 skips
		// 20 rows and returns rows 21 to 30.
		var temp = await query.OrderBy(x => x.LicenseGroupID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
		return new JsonResponse
		{
			IsSuccess = true,
			Data = temp.ToLicenseGroupIOModel(),
			PageIndex = pageIndex,
			PageSize = pageSize,
			TotalCount = total
		};
	}
	public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
	{
		try
		{
			var temp = await _licenseGroupRepository.GetAsync(x => x.LicenseGroupID == id, cancellationToken).FirstOrDefaultAsync();
			return new JsonResponse
			{
				IsSuccess = true,
				Data = temp != null ? temp.ToLicenseGroupIOModel() : null
			};
		}
		catch (Exception ex)
		{
			// A failed lookup is turned into a failure response that carries the exception
			// message, instead of being thrown to the caller.
			return new JsonResponse
			{
				IsSuccess = false,
				ErrorCode = ErrorCodes.InternalServerError,
				Message = ex.Message
			};
		}
	}
	public async Task<JsonResponse> StoreAsync(LicenseGroupIOModel model, CancellationToken cancellationToken)
	{
		// A null model gives a null entity, so nothing is written and the response still reports
		// success with null data.
		DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic.LicenseGroup? temp = model?.ToLicenseGroup();
		string strUserName = _currentContextService.GetCurrentUserName();
		if (temp != null)
		{
			temp.LastUpdate = DateTime.Now;
			// Both user fields get the same name from the current context.
			temp.LastUpdateUser = strUserName;
			temp.LastUpdateLogOnUser = strUserName;
			await _licenseGroupRepository.UpdateAsync(temp, cancellationToken);
		}
		return new JsonResponse
		{
			IsSuccess = true,
			Data = temp?.LicenseGroupID
		};
	}
	public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
	{
		await _licenseGroupRepository.DeleteAsync(x => x.LicenseGroupID == id, cancellationToken);
		return new JsonResponse
		{
			IsSuccess = true
		};
	}
}
