/*
 * Exposes contract memos to the API layer through the generic ContractMemo repository, mapping
 * entities to and from IO models and wrapping each result in a JsonResponse. It offers paged
 * listing, lookup by memo ID, listing by contract ID, deletion by a repository predicate, and a
 * single and a batch store. Both store overloads stamp the same audit fields with the current user
 * name taken from ICurrentContextService before calling UpdateAsync. Only GetByIdAsync turns
 * exceptions into an AjaxException response.
 */
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
using System.Security.Claims;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    /// <summary>
    /// Scoped service, so one instance and its repository are shared by all calls within a single
    /// scope.
    /// </summary>
    public class ContractMemoService : IContractMemoService, IScopedDependency
    {
        private readonly IRepository<ContractMemo> _contractMemoRepository;
        private readonly ICurrentContextService _currentContextService;

        public ContractMemoService(
              IRepository<ContractMemo> contractMemoRepository
            , ICurrentContextService currentContextService
        )
        {
            _contractMemoRepository = contractMemoRepository;
            _currentContextService = currentContextService;
        }
        /// <summary>
        /// A pageSize of -1 returns all memos; otherwise, for example, pageIndex 1 with pageSize 25
        /// returns memos 26 to 50 ordered by ContractMemoID.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _contractMemoRepository.GetAsync(x => true, cancellationToken);
            // The count is taken synchronously before paging, so TotalCount covers every memo and
            // not just the returned page.
            var total = query.Count();

            if (pageSize == -1)
            {
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToContractMemoIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total,
                };
            }
            var records = await query.OrderBy(x => x.ContractMemoID).Skip(pageSize * pageIndex)
                                        .Take(pageSize)
                                        .ToListAsync();

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = records.ToContractMemoIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total,
            };
        }
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // A missing id gives a successful response with null Data, not an error.
                var model = await _contractMemoRepository.GetAsync(x => x.ContractMemoID == id, cancellationToken).FirstOrDefaultAsync();
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = model?.ToContractMemoIOModel(),
                };
            }
            catch (Exception ex)
            {
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.AjaxException,
                    Message = ex.Message,
                };
            }
        }
        public async Task<JsonResponse> StoreAsync(IOModels.GenerateFromClassic.ContractMemoIOModel model, CancellationToken cancellationToken)
        {
            // A null model leaves the entity null, so no write happens and success is returned
            // with null Data.
            var entity = model?.ToContractMemo();
            string username = _currentContextService.GetCurrentUserName();
            
            if (entity != null)
            {
                
                // The server-side timestamp and user name replace any audit values sent by the
                // client.
                entity.LastUpdate = DateTime.Now;
                entity.LastUpdateUser = username;
                entity.LastUpdateLogOnUser = username;
                await _contractMemoRepository.UpdateAsync(entity, cancellationToken);
            }
            
            return new JsonResponse()
            {
                IsSuccess = true,
                Data = entity?.ContractMemoID,
            };
        }
        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Deletes through a repository predicate on ContractMemoID, and success is reported
            // whenever the call does not throw.
            await _contractMemoRepository.DeleteAsync(x => x.ContractMemoID == id, cancellationToken);

            return new JsonResponse()
            {
                IsSuccess = true,
            };
        }
        public async Task<JsonResponse> GetByContractIdAsync(long contractid, CancellationToken cancellationToken)
        {
            // Returns every memo of the contract with no ordering or paging, and an empty list
            // when the contract has none.
            var records = await _contractMemoRepository.GetAsync(x => x.ContractID == contractid, cancellationToken).ToListAsync();

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = records.ToContractMemoIOModel(),
            };
        }

        /// <summary>
        /// A null or empty list skips all writes yet still returns success, and no IDs are
        /// returned.
        /// </summary>
        public async Task<JsonResponse> StoreAsync(List<IOModels.GenerateFromClassic.ContractMemoIOModel> lstModel, CancellationToken cancellationToken)
        {
            var models = lstModel?.ToContractMemo();
            string username = _currentContextService.GetCurrentUserName();
            
            if (models != null && models.Count > 0)
            {
                foreach(var entity in models)
                {
                    // DateTime.Now is read on each pass, so timestamps within one batch can differ
                    // slightly.
                    entity.LastUpdate = DateTime.Now;
                    entity.LastUpdateUser = username;
                    entity.LastUpdateLogOnUser = username;
                    // Saves are awaited one at a time, so a failure partway through stops the
                    // loop, and memos already saved stay saved.
                    await _contractMemoRepository.UpdateAsync(entity, cancellationToken);
                }
            }
            
            return new JsonResponse()
            {
                IsSuccess = true,
            };
        }
    }
    
}
