/*
 * Reads and stores the cloud-transfer option rows through a single repository. GetAsync loads
 * every row, maps each one to a model and wraps the list in a JsonResponse marked successful.
 * StoreAsync loads all existing rows into memory first. It matches each incoming item to a row,
 * adds rows that have no match and updates the matched ones. It stamps the updater on every item
 * and calls SaveAll once, after the loop has finished.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.Loader;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.Loader;
using System.Linq.Expressions;

namespace DRARIRA.AssetDesk.API.BLL.Services.Loader
{
    public class CloudTransferOptionService : ICloudTransferOptionService, IScopedDependency
    {
        private readonly IRepository<ADW_CloudTransferOption> _cloudTransferOptionsRepo;

        public CloudTransferOptionService(
            IRepository<ADW_CloudTransferOption> cloudTransferOptionsRepo)
        {
            _cloudTransferOptionsRepo = cloudTransferOptionsRepo;
        }

        /// <summary>
        /// Runs synchronously and returns an already completed task; IsSuccess is set to true on
        /// every path.
        /// </summary>
        public Task<JsonResponse<CloudTransferOptionUpdateModel>> GetAsync(CancellationToken cancellationToken)
        {
            var list = GetList();

            return Task.FromResult(new JsonResponse<CloudTransferOptionUpdateModel>()
            {
                IsSuccess = true,
                Data = new CloudTransferOptionUpdateModel()
                {
                    Items = list
                }
            });
        }

        public async Task StoreAsync(CloudTransferOptionUpdateModel model, CancellationToken cancellationToken)
        {
            // The whole table is read once, so each item below is matched in memory rather than by
            // a separate query.
            var existData = _cloudTransferOptionsRepo.GetQuery().ToList();
            foreach (var item in model.Items)
            {
                // The ID match comes first and OptionName is the fallback, so an item whose ID
                // matches no row still updates the row that has the same OptionName instead of
                // adding a second one.
                var existItem = existData.Find(x => x.ADW_CloudTransferOptionID == item.ADW_CloudTransferOptionID) ??
                                existData.Find(x => x.OptionName == item.OptionName);
                if (existItem == null)
                {
                    existItem = item.ToADW_CloudTransferOption();
                    existItem.CreatedAt = DateTime.Now;
                    existItem.CreatedBy = model.UserId;
                    _cloudTransferOptionsRepo.Add(existItem, true);
                }
                else
                {
                    // Only AttributeName and IsActivated are copied onto an existing row; its
                    // OptionName and creation fields are left unchanged.
                    existItem.AttributeName = item.AttributeName;
                    existItem.IsActivated = item.IsActivated;
                }

                // This runs for new and existing rows alike, so a newly added row also carries
                // UpdatedBy and UpdatedAt.
                existItem.UpdatedBy = model.UserId;
                existItem.UpdatedAt = DateTime.Now;
            }

            await _cloudTransferOptionsRepo.SaveAll();
        }

        private List<CloudTransferOptionModel> GetList()
        {
            // The filter x => true selects every row, and default is passed as the token, so no
            // cancellation token reaches the repository here.
            return _cloudTransferOptionsRepo.GetAsync(x => true, default).ToADW_CloudTransferOptionModel().ToList();
        }
    }
}
