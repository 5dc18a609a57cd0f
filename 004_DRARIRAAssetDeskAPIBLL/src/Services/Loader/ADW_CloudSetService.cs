/*
 * Stores and reads cloud connection settings records (client ID, tenant ID, client secret, display
 * name) through a repository, and wraps most results in a JsonResponse that carries a success
 * flag, error code and paging counts. Lookups by ID or by cloud app type return NotFound responses
 * rather than throwing, while StoreAsync either inserts or updates depending on whether the
 * incoming ID is zero. GetLoaderData instead builds a loader model from one settings row, that
 * row's exclusion entries and every transfer option, and it throws when the row is missing.
 * GraphUserSelectFields supplies a fixed list of user property names.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.Loader;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.Loader;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.BLL.Services.Loader
{
    public class ADW_CloudSetService : IADW_CloudSetService, IScopedDependency
    {
        /// <summary>
        /// Each repository serves one entity: the settings rows, their exclusion entries keyed by
        /// settings ID, and the transfer options read in full by GetLoaderData.
        /// </summary>
        private readonly IRepository<ADW_CloudSet> _adw_CloudSetRepository;
        private readonly IRepository<ADW_CloudExcluded> _adw_CloudExclRepository;
        private readonly IRepository<ADW_CloudTransferOption> _adw_CloudTransferOptionsRepo;
        public ADW_CloudSetService(IRepository<ADW_CloudSet> adw_CloudSetRepository,
            IRepository<ADW_CloudExcluded> adw_CloudExclRepository, IRepository<ADW_CloudTransferOption> adw_CloudTransferOptionRepo)
        {
            _adw_CloudSetRepository = adw_CloudSetRepository;
            _adw_CloudExclRepository = adw_CloudExclRepository;
            this._adw_CloudTransferOptionsRepo = adw_CloudTransferOptionRepo;
        }
        public async Task<JsonResponse> CreateAsync(ADW_CloudSetIOModel model, string userId, CancellationToken cancellationToken)
        {
            // No ID check is made here, so the mapped entity is always added as a new row,
            // whatever ID the model carries.
            var dbModel = model.ToADW_CloudSet();
            dbModel.CreatedAt = DateTime.Now;
            // The user ID is stored as given, null included; StoreAsync substitutes "unknown"
            // instead.
            dbModel.CreatedBy = userId;


            await _adw_CloudSetRepository.AddAsync(dbModel, cancellationToken);

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = dbModel.ToADW_CloudSetIOModel()
            };
        }
        public async Task<JsonResponse> DeleteByIdAsync(long id, CancellationToken cancellationToken)
        {
            // Get yields the matching entity or null, and null becomes the NotFound response
            // below.
            var dbModel = _adw_CloudSetRepository.Get(x => x.ADW_CloudSetID == id);
            if (dbModel != null)
            {
                await _adw_CloudSetRepository.DeleteAsync(dbModel, cancellationToken);
                return new JsonResponse()
                {
                    IsSuccess = true
                };
            }
            return new JsonResponse()
            {
                IsSuccess = false,
                ErrorCode = ErrorCodes.NotFound,
            };
        }
        public async Task<JsonResponse> GetAsync(
            CancellationToken cancellationToken,
            int pageIndex,
            int pageSize)
        {
            // The predicate matches every row, and the total is counted before paging so
            // TotalCount always reflects the whole table.
            var query = _adw_CloudSetRepository.GetAsync(x => true, cancellationToken);
            var total = query.Count();

            // A page size of -1 returns every row in one response, reported as page 0 with
            // PageSize equal to the total; this branch applies no ordering.
            if (pageSize == -1)
            {
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToADW_CloudSetIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }
            // Ordering by ID keeps pages stable between calls. For example, pageIndex 2 and
            // pageSize 10 skip 20 rows and return rows 21 to 30.
            var data = await query
                .OrderBy(x => x.ADW_CloudSetID)
                .Skip(pageSize * pageIndex)
                .Take(pageSize)
                .ToListAsync();

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = data.ToADW_CloudSetIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total,
            };
        }
        public async Task<JsonResponse> GetByTypeAsync(CloudAppType appType,
            CancellationToken cancellationToken)
        {
            return await Task.Run(() =>
            {
                // The enum is compared as its integer value against the stored column; if several
                // rows share a type, which one comes back depends on the repository's Get.
                var dbModel = _adw_CloudSetRepository.Get(x => x.CloudAppType == (int)appType);
                // Mapping happens only when a row exists, hence the null-conditional.
                var model = dbModel?.ToADW_CloudSetIOModel();
                if (dbModel == null)
                {
                    return new JsonResponse()
                    {
                        IsSuccess = false,
                        Message = "Not found",
                        TotalCount = 0,
                        ErrorCode = ErrorCodes.NotFound
                    };
                }
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = model,
                    TotalCount = 1
                };
            });
        }

        public async Task<JsonResponse<ADW_CloudSetIOModel>> GetByIdAsync(
     long id,
     CancellationToken cancellationToken)
        {
            return await Task.Run(() =>
            {
                // Runs the synchronous lookup on the thread pool; a missing row yields NotFound
                // with no data.
                var model = _adw_CloudSetRepository.Get(x => x.ADW_CloudSetID == id);
                if (model == null)
                {
                    return new JsonResponse<ADW_CloudSetIOModel>()
                    {
                        IsSuccess = false,
                        ErrorCode = DRARIRA.AssetDesk.API.Core.Enums.ErrorCodes.NotFound
                    };
                }
                return new JsonResponse<ADW_CloudSetIOModel>()
                {
                    IsSuccess = true,
                    Data = model.ToADW_CloudSetIOModel(),
                    TotalCount = 1
                };
            });
        }



        public async Task<JsonResponse<ADW_CloudSetIOModel>> StoreAsync(
     ADW_CloudSetIOModel model,
     string userId,
     CancellationToken cancellationToken)
        {
            try
            {
                // An ID of zero marks a new record, so the row is inserted; any other ID must
                // already exist and is updated.
                if (model.ADW_CloudSetID == 0)
                {

                    var createResult = model.ToADW_CloudSet();
                    createResult.CreatedAt = DateTime.Now;
                    // A null user ID is recorded as "unknown" so CreatedBy is never null on this
                    // path.
                    createResult.CreatedBy = userId ?? "unknown";
                    await _adw_CloudSetRepository.AddAsync(createResult, cancellationToken);

                    return new JsonResponse<ADW_CloudSetIOModel>()
                    {
                        IsSuccess = true,
                        Data = createResult.ToADW_CloudSetIOModel(),
                        TotalCount = 1
                    };
                }
                else
                {
                    var result = _adw_CloudSetRepository.Get(x => x.ADW_CloudSetID == model.ADW_CloudSetID);
                    // A nonzero ID with no stored row is not inserted; the caller gets NotFound
                    // instead.
                    if (result == null)
                    {
                        return new JsonResponse<ADW_CloudSetIOModel>()
                        {
                            IsSuccess = false,
                            Message = "NotFound",
                            ErrorCode = ErrorCodes.NotFound
                        };
                    }
                    // Only these four fields are copied from the input; every other column,
                    // including the creation stamp, keeps its stored value.
                    result.ClientId = model.ClientId;
                    result.TenantId = model.TenantId;
                    result.ClientSecret = model.ClientSecret;
                    result.DisplayName = model.DisplayName;

                    // Unlike the insert path, UpdatedBy takes the user ID without a fallback.
                    result.UpdatedBy = userId;
                    result.UpdatedAt = DateTime.Now;

                    await _adw_CloudSetRepository.UpdateAsync(result, cancellationToken);

                    return new JsonResponse<ADW_CloudSetIOModel>()
                    {
                        IsSuccess = true,
                        Data = result.ToADW_CloudSetIOModel(),
                        TotalCount = 1
                    };
                }
            }
            catch (Exception ex)
            {
                // Any exception from mapping or the repository, in either branch, is reported as
                // DbError with the exception's message.
                return new JsonResponse<ADW_CloudSetIOModel>()
                {
                    IsSuccess = false,
                    Message = ex.Message,
                    ErrorCode = ErrorCodes.DbError
                };
            }
        }
        /// <summary>
        /// Unlike the other lookups this returns the model directly and throws when the settings
        /// row is missing, so callers must handle the exception.
        /// </summary>
        public async Task<CloudSettingsGraphModel> GetLoaderData(long id)
        {
            // No cancellation token is available here, so the default token is passed to the
            // query.
            var result = await ( _adw_CloudSetRepository.GetAsync(x => x.ADW_CloudSetID == id, default)).FirstOrDefaultAsync();


            if (result == null)
            {
                throw new Exception($"cloud settings with Id {id} not found");
            }

            var settingsModel = result.To_CloudSetLoaderModel();


           // Only exclusion entries belonging to this settings ID are included.
           var  excludedList = _adw_CloudExclRepository.GetQuery().Where(x => x.ADW_CloudSetID == id).ToCloudExcludedModel();           

            // Transfer options are not filtered by settings ID; every stored option is
            // materialised and loaded into the model's collection.
            var transfers = _adw_CloudTransferOptionsRepo.GetQuery()
            .ToADW_CloudTransferOptionModel().ToList();
            settingsModel.TransferOptions.SetItems(transfers);
            settingsModel.ExcludedList= excludedList;
            return settingsModel;
        }
        /// <summary>
        /// The backing property builds a new list on each access, so callers can modify the
        /// returned list without affecting later calls.
        /// </summary>
        public List<string> GraphUserSelectFields() => _GraphUserSelectFields;
        private static List<string> _GraphUserSelectFields => new()
        {
             "id",
             "userPrincipalName",
             "mail",
             "givenName",
             "surname",
             "department",
             "displayName",
             "companyName",
             "city",
             "businessPhones",
             "mobilePhone",
             "division",
             "costcenter",             
             "faxNumber",
             "jobTitle",
             "officeLocation",
             "employeeId",
             "employeeHireDate",
             "employeeLeaveDateTime",
             "employeeOrgData",
             "accountEnabled",
             "userType"            
            ,"onPremisesExtensionAttributes"
        };
    }
}
