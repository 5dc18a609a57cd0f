/*
 * Reads, updates, deletes and disposes asset-disposal records through one repository, and answers
 * every call with a JsonResponse. The read methods map entities to IO models. StoreAsync and
 * DisposeObjectsAsync both stamp the current user name and local time onto each entity before
 * updating it. DisposeObjectsAsync then runs a tree-delete stored procedure over the given log
 * groups and turns its Success and ErrorMessage columns into the response.
 * GetDisposableObjectsAsync runs two stored procedures for one log group and combines their
 * results into a single model.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using DRARIRA.CommonFunct.Classes;
using DRARIRA.AssetDesk.API.Core.Enums;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

/// <summary>
/// Every operation returns a JsonResponse, so callers check IsSuccess instead of catching
/// exceptions.
/// </summary>
public interface IAssetDisposedDataService : IScopedDependency
{
    Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
    Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
    Task<JsonResponse> StoreAsync(AssetDisposedDataIOModel model, CancellationToken cancellationToken);
    Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);
    Task<JsonResponse> DisposeObjectsAsync(DisposeObjectPostModel model, CancellationToken cancellationToken);
    Task<JsonResponse> GetDisposableObjectsAsync(long id, CancellationToken cancellationToken);
}

public class AssetDisposedDataService(
    IRepository<AssetDisposedData> assetDisposedDataRepository
    , ICurrentContextService currentContextService) : IAssetDisposedDataService
{

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        var assetDisposedDataQuery =
            assetDisposedDataRepository.GetAsync(x => true, cancellationToken);
        // The count covers the whole unpaged query, so TotalCount reports all rows rather than
        // just the returned page.
        int total = assetDisposedDataQuery.Count();
        // A pageSize of -1 means "return everything" without ordering, and PageSize is reported as
        // the total; for example, 37 rows give PageIndex 0, PageSize 37 and TotalCount 37.
        if (pageSize == -1)
        {
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = (await assetDisposedDataQuery.ToListAsync()).ToAssetDisposedDataIOModel(),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total
            };
            
        }
        // Ordering by ID keeps pages stable, and pageIndex is zero-based; for example, pageIndex 2
        // with pageSize 10 skips 20 rows and returns rows 21 to 30.
        var assetDisposedData = await assetDisposedDataQuery
            .OrderBy(x => x.AssetDisposedDataID)
            .Skip(pageSize * pageIndex)
            .Take(pageSize)
            .ToListAsync();
       

        return new JsonResponse()
        {
            IsSuccess = true,
            Data = assetDisposedData.ToAssetDisposedDataIOModel(),
            PageIndex = pageIndex,
            PageSize = pageSize,
            TotalCount = total
        };
    }


    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            var assetDisposedDataResult = await assetDisposedDataRepository
                .GetAsync(x => x.AssetDisposedDataID == id, cancellationToken).FirstOrDefaultAsync();


            
            // An unknown id is not an error here: the response succeeds and Data is null.
            return new JsonResponse
            {
                IsSuccess = true,
                Data = assetDisposedDataResult?.ToAssetDisposedDataIOModel()
            };
        }
        catch (Exception ex)
        {
            // Any exception from the query is turned into a failed response that carries the
            // exception message.
            return new JsonResponse
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.BadRequestUnknownError,
                Message = ex.Message
            };
        }
    }

    public async Task<JsonResponse> StoreAsync(AssetDisposedDataIOModel model, CancellationToken cancellationToken)
    {

        // A null model skips the update, and the response still reports success with null Data.
        var assetdisposeddata = model?.ToAssetDisposedData();
        var userName = currentContextService.GetCurrentUserName();
        if (assetdisposeddata != null)
        {
            // The audit fields are set after mapping, so they overwrite whatever values the client
            // sent.
            assetdisposeddata.LastUpdate = DateTime.Now;
            assetdisposeddata.LastUpdateUser = userName;
            assetdisposeddata.LastUpdateLogOnUser = userName;
            await assetDisposedDataRepository.UpdateAsync(assetdisposeddata, cancellationToken, true);
        }

        return new JsonResponse
        {
            IsSuccess = true,
            Data = assetdisposeddata?.AssetDisposedDataID
        };
    }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        await assetDisposedDataRepository.DeleteAsync(x => x.AssetDisposedDataID == id, cancellationToken, true);
        return new JsonResponse
        {
            IsSuccess = true
        };
    }

    public async Task<JsonResponse> DisposeObjectsAsync(DisposeObjectPostModel model, CancellationToken cancellationToken)
    {
        // The null check must come first, because later steps read model.LogGroupIds and
        // model.DeleteOnlyUnderGroup.
        if (model == null)
        {
            return new JsonResponse
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.BadRequestUnknownError,
                Message = "Model is null"
            };
        }

        // When Models is null, no records are updated, but the stored procedure below still runs.
        if (model.Models != null)
        {
            var userName = currentContextService.GetCurrentUserName();
            foreach (var disposedData in model.Models)
            {
                var assetdisposeddata = disposedData.ToAssetDisposedData();
                assetdisposeddata.LastUpdateUser = userName;
                assetdisposeddata.LastUpdateLogOnUser = userName;
                assetdisposeddata.LastUpdate = DateTime.Now;
                // A CompanyCodeID of 0 is stored as null, so an incoming 0 becomes null while a
                // value such as 5 is kept.
                if (assetdisposeddata.CompanyCodeID == 0)
                {
                    assetdisposeddata.CompanyCodeID = null;
                }
                await assetDisposedDataRepository.UpdateAsync(assetdisposeddata, cancellationToken, true);
            }
        }
        
        // LogGroupIds is passed to the procedure as given, and DeleteDeviceDataForDispose is
        // always sent as 1.
        var parameters = new List<SqlParameter>
        {
            new SqlParameter("@LogGroupIDs",model.LogGroupIds),
            new SqlParameter("@UserAdminID",currentContextService.GetCurrentUserId()),
            new SqlParameter("@DeleteDeviceDataForDispose",1),
            new SqlParameter("@SelectSuccessOnFinished",true)
        };
        // The parameter is added only when the flag equals exactly 1; any other value leaves it
        // out of the call.
        if (model.DeleteOnlyUnderGroup == 1) parameters.Add(new SqlParameter("@DeleteOnlyUnderGroup",1));
        var result = await assetDisposedDataRepository.ExecuteFromStoredProcedure("PA_TREE_DELETE_NODE_MULTI",parameters.ToArray());
        
        // Only the first row is read, and a result with no Success column counts as success.
        if (result.Columns.Contains("Success"))
        {
            if (!Convert.ToBoolean(result.Rows[0]["Success"]))
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    Message = result.Columns.Contains("ErrorMessage") ? result.Rows[0]["ErrorMessage"].ToString() : "Unknown"
                };
            }
            return new JsonResponse
            {
                IsSuccess = true
            };
        }

        return new JsonResponse
        {
            IsSuccess = true
        };
    }

    public async Task<JsonResponse> GetDisposableObjectsAsync(long id, CancellationToken cancellationToken)
    {
        // Both procedures receive the same log group id, and the first one also receives the
        // current user's id.
        var parameters = new List<SqlParameter>
        {
            new SqlParameter("@LogGroupID", id),
            new SqlParameter("@UserAdminID", currentContextService.GetCurrentUserId()),
        };
        var resultData =
            await assetDisposedDataRepository.ExecuteFromStoredProcedure("ADW_REPORT_Asset_LifeDataForDisposing",
                parameters.ToArray());

        // Each result row is mapped to a DisposableObjects item.
        var disposableObjectsResult = resultData.ToList<DisposableObjects>();

        var validContractsParameters = new List<SqlParameter>
        {
            new SqlParameter("@LogGroupID", id)
        };

        // The second procedure's result is mapped to a list of ints, which is exposed as
        // DevicesWithContract next to the disposable objects.
        var validContracts = (await assetDisposedDataRepository
            .ExecuteFromStoredProcedure("ADW_ContractManagement_AssetWithValidContract", validContractsParameters.ToArray()))
            .ToList<int>();

        var response = new DisposeDataIOModel
        {
            DisposableObjects = disposableObjectsResult,
            DevicesWithContract = validContracts
        };
        
        return new JsonResponse
        {
            IsSuccess = true,
            Data = response
        };
        
    }
}
