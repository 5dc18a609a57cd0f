/*
 * Keeps a per-cloud-set list of external IDs that are excluded. A stored row means the ID is
 * excluded, and removing the row includes it again. StoreAsync and StoreAllAsync add or delete
 * rows so that storage matches each model's Excluded flag, and GetForCloudSet reads them back.
 * Both store methods turn exceptions into a failed JsonResponse that carries the inner message
 * when there is one.
 */
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.EntityFrameworkCore;

using EntityModels = DRARIRA.AssetDesk.API.Model.Entities.Loader;

namespace DRARIRA.AssetDesk.API.BLL.Services.Loader
{
    using IOModels = DRARIRA.AssetDesk.API.BLL.IOModels.Loader;
    public class CloudExcludedService : ICloudExcludedService, IScopedDependency
    {
        private readonly IRepository<EntityModels.ADW_CloudExcluded> _repository;

        public CloudExcludedService(IRepository<EntityModels.ADW_CloudExcluded> adw_CloudSetRepository)
        {
            _repository = adw_CloudSetRepository;
        }

        #region <-- Post ---->

        /// <summary>
        /// A row is keyed by cloud set ID plus ExternalId. A row is added only when none exists and
        /// Excluded is true, and deleted only when one exists and Excluded is false. Any other
        /// combination writes nothing and still reports success.
        /// </summary>
        public async Task<JsonResponse<IOModels.CloudExcludedModel>> StoreAsync(IOModels.CloudExcludedModel model, string userId, CancellationToken cancellationToken)
        {
            try
            {
                EntityModels.ADW_CloudExcluded? exist = await _repository.GetAsync(x => x.ADW_CloudSetID == model.ADW_CloudSetID && x.ExternalId == model.ExternalId, cancellationToken).FirstOrDefaultAsync();
                EntityModels.ADW_CloudExcluded dbModel = model.ToADW_CloudExcludedModel();
                if (exist == null && model.Excluded)
                {
                    await _repository.AddAsync(dbModel, cancellationToken, true);
                }
                if (exist != null && !model.Excluded)
                {
                    await _repository.DeleteAsync(exist, cancellationToken, true);
                }

                // Data is built from the incoming model, not from the stored row, so a delete also
                // returns the model that was passed in.
                return new JsonResponse<IOModels.CloudExcludedModel>
                {
                    IsSuccess = true,
                    Data = dbModel?.ToCloudExcludedModel()
                };
            }
            catch (Exception e)
            {
                return new JsonResponse<IOModels.CloudExcludedModel>
                {
                    IsSuccess = false,
                    Message = (e.InnerException ?? e).Message,
                    ErrorCode = ErrorCodes.ControllerException
                };
            }
        }

        public async Task<JsonResponse> StoreAllAsync(List<IOModels.CloudExcludedModel> modelList, string userId, CancellationToken cancellationToken)
        {
            try
            {
                // The cloud set ID of the first item is used to load existing rows for the whole
                // batch, so every item is expected to belong to that set.
                long? ADW_CloudSetID = modelList.FirstOrDefault()?.ADW_CloudSetID;
                int cnt = 0;
                List<EntityModels.ADW_CloudExcluded> existList = _repository.GetAsync(x => x.ADW_CloudSetID == ADW_CloudSetID!.Value, cancellationToken).ToList();

                foreach (var item in modelList)
                {
                    EntityModels.ADW_CloudExcluded? exist = existList.Find(x => x.ExternalId == item.ExternalId);

                    if (exist == null && item.Excluded)
                    {
                        // Counts only real adds and deletes. For example, five items of which two
                        // toggle state give TotalCount 2.
                        cnt++;
                        EntityModels.ADW_CloudExcluded dbModel = item.ToADW_CloudExcludedModel();
                        // Adds and deletes pass false, so nothing is saved per item; the single
                        // SaveAll after the loop commits the batch together.
                        await _repository.AddAsync(dbModel, cancellationToken, false);
                    }
                    if (exist != null && !item.Excluded)
                    {
                        cnt++;
                        await _repository.DeleteAsync(exist, cancellationToken, false);
                    }
                }
                await _repository.SaveAll();

                return new JsonResponse
                {
                    IsSuccess = true,
                    TotalCount = cnt
                };
            }
            catch (Exception e)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    Message = (e.InnerException ?? e).Message,
                    ErrorCode = ErrorCodes.ControllerException
                };
            }
        }

        #endregion

        public async Task<List<IOModels.CloudExcludedModel>> GetForCloudSet(long cloudSetId)
        {
            // Returns every exclusion row of the set, converted to models, with no filter on other
            // fields.
            List<EntityModels.ADW_CloudExcluded> exclusionList = await _repository.GetQuery().Where(x => x.ADW_CloudSetID == cloudSetId).ToListAsync();
            return exclusionList.ToCloudExcludedModel();
        }
    }
}
