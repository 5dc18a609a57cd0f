/*
 * Exposes list, single-record lookup, store and delete operations over three table-backed entities
 * (ObjectBookTemp, ObjectBookTempEmployee, ObjectCreateFileSet), each through its own scoped
 * service wrapping an IRepository. The three services follow one pattern. Reads build a query from
 * the repository, count it, and then either materialise it whole or page it by primary key. Writes
 * convert an IO model to an entity, hand it to UpdateAsync and return its ID. Every result is
 * wrapped in a JsonResponse. The ObjectBookTemp and ObjectCreateFileSet services also stamp audit
 * fields with the current user name before storing.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

#region ObjectBookTemp

/// <summary>
/// CRUD service for ObjectBookTemp rows; it holds no state beyond its two injected dependencies.
/// </summary>
public class ObjectBookTempService : IObjectBookTempService, IScopedDependency
{
    private readonly IRepository<ObjectBookTemp> _objectBookTempRepository;
    /// <summary>
    /// Supplies the user name written into the audit fields in StoreAsync.
    /// </summary>
    private readonly ICurrentContextService _currentContextService;

    public ObjectBookTempService(
        IRepository<ObjectBookTemp> objectBookTempRepository,
        ICurrentContextService currentContextService)
    {
        _objectBookTempRepository = objectBookTempRepository;

        _currentContextService = currentContextService;
    }


    /// <summary>
    /// The query is run twice, once by Count for TotalCount and once to fetch rows, so the total
    /// and the page come from separate round trips. There is no try/catch here, so repository or
    /// database exceptions propagate to the caller rather than becoming an error JsonResponse.
    /// </summary>
    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        var query = _objectBookTempRepository.GetAsync(x => true, cancellationToken, null);
        var total = query.Count();
        // A pageSize of -1 means return everything. pageIndex is ignored in that case, and
        // PageSize is reported as the total count.
        if (pageSize == -1)
        {
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = ((await query.ToListAsync()).ToObjectBookTempIOModel()),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total
            };
        }
        else
        {
            // Ordering by the key keeps pages stable between calls. For example, pageSize 20 and
            // pageIndex 2 skip 40 rows and take rows 41 to 60. Index 0 is the first page.
            var list = await query.OrderBy(x => x.ObjectBookTempID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = list.ToObjectBookTempIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }
    }

    /// <summary>
    /// A missing ID is not an error: the response is successful with Data set to null.
    /// </summary>
    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            var item = await _objectBookTempRepository.GetAsync(x => x.ObjectBookTempID == id, cancellationToken, null).FirstOrDefaultAsync();
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = item?.ToObjectBookTempIOModel()
            };
        }
        catch (Exception ex)
        {
            // Any exception, whatever its kind, is reported as SQLServerConnectionFailed, with the
            // exception's message passed through to the client.
            return new JsonResponse()
            {
                IsSuccess = false,
                ErrorCode = Core.Enums.ErrorCodes.SQLServerConnectionFailed,
                Message = ex.Message
            };
        }
    }

    public async Task<JsonResponse> StoreAsync(IOModels.GenerateFromClassic.ObjectBookTempIOModel model, CancellationToken cancellationToken)
    {
        // A null model yields a null item, so nothing is written and the response is still
        // successful, with Data null.
        var item = model?.ToObjectBookTemp();
        var loginName = _currentContextService.GetCurrentUserName();
        if (item != null)
        {
            // The stamp uses the server's local time, not UTC. LastUpdateUser and
            // LastUpdateLogOnUser both receive the same name.
            item.LastUpdate = DateTime.Now;
            item.LastUpdateUser = loginName;
            item.LastUpdateLogOnUser = loginName;

            await _objectBookTempRepository.UpdateAsync(item, cancellationToken, true);
        }
        // Data carries the entity's ID as it stands after UpdateAsync returns.
        return new JsonResponse()
        {
            IsSuccess = true,
            Data = item?.ObjectBookTempID
        };
    }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        // Deletes by predicate. The response does not reflect whether any row matched the ID.
        await _objectBookTempRepository.DeleteAsync(x => x.ObjectBookTempID == id,cancellationToken, true);
        return new JsonResponse()
        {
            IsSuccess = true
        };
    }
}

#endregion


#region ObjectBookTempEmployee

/// <summary>
/// Same read, store and delete pattern as ObjectBookTempService, but with no ICurrentContextService
/// dependency, so stored rows get no audit stamp.
/// </summary>
public class ObjectBookTempEmployeeService : IObjectBookTempEmployeeService, IScopedDependency
{
    private readonly IRepository<ObjectBookTempEmployee> _objectBookTempEmployeeRepository;

    public ObjectBookTempEmployeeService(
        IRepository<ObjectBookTempEmployee> objectBookTempEmployeeRepository)
    {
        _objectBookTempEmployeeRepository = objectBookTempEmployeeRepository;
    }


    /// <summary>
    /// Same paging rules as ObjectBookTempService.GetAsync. -1 returns all rows, and other sizes
    /// page by ObjectBookTempEmployeeID.
    /// </summary>
    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        var query = _objectBookTempEmployeeRepository.GetAsync(x => true, cancellationToken, null);
        var total = query.Count();
        if (pageSize == -1)
        {
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = ((await query.ToListAsync()).ToObjectBookTempEmployeeIOModel()),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total
            };
        }
        else
        {
            // Skip is pageSize times pageIndex. For example, pageSize 10 and pageIndex 0 return
            // the first ten rows by ID.
            var list = await query.OrderBy(x => x.ObjectBookTempEmployeeID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = list.ToObjectBookTempEmployeeIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }
    }

    /// <summary>
    /// A missing row returns success with null Data. Exceptions map to SQLServerConnectionFailed.
    /// </summary>
    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            var item = await _objectBookTempEmployeeRepository.GetAsync(x => x.ObjectBookTempEmployeeID == id, cancellationToken, null).FirstOrDefaultAsync();
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = item?.ToObjectBookTempEmployeeIOModel()
            };
        }
        catch (Exception ex)
        {
            return new JsonResponse()
            {
                IsSuccess = false,
                ErrorCode = Core.Enums.ErrorCodes.SQLServerConnectionFailed,
                Message = ex.Message
            };
        }
    }

    /// <summary>
    /// The converted entity goes to UpdateAsync unchanged. No user or timestamp fields are set
    /// here.
    /// </summary>
    public async Task<JsonResponse> StoreAsync(IOModels.GenerateFromClassic.ObjectBookTempEmployeeIOModel model, CancellationToken cancellationToken)
    {
        var item = model?.ToObjectBookTempEmployee();
        if (item != null)
        {
            await _objectBookTempEmployeeRepository.UpdateAsync(item, cancellationToken, true);
        }
        return new JsonResponse()
        {
            IsSuccess = true,
            Data = item?.ObjectBookTempEmployeeID
        };
    }

    /// <summary>
    /// Success is returned without checking whether a row with this ID existed.
    /// </summary>
    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        await _objectBookTempEmployeeRepository.DeleteAsync(x => x.ObjectBookTempEmployeeID == id,cancellationToken, true);
        return new JsonResponse()
        {
            IsSuccess = true
        };
    }
}

#endregion


#region ObjectCreateFileSet

/// <summary>
/// CRUD service for ObjectCreateFileSet rows. It stamps LastUpdate, LastUpdateUser and
/// LastUpdateLogOnUser on store, like ObjectBookTempService.
/// </summary>
public class ObjectCreateFileSetService : IObjectCreateFileSetService, IScopedDependency
{
    private readonly IRepository<ObjectCreateFileSet> _objectCreateFileSetRepository;
    private readonly ICurrentContextService _currentContextService;

    public ObjectCreateFileSetService(
        IRepository<ObjectCreateFileSet> objectCreateFileSetRepository,
        ICurrentContextService currentContextService)
    {
        _objectCreateFileSetRepository = objectCreateFileSetRepository;

        _currentContextService = currentContextService;
    }


    /// <summary>
    /// A pageSize of -1 returns all rows, with PageIndex 0 and PageSize equal to the total. Other
    /// values page by ObjectCreateFileSetID.
    /// </summary>
    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        var query = _objectCreateFileSetRepository.GetAsync(x => true, cancellationToken, null);
        var total = query.Count();
        if (pageSize == -1)
        {
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = ((await query.ToListAsync()).ToObjectCreateFileSetIOModel()),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total
            };
        }
        else
        {
            // For example, pageSize 25 and pageIndex 3 skip 75 rows and return rows 76 to 100 in
            // key order.
            var list = await query.OrderBy(x => x.ObjectCreateFileSetID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = list.ToObjectCreateFileSetIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }
    }

    /// <summary>
    /// Returns null Data for an unknown ID. Any thrown exception becomes a failed response coded
    /// SQLServerConnectionFailed.
    /// </summary>
    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            var item = await _objectCreateFileSetRepository.GetAsync(x => x.ObjectCreateFileSetID == id, cancellationToken, null).FirstOrDefaultAsync();
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = item?.ToObjectCreateFileSetIOModel()
            };
        }
        catch (Exception ex)
        {
            return new JsonResponse()
            {
                IsSuccess = false,
                ErrorCode = Core.Enums.ErrorCodes.SQLServerConnectionFailed,
                Message = ex.Message
            };
        }
    }

    public async Task<JsonResponse> StoreAsync(IOModels.GenerateFromClassic.ObjectCreateFileSetIOModel model, CancellationToken cancellationToken)
    {
        var item = model?.ToObjectCreateFileSet();
        // The user name is read even when the model is null, though it is only used when there is
        // an item to store.
        var loginName = _currentContextService.GetCurrentUserName();
        if (item != null)
        {
            // Local server time plus the current user name make up the audit stamp, set just
            // before the write.
            item.LastUpdate = DateTime.Now;
            item.LastUpdateUser = loginName;
            item.LastUpdateLogOnUser = loginName; ;

            await _objectCreateFileSetRepository.UpdateAsync(item, cancellationToken, true);
        }
        return new JsonResponse()
        {
            IsSuccess = true,
            Data = item?.ObjectCreateFileSetID
        };
    }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        // Deletion is by key predicate, and the success response does not depend on whether
        // anything was removed.
        await _objectCreateFileSetRepository.DeleteAsync(x => x.ObjectCreateFileSetID == id, cancellationToken, true);
        return new JsonResponse()
        {
            IsSuccess = true
        };
    }
}

#endregion
