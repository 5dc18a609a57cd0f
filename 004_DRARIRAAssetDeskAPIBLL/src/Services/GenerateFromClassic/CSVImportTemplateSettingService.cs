/*
 * Lists, looks up, updates and deletes CSV import template settings, and wraps each result in a
 * JsonResponse. Each method starts from the injected repository, whose GetAsync yields a query
 * that the method counts, pages or materializes with EF Core. Extension methods map between the
 * entity and its IO model in both directions. StoreAsync also reads the current user name from the
 * context service to stamp the audit fields before calling the repository update.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class CSVImportTemplateSettingService : ICSVImportTemplateSettingService, IScopedDependency
{
    private readonly IRepository<CSVImportTemplateSetting> _cSVImportTemplateSettingRepository;
    private readonly ICurrentContextService _currentContextService;

    public CSVImportTemplateSettingService(IRepository<CSVImportTemplateSetting> cSVImportTemplateSettingRepository, ICurrentContextService currentContextService)
    {
        _cSVImportTemplateSettingRepository = cSVImportTemplateSettingRepository;
        _currentContextService = currentContextService;
    }

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        // The filter x => true matches every row, and the query is not run here, so the count and
        // the page below execute separately.
        var cSVImportTemplateSetting = _cSVImportTemplateSettingRepository.GetAsync(x => true, cancellationToken); // IQueryable   
        // The count is taken before paging, so TotalCount covers the whole table and not just the
        // returned page.
        var total = cSVImportTemplateSetting.Count();

        // A pageSize of -1 turns paging off: every row comes back as one page with PageIndex 0 and
        // PageSize equal to the total.
        if (pageSize == -1)
            return new JsonResponse { IsSuccess = true, Data = (await cSVImportTemplateSetting.ToListAsync()).ToCSVImportTemplateSettingIOModel(), PageIndex = 0, PageSize = total, TotalCount = total };

        // Ordering by ID keeps the pages in a stable order; for example, pageIndex 2 with pageSize
        // 20 skips 40 rows and returns rows 41 to 60.
        var data = await cSVImportTemplateSetting.OrderBy(x => x.CSVImportTemplateSettingID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

        return new JsonResponse { IsSuccess = true, Data = data.ToCSVImportTemplateSettingIOModel(), PageIndex = pageIndex, PageSize = pageSize, TotalCount = total };
    }

    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            // An unknown id gives null, so the response still reports success, with Data null.
            var cSVImportTemplateSetting = await _cSVImportTemplateSettingRepository.GetAsync(x => x.CSVImportTemplateSettingID == id, cancellationToken).FirstOrDefaultAsync();
            var model  = cSVImportTemplateSetting?.ToCSVImportTemplateSettingIOModel();

            return new JsonResponse { IsSuccess = true, Data = model };
        }
        catch (Exception ex)
        {
            // Any exception during the lookup becomes a failed response that carries the exception
            // message; the other methods in this class have no such handler.
            return new JsonResponse { IsSuccess = false, ErrorCode = Core.Enums.ErrorCodes.Exception, Message = ex.Message };
        }
    }

    public async Task<JsonResponse> StoreAsync(CSVImportTemplateSettingIOModel model, CancellationToken cancellationToken)
    {
        var cSVImportTemplateSetting = model?.ToCSVImportTemplateSetting();

            var currentUser = _currentContextService.GetCurrentUserName();
            // A null model maps to null, so nothing is written, and the response still reports
            // success with Data null.
            if (cSVImportTemplateSetting != null)
            {
                // LastUpdate uses local time, and the same user name fills both user fields.
                cSVImportTemplateSetting.LastUpdate = DateTime.Now;
                cSVImportTemplateSetting.LastUpdateUser = currentUser;
                cSVImportTemplateSetting.LastUpdateLogOnUser = currentUser;
                await _cSVImportTemplateSettingRepository.UpdateAsync(cSVImportTemplateSetting, cancellationToken, true);
            }

            // Data is the ID held by the mapped entity, or null when no model was given.
            return new JsonResponse { IsSuccess = true, Data = cSVImportTemplateSetting?.CSVImportTemplateSettingID };
        }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        // The response reports success whether or not any row matched the id.
        await _cSVImportTemplateSettingRepository.DeleteAsync(x => x.CSVImportTemplateSettingID == id, cancellationToken, true);
        return new JsonResponse { IsSuccess = true };
    }
}
