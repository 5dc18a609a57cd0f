/*
 * Lists, looks up, deletes and saves tracker setting rows, each a SettingName with a SettingValue,
 * through one injected repository. Saving is keyed by SettingName, so saving an existing name
 * overwrites that row's value instead of adding a second row. SetActiveDirectoryUseSSL copies the
 * "IsActiveDirectoryUseSSL" row into ModActiveDirectory.UseSSL and sets LoadUseSSL, after which
 * later calls return without querying.
 */
using DRARIRA.ActiveDirectory;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.CommonFunct.Classes;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public class ADTrackerSetService : IADTrackerSetService, IScopedDependency
{
    private readonly IRepository<ADTrackerSet>? _aDTrackerSetRepository;

    public ADTrackerSetService(
        IRepository<ADTrackerSet>? aDTrackerSetRepository)
    {
        _aDTrackerSetRepository = aDTrackerSetRepository;
    }

    /// <summary>
    /// pageSize -1 returns all rows unsorted. Otherwise pageIndex is zero-based, so pageIndex 1
    /// with pageSize 25 skips 25 rows and returns the next 25 in ID order. TotalCount counts every
    /// row before paging.
    /// </summary>
    public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
    {
        var query = _aDTrackerSetRepository
            .GetAsync(x => true, cancellationToken, null);
        int total = query.Count();
        if (pageSize == -1)
        {
            return new JsonResponse
            {
                IsSuccess = true,
                Data = (await query.ToListAsync()).ToADTrackerSetIOModel(),
                PageIndex = 0,
                PageSize = total,
                TotalCount = total
            };
        }
        else
        {
            var records = await query.OrderBy(x => x.ADTrackerSetID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = records.ToADTrackerSetIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }
    }

    /// <summary>
    /// A missing row gives IsSuccess true with null Data. Exceptions become a TransactionFailed
    /// response carrying the exception message.
    /// </summary>
    public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
    {
        try
        {
            var result = await _aDTrackerSetRepository
                .GetAsync(x => x.ADTrackerSetID == id, cancellationToken, null).FirstOrDefaultAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = result != null ? result.ToADTrackerSetIOModel() : null
            };
        }
        catch (Exception ex)
        {
            return new JsonResponse
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.TransactionFailed,
                Message = ex.Message
            };
        }
    }

    /// <summary>
    /// Exceptions from the delete propagate to the caller. On return it always reports success.
    /// </summary>
    public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
    {
        await _aDTrackerSetRepository.DeleteAsync(x => x.ADTrackerSetID == id, cancellationToken, true);
        return new JsonResponse { IsSuccess = true };
    }

    /// <summary>
    /// When a row with the same SettingName exists, only its SettingValue is copied over and that
    /// loaded row is updated, so its other stored columns stay as they were. Otherwise the new
    /// entity itself is passed to UpdateAsync. Data is the ID of the entity built from the model. A
    /// null model writes nothing and still succeeds.
    /// </summary>
    public async Task<JsonResponse> StoreAsync(ADTrackerSetIOModel? model, CancellationToken cancellationToken)
    {
        var entity = model?.ToADTrackerSet();
        if (entity != null)
        {
            var loadResult = await _aDTrackerSetRepository.GetAsync(x => x.SettingName == entity.SettingName, cancellationToken, null).FirstOrDefaultAsync();
            if (loadResult != null)
            {
                loadResult.SettingValue = entity.SettingValue;
                await _aDTrackerSetRepository.UpdateAsync(loadResult, cancellationToken, true);
            }
            else
            {
                await _aDTrackerSetRepository.UpdateAsync(entity, cancellationToken, true);
            } 
        }
        return new JsonResponse
        {
            IsSuccess = true,
            Data = entity?.ADTrackerSetID
        };
    }    
    
    /// <summary>
    /// Returns at once once LoadUseSSL is true. A missing row, or a null or empty value, leaves
    /// LoadUseSSL false, so the next call queries again.
    /// </summary>
    public async Task SetActiveDirectoryUseSSL(CancellationToken cancellationToken)
    {
        try
        {
            if (ModActiveDirectory.LoadUseSSL) return;
            var result = await _aDTrackerSetRepository.GetAsync(x => x.SettingName == "IsActiveDirectoryUseSSL", cancellationToken, null).FirstOrDefaultAsync();
            if (result != null)
            {
                string? xValue = result.SettingValue?.ToString();
                if (xValue != null && xValue != string.Empty)
                {
                    // Non-integer text must be "True" or "False", in any letter case, for
                    // Convert.ToBoolean. Other text throws; the empty catch absorbs it and
                    // LoadUseSSL stays false. Integer text is converted to a number first, so "0"
                    // gives false and "1" or "5" gives true.
                    if (!STRFunctCommonFunct.CheckIsINT(xValue))
                    {
                        ModActiveDirectory.UseSSL = Convert.ToBoolean(xValue);
                    }
                    else
                    {
                        ModActiveDirectory.UseSSL = Convert.ToBoolean(STRFunctCommonFunct.ConvertToINT(xValue));
                    }
                    // The flag is set only after UseSSL has been assigned. A failed conversion
                    // therefore leaves it unset, and the setting is read again on the next call.
                    ModActiveDirectory.LoadUseSSL = true;
                }
            }
        }
        catch { }
    }
}
