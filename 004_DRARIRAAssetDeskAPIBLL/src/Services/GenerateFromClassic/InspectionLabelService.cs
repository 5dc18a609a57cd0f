/*
 * Reads, saves and deletes inspection label records, returning each result as a JsonResponse.
 * Besides the repository, it takes the current context service, whose user name StoreAsync stamps
 * on each saved label together with the local time. The by-id lookup turns exceptions into
 * SYSTEM_ERROR responses, while the other methods let them reach the caller.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class InspectionLabelService : IInspectionLabelService, IScopedDependency
    {
        private readonly IRepository<InspectionLabel> _inspectionLabelRepository;
        private readonly ICurrentContextService _currentContextService;
        public InspectionLabelService(IRepository<InspectionLabel> inspectionLabelRepository,
            ICurrentContextService currentContextService)
        {
            _inspectionLabelRepository = inspectionLabelRepository;
            _currentContextService = currentContextService;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // The query is counted before paging, so TotalCount is the number of all labels, not
            // of the returned page.
            var result = _inspectionLabelRepository.GetAsync(x => true, cancellationToken);
            int total = result.Count();
            // pageSize -1 returns every label and reports PageIndex 0 with PageSize equal to the
            // total.
            if (pageSize == -1)
            {
                return new JsonResponse { IsSuccess = true, Data = (await result.ToListAsync()).ToInspectionLabelIOModel(), PageIndex = 0, PageSize = total, TotalCount = total };
            }
            // Pages are zero-based and ordered by InspectionLabelID, so pageIndex 3 with pageSize
            // 20 skips 60 labels and returns labels 61 to 80.
            var entities = await result.OrderBy(x => x.InspectionLabelID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
            return new JsonResponse { IsSuccess = true, Data = entities.ToInspectionLabelIOModel(), PageIndex = pageIndex, PageSize = pageSize, TotalCount = total };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var result = (await _inspectionLabelRepository.GetAsync(x => x.InspectionLabelID == id, cancellationToken).FirstOrDefaultAsync(cancellationToken));
                // A missing id still reports success, with null Data.
                return new JsonResponse { IsSuccess = true, Data = result == null ? null : result.ToInspectionLabelIOModel() };
            }
            catch (Exception ex)
            {
                return new JsonResponse { IsSuccess = false, ErrorCode = Core.Enums.ErrorCodes.SYSTEM_ERROR, Message = ex.Message };
            }
        }

        public async Task<JsonResponse> StoreAsync(InspectionLabelIOModel model, CancellationToken cancellationToken)
        {
            var inspectionlabel = model?.ToInspectionLabel();
            // The user name is read before the null check, so it is fetched even when nothing is
            // saved.
            string nowuser = _currentContextService.GetCurrentUserName();
            if (inspectionlabel != null)
            {
                inspectionlabel.LastUpdate = DateTime.Now;
                // Both user fields get the same current user name, overwriting whatever the model
                // carried.
                inspectionlabel.LastUpdateUser = nowuser;
                inspectionlabel.LastUpdateLogOnUser = nowuser;
                await _inspectionLabelRepository.UpdateAsync(inspectionlabel, cancellationToken);
            }
            // A null model produces success with null Data and no write.
            return new JsonResponse { IsSuccess = true, Data = inspectionlabel?.InspectionLabelID };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is returned without confirming that a matching label existed.
            await _inspectionLabelRepository.DeleteAsync(x => x.InspectionLabelID == id, cancellationToken);
            return new JsonResponse { IsSuccess = true };
        }
    }
}
