/*
 * Handles IP-address records tied to network access entries, offering paged listing, lookup by ID,
 * save, delete, and lists filtered by device or by network access ID. Every read builds a filtered
 * query from the repository's GetAsync, materializes it with EF Core, and maps the entities to IO
 * models inside a JsonResponse. The lookup and both filtered lists catch exceptions and return
 * them as failed responses, while the paged list, save and delete let exceptions reach the caller.
 * The repository is the only shared state.
 */
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class NWAccessIPAddressService : INWAccessIPAddressService, IScopedDependency
    {
        private readonly IRepository<NWAccessIPAddress> _nWAccessIPAddressRepository;
    
        public NWAccessIPAddressService(IRepository<NWAccessIPAddress> nWAccessIPAddressRepository)
        {
            _nWAccessIPAddressRepository = nWAccessIPAddressRepository;
        }
        
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _nWAccessIPAddressRepository.GetAsync(x => true, cancellationToken);
            // Counting happens on the full query ahead of paging, so TotalCount stays the number
            // of all rows even when only one page is fetched.
            var total = query.Count();

            // Passing -1 as the page size returns every row unordered as one page, with PageSize
            // set to the row count.
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToNWAccessIPAddressIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // Ordering by ID makes Skip and Take deterministic; pageIndex 3 with pageSize 5 skips
            // 15 rows and returns rows 16 to 20.
            var data = await query.OrderBy(x => x.NWAccessIPAddressID).Skip(pageSize * pageIndex)
                                  .Take(pageSize)
                                  .ToListAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = data.ToNWAccessIPAddressIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // A failure during the lookup is reported through IsSuccess false and the
                // exception message rather than thrown.
                var item = await _nWAccessIPAddressRepository.GetAsync(x => x.NWAccessIPAddressID == id, cancellationToken).FirstOrDefaultAsync();
                // A missing record yields success with null Data, not an error.
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = item != null ? item.ToNWAccessIPAddressIOModel() : (NWAccessIPAddressIOModel?)null
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.ResponseFromWebApi,
                    Message = ex.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(NWAccessIPAddressIOModel model, CancellationToken cancellationToken)
        {
            // A null model produces a null entity, so the update is skipped while success with
            // null Data is still returned.
            var modelToSave = model?.ToNWAccessIPAddress();

            if (modelToSave != null)
            {
                // The mapped entity goes to the repository exactly as converted; no field is set
                // on it here before saving.
                await _nWAccessIPAddressRepository.UpdateAsync(modelToSave, cancellationToken, true);
            }

            return new JsonResponse
            {
                IsSuccess = true,
                Data = modelToSave?.NWAccessIPAddressID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is reported without knowing whether any record matched the ID.
            await _nWAccessIPAddressRepository.DeleteAsync(x => x.NWAccessIPAddressID == id, cancellationToken, true);
            return new JsonResponse
            {
                IsSuccess = true
            };
        }

        /// <summary>
        /// Returns every IP-address record whose DeviceID equals the given asset ID, so the asset
        /// ID here is compared against the device field.
        /// </summary>
        public async Task<JsonResponse> GetListByAssetIdAsync(long assetid, CancellationToken cancellationToken)
        {
            try
            {
                // The filter is applied in the query, and ToListAsync yields an empty list when
                // nothing matches, which maps to an empty result with success.
                var items = await _nWAccessIPAddressRepository.GetAsync(x => x.DeviceID == assetid, cancellationToken).ToListAsync();
                var result = items?.ToNWAccessIPAddressIOModel();

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = result
                };
            }
            catch (Exception ex)
            {
                // Any exception, including one from mapping, becomes a failed response carrying
                // its message.
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.ResponseFromWebApi,
                    Message = ex.Message
                };
            }
        }

        /// <summary>
        /// Returns all IP-address records belonging to one network access entry, matched on
        /// NWAccessID, with no paging or ordering.
        /// </summary>
        public async Task<JsonResponse> GetListByNWAccessIdAsync(long nwaccessid, CancellationToken cancellationToken)
        {
            try
            {
                // No matches produce an empty list and a successful response, so callers cannot
                // tell an unknown ID from an entry with no addresses.
                var items = await _nWAccessIPAddressRepository.GetAsync(x => x.NWAccessID == nwaccessid, cancellationToken).ToListAsync();
                var result = items?.ToNWAccessIPAddressIOModel();

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = result
                };
            }
            catch (Exception ex)
            {
                // Errors take the same shape as in the other read methods: IsSuccess false,
                // ErrorCode ResponseFromWebApi, and the exception message.
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.ResponseFromWebApi,
                    Message = ex.Message
                };
            }
        }
    }
}
