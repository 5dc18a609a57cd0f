/*
 * Serves form file records through a repository: a paged or full listing, a lookup by ID, a store
 * that stamps the current user and time, a delete by ID, and a filtered query for report files.
 * Each method wraps its result in a JsonResponse, and only the lookup by ID turns an exception
 * into a failure response. The type query also loads form directories for the same form type and
 * passes both lists to ToFormFileResponseModel to build the result.
 */
using System;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DRARIRA.AssetDesk.API.Core.Authentication;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class FormFileService : IFormFileService, IScopedDependency
{
    #region Fields

    private readonly IRepository<FormFile> _formFileRepository;
    
    private readonly IRepository<FormDir> _formDirRepository;
    
    private readonly ICurrentContextService _currentContextService;

    #endregion
    #region Constructor

    public FormFileService(IRepository<FormFile> formFileRepository, IRepository<FormDir> formDirRepository, ICurrentContextService currentContextService)
    {
        _formFileRepository = formFileRepository;
        _formDirRepository = formDirRepository;
        _currentContextService = currentContextService;
    }

    #endregion
    #region Interface Implementation
    
    /// <summary>
    /// Counts all rows before paging, so TotalCount holds the full size whatever page is requested.
    /// A pageSize of -1 returns every row unpaged and reports PageIndex 0 with PageSize equal to
    /// that total.
    /// </summary>
    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        var query = _formFileRepository.GetAsync(x => true, cancellationToken);

        var total = query.Count();
        
        if (pageSize == -1)
        {
            return new JsonResponse
            {
                IsSuccess = true,
                Data = (await query.ToListAsync()).ToFormFileIOModel(),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total
            };
        }

        // Ordering by FormFileID gives Skip and Take a stable sequence. pageIndex is zero-based,
        // so pageIndex 2 with pageSize 10 skips 20 rows and returns rows 21 to 30.
        var retVal = await query.OrderBy(x => x.FormFileID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
        
        return new JsonResponse
        {
            IsSuccess = true,
            Data = retVal.ToFormFileIOModel(),
            PageIndex = pageIndex,
            PageSize = pageSize,
            TotalCount = total
        };
    }
    
    /// <summary>
    /// An unknown ID is not an error: the response succeeds with null Data. Any exception from the
    /// query comes back as a BUSINESS_EXCEPTION failure carrying the exception message.
    /// </summary>
    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            var retVal = await _formFileRepository.GetAsync(x => x.FormFileID == id, cancellationToken).FirstOrDefaultAsync();
            
            return new JsonResponse
            {
                IsSuccess = true,
                Data = retVal?.ToFormFileIOModel()
            };
        }
        catch (Exception ex)
        {
            return new JsonResponse
            {
                IsSuccess = false,
                ErrorCode = Core.Enums.ErrorCodes.BUSINESS_EXCEPTION,
                Message = ex.Message
            };
        }
    }
    
    
    /// <summary>
    /// A null model writes nothing, and the response still succeeds with null Data. Otherwise the
    /// entity gets local time and the current user name in both user fields before UpdateAsync.
    /// Data carries FormFileID as it stands after that call.
    /// </summary>
    public async Task<JsonResponse> StoreAsync(FormFileIOModel model, CancellationToken cancellationToken)
    {
        var formfile = model?.ToFormFile();
        var logonuser = _currentContextService.GetCurrentUserName();

        if (formfile != null)
        {
            formfile.LastUpdate = DateTime.Now;
            formfile.LastUpdateUser = logonuser;
            formfile.LastUpdateLogOnUser = logonuser;
            await _formFileRepository.UpdateAsync(formfile, cancellationToken, true);
        }
        
        return new JsonResponse
        {
            IsSuccess = true,
            Data = formfile?.FormFileID
        };
    }
    
    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        // Deletes by predicate and reports success without checking whether any row matched.
        await _formFileRepository.DeleteAsync(x => x.FormFileID == id, cancellationToken, true);
        
        return new JsonResponse
        {
            IsSuccess = true
        };
    }
    
    public async Task<JsonResponse> GetByTypeAsync(int formTypeType, int culturecodeID, CancellationToken cancellationToken)
    {
        // Keeps files not flagged IsNotInUse whose form type matches both culture and type number
        // and whose name ends in .repx in any letter case, so Invoice.REPX passes but invoice.xml
        // does not.
        var formFile = await _formFileRepository
            .GetAsync(x => x.IsNotInUse == false, cancellationToken)
            .Include(x => x.FormType)
            .Where(x => x.FormType != null
                        && x.FormType.CultureCodeID == culturecodeID
                        && x.FormType.FormTypeType == formTypeType
                        && x.FileName != null && x.FileName.ToLower().EndsWith(".repx"))
            .ToListAsync();
        
        // Directories are filtered by form type number alone, not by culture.
        var formDir = await _formDirRepository
            .GetAsync(x => true, cancellationToken)
            .Include(x => x.FormType)
            .Where(x => x.FormType != null
                        && x.FormType.FormTypeType == formTypeType)
            .ToListAsync();
        

        var result = formFile.ToFormFileResponseModel(formDir);
        
        return new JsonResponse
        {
            IsSuccess = true,
            Data = result
        };
    }

    #endregion
}
