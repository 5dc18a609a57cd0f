/*
 * Serves the mobile OS records kept for assets through the injected SWMobileOS repository: a paged
 * or full listing, lookup by ID, update, delete, and lookup by device. Entities are converted with
 * ToSWMobileOSIOModel and wrapped in a JsonResponse. StoreAsync stamps the current user from the
 * context service before it updates. GetByAssetIdAsync returns a single record per device, where
 * the app service returns a list.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using System;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class SWMobileOSService : ISWMobileOSService, IScopedDependency
    {
        private readonly IRepository<SWMobileOS> _sWMobileOSRepository;
        private readonly ICurrentContextService _currentContextService;
        public SWMobileOSService(IRepository<SWMobileOS> sWMobileOSRepository,
            ICurrentContextService currentContextService)
        {
            _sWMobileOSRepository = sWMobileOSRepository;
            _currentContextService = currentContextService;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            //이 쿼리 있어야 제대로 페이징이 됨.
            var query = _sWMobileOSRepository.GetAsync(x => true, cancellationToken);
            // TotalCount is counted over all rows before paging and stays the same across pages.
            int totalCount = query.Count(); //토탈카운트 가져오기

            // For the full set, PageIndex is 0 and PageSize equals the row count, so a client sees
            // a single page holding all rows.
            if (pageSize == -1) //-1이면 전체 가져오기
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToSWMobileOSIOModel(),
                    PageIndex = 0,
                    PageSize = totalCount,
                    TotalCount = totalCount
                };
            }


            // The fixed order by SWMobileOSID keeps pages from overlapping. For example, pageIndex
            // 1 with pageSize 10 skips 10 rows and returns rows 11 to 20.
            var returnModel = await query
                            .OrderBy(x => x.SWMobileOSID)
                            .Skip(pageSize * pageIndex)
                            .Take(pageSize).ToListAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = returnModel.ToSWMobileOSIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = totalCount
            };


        }


        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // An unknown ID gives a successful response with null Data. Query exceptions
                // become a failed response with CatchError and the exception message.
                var model = await _sWMobileOSRepository.GetAsync(x =>
                                  x.SWMobileOSID == id, cancellationToken)
                                 .FirstOrDefaultAsync();
                var result = model?.ToSWMobileOSIOModel();

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = result
                };

            }
            catch (Exception ex)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.CatchError,
                    Message = ex.Message
                };

            }
        }



        public async Task<JsonResponse> StoreAsync(SWMobileOSIOModel model, CancellationToken cancellationToken)
        {
            // A null model means nothing is written, and the response is still a success with null
            // Data.
            var swmobileos = model?.ToSWMobileOS();

            string logonuser = _currentContextService.GetCurrentUserName();

            if (swmobileos != null)
            {
                // Both user fields get the same current user name.
                swmobileos.LastUpdate = DateTime.Now; //수정은 라스트업 업데이트만
                swmobileos.LastUpdateUser = logonuser;
                swmobileos.LastUpdateLogOnUser = logonuser;

                // Only UpdateAsync is called, so this method does not add new OS records.
                await _sWMobileOSRepository.UpdateAsync(swmobileos, cancellationToken, true);
            }

            return new JsonResponse { IsSuccess = true, Data = swmobileos?.SWMobileOSID };
        }


        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Deletes the rows matching the ID and reports success once the call completes.
            await _sWMobileOSRepository.DeleteAsync(x =>
                                  x.SWMobileOSID == id, cancellationToken, true);

            return new JsonResponse { IsSuccess = true };
        }

        public async Task<JsonResponse> GetByAssetIdAsync(long assetid, CancellationToken cancellationToken)
        {
            try
            {
                // Only the first record whose DeviceID equals the asset ID is returned. If there
                // is none, the response is a success with null Data.
                var model = await _sWMobileOSRepository.GetAsync(x =>
                                  x.DeviceID == assetid, cancellationToken)
                                 .FirstOrDefaultAsync();
                var result = model?.ToSWMobileOSIOModel();

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = result
                };

            }
            catch (Exception ex)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.CatchError,
                    Message = ex.Message
                };

            }
        }
    }
}
