/*
 * Reads and writes the DeviceMDLogGroup responsibility records linked to tree nodes. Both reads
 * treat the tree node IDs as LogGroupIDs, select those log groups' DeviceMDLogGroupIDs as a
 * subquery, and fetch the matching records mapped to IO models. The store method maps each IO
 * model back to an entity, stamps LastUpdate, and updates the items one by one.
 */
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
using Microsoft.Data.SqlClient;
using System.Threading.Tasks;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Tree;

namespace DRARIRA.AssetDesk.API.BLL.Services.Special.Tree
{
    public class TreeNodeToResponsibleService : ITreeNodeToResponsibleService, IScopedDependency
    {
        private readonly IRepository<LogGroup> _logGroupRepository;
        private readonly IRepository<DeviceMDLogGroup> _deviceMDLogGroupRepository;
        private readonly IRepository<Employee> _employeeRepository;


        public TreeNodeToResponsibleService(IRepository<LogGroup> logGroupRepository,
                                            IRepository<DeviceMDLogGroup> deviceMDLogGroupRepository,
                                            IRepository<Employee> employeeRepository)
        {
            _logGroupRepository = logGroupRepository;
            _deviceMDLogGroupRepository = deviceMDLogGroupRepository;
            _employeeRepository = employeeRepository;
        }

        public async Task<JsonResponse> GetByTreeNodeIdAsync(long treenodeid, CancellationToken cancellationToken)
        {
            // The tree node ID is a LogGroupID; the log group names its DeviceMDLogGroup.
            var deviceMDLogGroupIDs = _logGroupRepository.GetAsync(x => x.LogGroupID == treenodeid, cancellationToken).Select(x => x.DeviceMDLogGroupID);
            // The ID query is not run on its own; it is an EF Core queryable, so Contains folds it
            // into one database query. If no record matches, Data is null but IsSuccess is still
            // true.
            DeviceMDLogGroupIOModel? model = await _deviceMDLogGroupRepository.GetAsync(x => deviceMDLogGroupIDs.Contains(x.DeviceMDLogGroupID), cancellationToken).Select(x => x.ToDeviceMDLogGroupIOModel()).FirstOrDefaultAsync();
            return new JsonResponse { IsSuccess = true, Data = model };
        }

        public async Task<JsonResponse> GetByEnBlocResponsibleAsync(List<long> treeNodeIds, CancellationToken cancellationToken)
        {
            var deviceMDLogGroupIDs = _logGroupRepository.GetAsync(x => treeNodeIds.Contains(x.LogGroupID), cancellationToken).Select(x => x.DeviceMDLogGroupID);
            // An empty ID list yields an empty result. A record linked to several of the log
            // groups is returned once, because the filter is a Contains test rather than a join.
            List<DeviceMDLogGroupIOModel>? model = await _deviceMDLogGroupRepository.GetAsync(x => deviceMDLogGroupIDs.Contains(x.DeviceMDLogGroupID), cancellationToken).Select(x => x.ToDeviceMDLogGroupIOModel()).ToListAsync();
            return new JsonResponse { IsSuccess = true, Data = model };
        }

        public async Task<JsonResponse> StoreResponsibleAsync(List<DeviceMDLogGroupIOModel> model, CancellationToken cancellationToken)
        {
            // A null or empty list writes nothing and still returns success.
            if (model != null && model.Count > 0)
            {
                foreach (DeviceMDLogGroupIOModel item in model)
                {
                    // Null items map to null and are skipped.
                    DeviceMDLogGroup? dataForUpdate = item?.ToDeviceMDLogGroup();

                    if (dataForUpdate != null)
                    {
                        // Server local time overwrites any LastUpdate value the caller sent.
                        dataForUpdate.LastUpdate = DateTime.Now;
                        // Items are updated in list order with true passed, where the reminder
                        // service passes false and saves once afterwards.
                        await _deviceMDLogGroupRepository.UpdateAsync(dataForUpdate, cancellationToken, true);
                    }
                }
            }

            return new JsonResponse { IsSuccess = true };
        }
    }
}
