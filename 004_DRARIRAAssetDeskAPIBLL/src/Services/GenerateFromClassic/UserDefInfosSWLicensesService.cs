/*
 * Serves read and delete operations for UserDefInfosSWLicenses records through one injected
 * repository, wrapping each result in a JsonResponse. GetAsync counts the whole query and then
 * returns either every row or one page ordered by ID. GetByIdAsync maps a single match to its IO
 * model, and DeleteAsync removes the rows whose ID matches.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class UserDefInfosSWLicensesService : IUserDefInfosSWLicensesService, IScopedDependency
    {
        private readonly IRepository<UserDefInfosSWLicenses> _userDefInfosSWLicensesRepository;

        public UserDefInfosSWLicensesService(IRepository<UserDefInfosSWLicenses> userDefInfosSWLicensesRepository)
        {
            _userDefInfosSWLicensesRepository = userDefInfosSWLicensesRepository;
        }

        public async Task<JsonResponse> GetAsync(System.Threading.CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // The x => true predicate matches every row, so total is the full record count
            // whatever page is requested.
            var items = _userDefInfosSWLicensesRepository.GetAsync(x => true, cancellationToken, null);
            int total = items.Count();

            // A pageSize of -1 turns paging off: all rows come back unordered, with PageIndex 0
            // and PageSize set to the total.
            if (pageSize == -1)
                return new JsonResponse() {
                    IsSuccess = true,
                    Data = (await items.ToListAsync()).ToUserDefInfosSWLicensesIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };

            // Ordering by ID gives Skip and Take a fixed sequence to page over; for example
            // pageIndex 2 with pageSize 10 skips 20 rows and returns rows 21 to 30.
            var res = await items
                .OrderBy(x => x.UserDefInfosSWLicensesID)
                .Skip(pageSize * pageIndex)
                .Take(pageSize)
                .ToListAsync();

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = res.ToUserDefInfosSWLicensesIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, System.Threading.CancellationToken cancellationToken)
        {
            try
            {
                var item = await _userDefInfosSWLicensesRepository.GetAsync(x => x.UserDefInfosSWLicensesID == id, cancellationToken: cancellationToken).FirstOrDefaultAsync();

                // When no row has this ID, item is null, so Data is null while IsSuccess stays
                // true.
                var model = item?.ToUserDefInfosSWLicensesIOModel();

                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = model,
                };
            }
            catch (Exception ex)
            {
                // Any exception from the query or the mapping becomes a failed response carrying
                // its message instead of propagating to the caller.
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.GeneralException,
                    Message = ex.Message,
                };
            }
        }

        public async Task<JsonResponse> DeleteAsync(long id, System.Threading.CancellationToken cancellationToken)
        {
            await _userDefInfosSWLicensesRepository.DeleteAsync(x => x.UserDefInfosSWLicensesID == id, cancellationToken, true);

            // Success is reported without checking whether any row had the given ID.
            return new JsonResponse
            {
                IsSuccess = true
            };
        }
    }
}
