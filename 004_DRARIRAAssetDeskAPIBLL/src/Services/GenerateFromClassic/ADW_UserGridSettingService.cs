/*
 * Stores and reads per-user grid settings, one row for each user and grid, through a repository
 * injected by the container. Every write and most reads use the current user's ID from the context
 * service: StoreAsync updates or adds the caller's row, DeleteAsync removes only the caller's
 * rows, and GetByGridIdAsync returns the caller's row for one grid. GetAsync and GetByIdAsync do
 * not filter by user. GetAsync pages over the whole table, or returns all of it when pageSize is
 * -1. Each method wraps its result in a JsonResponse.
 */
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Model.Entities;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class ADW_UserGridSettingService : IADW_UserGridSettingService, IScopedDependency
    {
        /// <summary>
        /// Repository for the settings rows; every query and write in this service goes through it.
        /// </summary>
        private readonly IRepository<ADW_UserGridSetting> _aDW_UserGridSettingRepository;
        /// <summary>
        /// Supplies the current user's ID and name, used to scope deletes, stores and grid lookups
        /// and to fill the audit fields.
        /// </summary>
        private readonly ICurrentContextService _currentContextService;


        public ADW_UserGridSettingService(IRepository<ADW_UserGridSetting> _aDW_UserGridSettingRepository,
         ICurrentContextService currentContextService)
        {
            // The parameter has the same name as the field, so the field must be reached through
            // this.
            this._aDW_UserGridSettingRepository = _aDW_UserGridSettingRepository;
            _currentContextService = currentContextService;

        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _aDW_UserGridSettingRepository.GetAsync(x => true, cancellationToken);
            // The count runs synchronously before any paging, so TotalCount is the size of the
            // whole table, not of the returned page.
            int total = query.Count();

            // A pageSize of -1 returns all rows unordered and reports one page that holds the
            // total.
            if (pageSize == -1)
            {
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToADW_UserGridSettingIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // Ordering by ID gives Skip and Take a stable order; for example, pageIndex 2 and
            // pageSize 10 skip 20 rows and return rows 21 to 30.
            var items = await query.OrderBy(x => x.ADW_UserGridSettingID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = items.ToADW_UserGridSettingIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // No user filter applies here, so any row can be read by its ID; when no row
                // matches, the response still succeeds with null Data.
                var item = await _aDW_UserGridSettingRepository.GetAsync(x => x.ADW_UserGridSettingID == id, cancellationToken).FirstOrDefaultAsync();

                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = item?.ToADW_UserGridSettingIOModel()
                };
            }
            catch (Exception ex)
            {
                // Any exception while querying becomes a failed response carrying INTERNAL_ERROR
                // and the exception's message instead of propagating.
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.INTERNAL_ERROR,
                    Message = ex.Message
                };
            }
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            long useradminID = _currentContextService.GetCurrentUserId();
            // The user condition means an ID owned by another user matches nothing; the response
            // reports success either way.
            await _aDW_UserGridSettingRepository.DeleteAsync(x => x.ADW_UserGridSettingID == id && x.UserAdminID == useradminID, cancellationToken, true);
            return new JsonResponse()
            {
                IsSuccess = true,
            };
        }

        public async Task<JsonResponse> StoreAsync(ADW_UserGridSettingIOModel model, CancellationToken cancellationToken)
        {
            // Captured before the lookup below; if the sent ID is nonzero but no row of this user
            // has it, nothing is written and this original ID is what the response returns.
            long? usersGridSettingID = model.ADW_UserGridSettingID;
            long useradminID = _currentContextService.GetCurrentUserId();
            string username = _currentContextService.GetCurrentUserName();

            // A client sends 0 until its first save's reply gives it the ID: a save sent before then
            // updates the user's row of the grid, which GetByGridIdAsync reads, instead of adding a second.
            if (model.ADW_UserGridSettingID == 0)
                model.ADW_UserGridSettingID = await _aDW_UserGridSettingRepository.GetAsync(x => x.UserAdminID == useradminID && x.GridID == model.GridID, cancellationToken).Select(x => x.ADW_UserGridSettingID).FirstOrDefaultAsync();

            // Still 0 only when the user has no row for this grid, which sends the save to the add
            // branch.
            if (model.ADW_UserGridSettingID != 0)
            {
                // Filtering by the current user keeps a caller from overwriting another user's row
                // by sending its ID.
                var lookup = await _aDW_UserGridSettingRepository.GetAsync(x => x.ADW_UserGridSettingID == model.ADW_UserGridSettingID && x.UserAdminID == useradminID, cancellationToken).FirstOrDefaultAsync();
                if (lookup != null)
                {
                    lookup.Setting = model.Setting;
                    lookup.ADW_UserGridSettingID = model.ADW_UserGridSettingID;
                    lookup.UserAdminID = useradminID;
                    lookup.GridID = model.GridID;
                    lookup.UpdatedBy = username;
                    // The timestamp uses local server time, not UTC.
                    lookup.UpdatedAt = DateTime.Now;
                    await _aDW_UserGridSettingRepository.UpdateAsync(lookup, cancellationToken, true);
                    usersGridSettingID = lookup.ADW_UserGridSettingID;
                }
            }
            else
            {
                // A new row gets only Created fields; the Updated fields are left as the mapping
                // produced them.
                var lookup = model.ToADW_UserGridSetting();
                lookup.UserAdminID = useradminID;
                lookup.CreatedBy = username;
                lookup.CreatedAt = DateTime.Now;
                await _aDW_UserGridSettingRepository.AddAsync(lookup, cancellationToken, true);
                // Read after AddAsync, so the response carries the ID value the entity holds once
                // it has been added.
                usersGridSettingID = lookup.ADW_UserGridSettingID;

            }
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = usersGridSettingID
            };
        }

        /// <summary>
        /// Returns the entity itself, not the IO model as the other getters do; Data is null if the
        /// user has no row for this grid.
        /// </summary>
        public async Task<JsonResponse> GetByGridIdAsync(long gridId, CancellationToken cancellationToken)
        {
            long useradminID = _currentContextService.GetCurrentUserId();

            var item = await _aDW_UserGridSettingRepository.GetAsync(x => x.UserAdminID == useradminID && x.GridID == gridId, cancellationToken).FirstOrDefaultAsync();

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = item
            };
        }
    }
}
