/*
 * Serves the mobile app records kept for assets: a paged or full listing, lookup by ID, update,
 * delete, and lists per device. Each method queries the injected SWMobileApp repository, converts
 * entities with ToSWMobileAppIOModel and wraps the result in a JsonResponse. StoreAsync stamps the
 * current user name from the context service before it updates. GetSWByAssetIdAsync calls
 * GetListByAssetIdAsync and reshapes that list into dynamic rows plus column type codes for report
 * output.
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
using DRARIRA.CommonFunct.Classes;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class SWMobileAppService : ISWMobileAppService, IScopedDependency
    {
        private readonly IRepository<SWMobileApp> _sWMobileAppRepository;
        private readonly ICurrentContextService _currentContextService;
        public SWMobileAppService(IRepository<SWMobileApp> sWMobileAppRepository,
            ICurrentContextService currentContextService)
        {
            _sWMobileAppRepository = sWMobileAppRepository;
            _currentContextService = currentContextService;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            //이 쿼리 있어야 제대로 페이징이 됨.
            var query = _sWMobileAppRepository.GetAsync(x => true, cancellationToken);
            // The count covers the whole unfiltered set and is taken before paging, so every page
            // reports the same TotalCount.
            int totalCount = query.Count(); //토탈카운트 가져오기

            // For the full set, PageIndex is 0 and PageSize equals the row count. For example, 37
            // rows give PageSize 37 and TotalCount 37.
            if (pageSize == -1) //-1이면 전체 가져오기
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToSWMobileAppIOModel(),
                    PageIndex = 0,
                    PageSize = totalCount,
                    TotalCount = totalCount
                };
            }


            // Ordering by ID gives Skip/Take a fixed order, so pages don't overlap. For example,
            // pageIndex 2 with pageSize 20 skips 40 rows and returns rows 41 to 60.
            var returnModel = await query
                            .OrderBy(x => x.SWMobileAppID)
                            .Skip(pageSize * pageIndex)
                            .Take(pageSize).ToListAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = returnModel.ToSWMobileAppIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = totalCount
            };


        }


        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // An unknown ID is not an error: FirstOrDefaultAsync yields null, and the response
                // is a success with null Data. Exceptions thrown by the query become a failed
                // response carrying CatchError and the exception message.
                var model = await _sWMobileAppRepository.GetAsync(x =>
                                  x.SWMobileAppID == id, cancellationToken)
                                 .FirstOrDefaultAsync();
                var result = model?.ToSWMobileAppIOModel();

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



        public async Task<JsonResponse> StoreAsync(SWMobileAppIOModel model, CancellationToken cancellationToken)
        {
            // A null model leaves the entity null, so no update runs, yet the response still
            // reports success with null Data.
            var swmobileapp = model?.ToSWMobileApp();

            string logonuser = _currentContextService.GetCurrentUserName();

            if (swmobileapp != null)
            {
                // LastUpdateUser and LastUpdateLogOnUser both receive the same name from the
                // current context.
                swmobileapp.LastUpdate = DateTime.Now; //수정은 라스트업 업데이트만
                swmobileapp.LastUpdateUser = logonuser;
                swmobileapp.LastUpdateLogOnUser = logonuser;

                // StoreAsync always goes through UpdateAsync, so it writes to an existing record
                // rather than adding a new one.
                await _sWMobileAppRepository.UpdateAsync(swmobileapp, cancellationToken, true);
            }

            // Data carries the ID from the converted entity, or null when no model was given.
            return new JsonResponse { IsSuccess = true, Data= swmobileapp?.SWMobileAppID };
        }


        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Removes the rows that match the ID. Success is returned once the call completes,
            // with no count of removed rows.
            await _sWMobileAppRepository.DeleteAsync(x =>
                                  x.SWMobileAppID == id, cancellationToken, true);

            return new JsonResponse { IsSuccess = true };
        }

        public async Task<JsonResponse> GetListByAssetIdAsync(long assetid, CancellationToken cancellationToken)
        {
            try
            {
                // The asset ID is matched against DeviceID, and every matching app is returned. No
                // match gives an empty list, not null.
                var model = await _sWMobileAppRepository.GetAsync(x =>
                                  x.DeviceID == assetid, cancellationToken)
                                 .ToListAsync();
                var result = model?.ToSWMobileAppIOModel();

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

        public async Task<JsonResponse> GetSWByAssetIdAsync(long assetid, CancellationToken cancellationToken)
        {
            var softwareDatatemp = await GetListByAssetIdAsync(assetid, cancellationToken);
            // Both conditions must hold. If the inner call failed or returned null Data, its
            // response is passed back unchanged.
            if (softwareDatatemp is { IsSuccess: true, Data: not null })
            {
                // If Data is not a List<SWMobileAppIOModel>, the cast falls back to an empty list,
                // so the table has no rows.
                var dt = (softwareDatatemp.Data as List<SWMobileAppIOModel> ?? new()).ToDataTable();

                // The rows and the column type codes both come from the same table, so each column
                // of Data has a matching type code.
                var returnModel = new RtReportExpandoDataResponseModel
                {
                    Data = dt.ToListDynamic(),
                    DicColumnTypeCode = dt.ToDicTypeCode()
                };

                return new JsonResponse { IsSuccess = true, Data = returnModel };
            }


            return softwareDatatemp;
        }
    }
}
