/*
 * Wraps asset number records in JsonResponse results for paged listing, lookup by ID, storing and
 * deleting, all done directly through the asset number repository. Generating new numbers and
 * checking whether a number exists are handed to a fresh AssetNumberHelper built over both
 * repositories, which runs on the thread pool. The helper's outcome becomes either a success
 * response or a ValidationError response.
 */
using System.Linq.Expressions;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Public;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class AssetNumberService : IAssetNumberService, IScopedDependency
{
    private readonly IRepository<AssetNumber> _assetNumberRepository;

    /// <summary>
    /// Used only by the AssetNumberHelper instances created in the generation and existence-check
    /// methods.
    /// </summary>
    private readonly IRepository<CommercialDevData> _commercialDevDataRepository;

    public AssetNumberService(
        IRepository<AssetNumber> assetNumberRepository,
        IRepository<CommercialDevData> commercialDevDataRepository)
    {
        _assetNumberRepository = assetNumberRepository;
        _commercialDevDataRepository = commercialDevDataRepository;
    }

    /// <summary>
    /// pageIndex is zero-based. For example, with pageIndex 2 and pageSize 10 the query skips 20
    /// rows and returns rows 21 to 30.
    /// </summary>
    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
	    var query = _assetNumberRepository.GetAsync(x => true, cancellationToken);
	    
	    // Counted before paging, so TotalCount reports every record rather than the page size.
	    var total = query.Count();
	    
	    //если -1 то вернуть без пейджинга
        if (pageSize == -1) {
            // Unpaged records come back unordered, with PageIndex 0 and PageSize set to the total.
            return new JsonResponse
            {
                IsSuccess = true,
                Data = (await query.ToListAsync()).ToAssetNumberIOModel(),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total
            };
        }  
	    
	    // Ordering by AssetNumberID keeps pages stable between calls, so Skip and Take do not
	    // repeat or drop records.
	    var assetnumber = await query.OrderBy(x => x.AssetNumberID).Skip(pageSize * pageIndex)
		    .Take(pageSize)
		    .ToListAsync();

		return new JsonResponse
		{
			IsSuccess = true,
			Data = assetnumber.ToAssetNumberIOModel(),
			PageIndex = pageIndex,
			PageSize = pageSize,
			TotalCount = total
		};
	}


	public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
	{
		try
		{
			// A missing ID is not an error: the response succeeds with null Data.
			var assetnumber = await _assetNumberRepository
				.GetAsync(x => x.AssetNumberID == id, cancellationToken).FirstOrDefaultAsync();

            return new JsonResponse
            {
	            IsSuccess = true,
	            Data = assetnumber?.ToAssetNumberIOModel()
            };
        }
		catch (Exception e)
		{
			// Any exception from the lookup is reported as a ValidationError carrying its message
			// instead of propagating.
			return new JsonResponse
			{
				IsSuccess = false,
				ErrorCode = ErrorCodes.ValidationError,
				Message = e.Message
			};
		}
	}

	public async Task<JsonResponse> StoreAsync(AssetNumberIOModel model, CancellationToken cancellationToken)
	{
        // A null model yields a null entity, which skips the update and still returns success with
        // null Data.
        AssetNumber? assetnumber = model?.ToAssetNumber();

        if (assetnumber is not null)
        {
	        await _assetNumberRepository.UpdateAsync(assetnumber, cancellationToken,true);
        }


		return new JsonResponse { IsSuccess = true, Data = assetnumber?.AssetNumberID };
	}

	public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
	{
		// Success is returned whether or not a record matched the ID; only an exception from the
		// repository interrupts it.
		await _assetNumberRepository.DeleteAsync(x => x.AssetNumberID == id, cancellationToken, true);

        
        return new JsonResponse { IsSuccess = true };
	}

    
    /// <summary>
    /// Определяет ассетный номер 
    /// </summary>
    /// <param name="assetNumberType">тип ассетного номера</param>
    ///  <returns>список ассетных номеров</returns>
    public async Task<JsonResponse> GetNewAssetNumber(TypeOfAssetNumber assetNumberType, CancellationToken cancellationToken, int count = 1, int? groupID = null, int? deviceTypeID = null)
    {
        // The helper call is synchronous, so Task.Run moves it off the caller's thread. Each call
        // builds its own helper, so the ErrorMessage it reads belongs to this call alone.
        var result = await Task.Run(() =>
        {
            var assetNumberHelper = new AssetNumberHelper(_assetNumberRepository, _commercialDevDataRepository);
            // The list arrives through the out parameter. A return value of 1 means success; any
            // other value means failure, and the failure text is read from ErrorMessage.
            var resultFuntion = assetNumberHelper.GetNewAssetNumber(out var assetsNumberList, assetNumberType, cancellationToken, count, groupID, deviceTypeID);
            if (resultFuntion == 1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = assetsNumberList,
                };
            }
            else
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.ValidationError,
                    Message = assetNumberHelper.ErrorMessage,

                };
            }
        });
        return result;
    }

    /// <summary>
    /// Функция проверяет наличие ассетного номера
    /// </summary>
    /// <returns>'Есть ассетный номер'= true,'Не заполнен ассетный номер' = false</returns>
    public async Task<JsonResponse> ExistAssetNumber(TypeOfAssetNumber assetNumberType, CancellationToken cancellationToken, int? groupID = null, int? deviceTypeID = null)
    {
        var result = await Task.Run(() =>
        {
            var assetNumberHelper = new AssetNumberHelper(_assetNumberRepository, _commercialDevDataRepository);
            // IsSuccess is true whenever the helper returns; the existence answer itself is
            // carried in Data.
            var resultExist = assetNumberHelper.ExistAssetNumber(assetNumberType, cancellationToken, groupID,deviceTypeID);
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = resultExist,
                };
            }
        });
        return result;
    }

}
