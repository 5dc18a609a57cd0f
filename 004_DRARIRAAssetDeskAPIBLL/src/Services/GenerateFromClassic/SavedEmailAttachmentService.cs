/*
 * Serves saved email attachment records through a generic repository and wraps every result in a
 * JsonResponse. Read results are converted to the IO model before they are returned. Listing
 * counts all rows, then returns either every row or one page ordered by ID. Storing converts the
 * IO model to an entity and hands it to the repository's update call without setting any audit
 * fields.
 */
using System.Linq.Expressions;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class SavedEmailAttachmentService : ISavedEmailAttachmentService, IScopedDependency
{
    private readonly IRepository<SavedEmailAttachment> _savedEmailAttachmentRepository;


    public SavedEmailAttachmentService(IRepository<SavedEmailAttachment> savedEmailAttachmentRepository)
    {
        _savedEmailAttachmentRepository = savedEmailAttachmentRepository;
    }

    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        // The predicate x => true matches every row, so the total count and the page below are
        // both taken from the full set.
        var query = _savedEmailAttachmentRepository.GetAsync(x => true, cancellationToken);
        var total = query.Count();
        // A page size of -1 turns paging off: all rows are returned, and PageSize reports the
        // total, e.g. 57 rows gives PageSize 57 and PageIndex 0.
        if (pageSize == -1)
        {
            return new JsonResponse
            {
                IsSuccess = true,
                Data = (await query.ToListAsync()).ToSavedEmailAttachmentIOModel(),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total
            };
        }

        // Ordering by ID keeps pages stable from call to call; pageSize 20 with pageIndex 2 skips
        // 40 rows and returns rows 41 to 60.
        var data = await query.OrderBy(x => x.SavedEmailAttachmentID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
        return new JsonResponse
        {
            IsSuccess = true,
            Data = data.ToSavedEmailAttachmentIOModel(),
            PageIndex = pageIndex,
            PageSize = pageSize,
            TotalCount = total
        };
    }

    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            // An unknown id yields null Data with IsSuccess still true; only a thrown exception
            // produces the UnknownError response.
            var data = await _savedEmailAttachmentRepository.GetAsync(x => x.SavedEmailAttachmentID == id, cancellationToken).FirstOrDefaultAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = data?.ToSavedEmailAttachmentIOModel()
            };
        }
        catch (Exception ex)
        {
            return new JsonResponse
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.UnknownError,
                Message = ex.Message
            };
        }
    }

    public async Task<JsonResponse> StoreAsync(SavedEmailAttachmentIOModel model, CancellationToken cancellationToken)
    {
        var savedemailattachment = model?.ToSavedEmailAttachment();


        // A null model leaves nothing to write, yet the response below still reports success with
        // null Data.
        if (savedemailattachment != null)
        {
            await _savedEmailAttachmentRepository.UpdateAsync(savedemailattachment, cancellationToken, true);
        }

        return new JsonResponse
        {
            IsSuccess = true,
            Data = savedemailattachment?.SavedEmailAttachmentID
        };
    }

    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        await _savedEmailAttachmentRepository.DeleteAsync(x => x.SavedEmailAttachmentID == id, cancellationToken, true);
        return new JsonResponse { IsSuccess = true };
    }
}
