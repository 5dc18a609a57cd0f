/*
 * Provides paged listing, single lookup, save with audit stamps, deletion and a select list for
 * device usage entries, all through one repository. The current context service is used only to
 * get the user name that is stamped on saved rows. Reads go straight to the repository query, and
 * no rights filtering or duplicate check is applied anywhere in this class.
 */
using System.Linq.Expressions;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using DRARIRA.CommonFunct.Classes;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.SelectBox;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using System.Data;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class DeviceUsageService : IDeviceUsageService, IScopedDependency
    {
        private readonly IRepository<DeviceUsage> _deviceUsageRepository;
        private readonly ICurrentContextService _currentContextService;

        public DeviceUsageService(IRepository<DeviceUsage> deviceUsageRepository, ICurrentContextService currentContextService)
        {
            _deviceUsageRepository = deviceUsageRepository;
            _currentContextService = currentContextService;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // One query supplies both the total and the page, so TotalCount counts every usage
            // entry regardless of paging.
            var deviceUsageList = _deviceUsageRepository.GetAsync(x => true, cancellationToken);

            var total = deviceUsageList.Count();

            // A pageSize of -1 returns all rows, with PageIndex 0 and PageSize set to the total.
            if (pageSize == -1)
                return new JsonResponse
                    { IsSuccess = true, Data = (await deviceUsageList.ToListAsync()).ToDeviceUsageIOModel(), PageIndex = 0, PageSize = total, TotalCount = total };

            // pageIndex is zero-based. Ordering by DeviceUsageID keeps pages stable; for example
            // pageIndex 1 with pageSize 10 skips 10 rows and returns rows 11 to 20.
            List<DeviceUsage> deviceUsages = await deviceUsageList.OrderBy(x => x.DeviceUsageID).Skip(pageSize * (pageIndex)).Take(pageSize).ToListAsync();

            return new JsonResponse
                { IsSuccess = true, Data = deviceUsages.ToDeviceUsageIOModel(), PageIndex = pageIndex, PageSize = pageSize, TotalCount = total };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var deviceUsage = await _deviceUsageRepository.GetAsync(x => x.DeviceUsageID == id, cancellationToken).FirstOrDefaultAsync();
                // A missing ID still gives a successful response, with null Data.
                return new JsonResponse { IsSuccess = true, Data = deviceUsage is not null ? deviceUsage.ToDeviceUsageIOModel() : null };
            }
            catch (Exception ex)
            {
                // Exceptions become a failed response holding the exception message.
                return new JsonResponse { IsSuccess = false, ErrorCode = ErrorCodes.GenericError, Message = ex.Message };
            }
        }

        public async Task<JsonResponse> StoreAsync(DeviceUsageIOModel? model, CancellationToken cancellationToken)
        {
            // A null model gives a null entity; nothing is written, yet the response below still
            // reports success with null Data.
            var deviceusage = model?.ToDeviceUsage();

            var userName = _currentContextService.GetCurrentUserName();

            if (deviceusage is not null)
            {
                // Every save stamps the time and writes the current user name to both audit user
                // columns.
                deviceusage.LastUpdate = DateTime.Now;
                deviceusage.LastUpdateUser = userName;
                deviceusage.LastUpdateLogOnUser = userName;

                await _deviceUsageRepository.UpdateAsync(deviceusage, cancellationToken);
            }

            return new JsonResponse { IsSuccess = true, Data = deviceusage?.DeviceUsageID };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Deletion is done by predicate, and success is reported whenever the call completes
            // without throwing.
            await _deviceUsageRepository.DeleteAsync(x => x.DeviceUsageID == id, cancellationToken);
            return new JsonResponse { IsSuccess = true };
        }

        public async Task<JsonResponse> GetSelectListAsync(CancellationToken cancellationToken)
        {
            // Every usage entry is projected into a select item. No ordering is applied, so the
            // order is whatever the query returns.
            var deviceUsageList = await _deviceUsageRepository.GetQuery()
                .Select(deviceUsage =>
                    new AssetUsageSelectListItem
                    {
                        AssetUsageID = deviceUsage.DeviceUsageID,
                        GroupName = deviceUsage.Groupname,
                        Description = deviceUsage.Description,
                    }).ToListAsync();

            return new JsonResponse { IsSuccess = true, Data = deviceUsageList };
        }

    }
}
