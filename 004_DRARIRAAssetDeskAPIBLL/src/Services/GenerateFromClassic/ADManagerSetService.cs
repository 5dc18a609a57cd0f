/*
 * Exposes list, get-by-ID, save and delete operations for ADManagerSet rows, which hold
 * SettingName and SettingValue pairs, and answers each with a JsonResponse. Listing counts the
 * whole table and then returns either all rows or a page ordered by ID. The single save maps the
 * IO model to an entity and updates it without setting any audit fields. The list overload merges
 * a batch of settings into the stored ones by SettingName, updating changed values and adding
 * unknown names, and finishes with one SaveAll call.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class ADManagerSetService : IADManagerSetService, IScopedDependency
    {
        private readonly IRepository<ADManagerSet> _aDManagerSetRepository;
        public ADManagerSetService(IRepository<ADManagerSet> aDManagerSetRepository)
        {
            _aDManagerSetRepository = aDManagerSetRepository;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // Every row matches, and the query serves both the total count and the page read.
            var qExceptions = _aDManagerSetRepository.GetAsync(x => true, cancellationToken);

            // TotalCount is taken before paging so a client can work out the number of pages.
            var total = qExceptions.Count();

            // With pageSize -1 the full set is returned and PageSize is reported as the row count.
            if (pageSize == -1)
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await qExceptions.ToListAsync()).ToADManagerSetIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };

            // Zero-based paging ordered by ID: pageIndex 3 with pageSize 5 skips 15 rows and
            // returns the 16th to 20th.
            var data = await qExceptions
                .OrderBy(x => x.ADManagerSetID)
                .Skip(pageSize * pageIndex)
                .Take(pageSize)
                .ToListAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = data.ToADManagerSetIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // No match yields null Data with IsSuccess still true.
                var data = await _aDManagerSetRepository.GetAsync(x => x.ADManagerSetID == id, cancellationToken).FirstOrDefaultAsync();
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = data?.ToADManagerSetIOModel()
                };
            }
            catch (Exception ex)
            {
                // Exceptions from the lookup are reported as a failed response rather than
                // propagated.
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.AnErrorOccurredInTheRequest,
                    Message = ex.Message
                };
            }
        }
        public async Task<JsonResponse> StoreAsync(ADManagerSetIOModel model, CancellationToken cancellationToken)
        {
            var ADManagerSet = model?.ToADManagerSet();
            // No update time or user is set on this path; a null model skips the write but still
            // reports success.
            if (ADManagerSet != null)
            {
                await _aDManagerSetRepository.UpdateAsync(ADManagerSet, cancellationToken);
            }

            return new JsonResponse
            {
                IsSuccess = true,
                Data = ADManagerSet?.ADManagerSetID
            };
        }
        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is returned whether or not any row matched.
            await _aDManagerSetRepository.DeleteAsync(x => x.ADManagerSetID == id, cancellationToken);
            return new JsonResponse
            {
                IsSuccess = true,
            };
        }

        public async Task<JsonResponse> StoreAsync(List<ADManagerSetIOModel> lstModel, CancellationToken cancellationToken)
        {
            // A null list skips the whole merge and still answers success.
            var ADManagerSetList = lstModel?.ToADManagerSet();

            if(ADManagerSetList != null)
            {
                // Stored settings are loaded once, before the loop, and matched in memory; new
                // items are not added to this list, so two input items sharing a new name are both
                // inserted.
                var ADManagerSetListCurrent = await _aDManagerSetRepository.GetAsync(x => true, cancellationToken).ToListAsync();

                foreach (var item in ADManagerSetList)
                {
                    // Matching is by SettingName only, taking the first stored row with that name;
                    // for example stored {A=1} and input [A=1, B=2] leaves A untouched and adds B.
                    var currentItem = ADManagerSetListCurrent.Where(x => x.SettingName == item.SettingName).FirstOrDefault();
                    if (currentItem != null)
                    {
                        // An update is issued only when the value actually differs.
                        if (currentItem.SettingValue != item.SettingValue)
                        {
                            currentItem.SettingValue = item.SettingValue;
                            await _aDManagerSetRepository.UpdateAsync(currentItem, cancellationToken, false);
                        }                        
                    }
                    else
                    {
                        // A new row takes only the name and value from the input item.
                        currentItem = new ADManagerSet
                        {
                            SettingName = item.SettingName,
                            SettingValue = item.SettingValue
                        };
                        await _aDManagerSetRepository.AddAsync(currentItem, cancellationToken, false);
                    }
                }

                // SaveAll runs once, after every item has been handled by the UpdateAsync and
                // AddAsync calls made with false as their last argument.
                await _aDManagerSetRepository.SaveAll();
            }
            

            return new JsonResponse
            {
                IsSuccess = true
            };
        }
    }
}
