/*
 * CRUD service for RAG model records, backed by an injected repository, where every method wraps
 * its result in a JsonResponse with IsSuccess, Data and, when paging, PageIndex, PageSize and
 * TotalCount. Reads map entities to IO models, except for GetListAsync and GetActiveModelAsync,
 * which return entities. Writes map IO models back to entities before calling UpdateAsync.
 * StoreLatestRAGModelAsActiveAsync first calls GetListAsync to find active models and switch them
 * off. It then stores the incoming model, so only the new one stays active.
 */
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Data;
using Newtonsoft.Json;
using Microsoft.Extensions.Primitives;
using System.Data;
using System.ComponentModel.Design;
using System.Linq.Expressions;
using Microsoft.Extensions.Configuration;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special.Report;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Http;
using System.Net.Mail;
using DRARIRA.CommonFunct.Classes;
using Microsoft.Extensions.Options;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class ADW_BotRAGModelService : IADW_BotRAGModelService, IScopedDependency
    {

        private readonly IRepository<ADW_BotRAGModel> _aDW_BotRAGModelRepository;
        public ADW_BotRAGModelService(IRepository<ADW_BotRAGModel> aDW_BotRAGModelRepository
            )
        {
            _aDW_BotRAGModelRepository = aDW_BotRAGModelRepository;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // The query has no filter, and Count runs on it at once, separately from the page
            // fetch. TotalCount therefore covers every row, whatever page is asked for.
            var query = this._aDW_BotRAGModelRepository.GetAsync(x => true, cancellationToken);
            var total = query.Count();
            List<ADW_BotRAGModel> result;
            // A pageSize of -1 returns the whole set in no set order. The response reports
            // PageIndex 0 and sets PageSize to the total.
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToADW_BotRAGModelIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }
            // Ordering by ID keeps pages stable between calls. pageIndex is zero-based, so
            // pageIndex 2 with pageSize 10 skips 20 rows and returns rows 21 to 30.
            result = await query.OrderBy(x => x.ADW_BotRAGModelID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = result.ToADW_BotRAGModelIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var result = this._aDW_BotRAGModelRepository.GetAsync(x => x.ADW_BotRAGModelID == id, cancellationToken);
                // A missing ID still gives IsSuccess true with null Data. Only an exception is
                // turned into a failure, carrying UnexpectedError and the exception message.
                var ADW_BotRAGModel = await result.FirstOrDefaultAsync();
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = ADW_BotRAGModel is not null ? ADW_BotRAGModel.ToADW_BotRAGModelIOModel() : null,
                };
            }
            catch (Exception e)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.UnexpectedError,
                    Message = e.Message,
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(ADW_BotRAGModelIOModel model, CancellationToken cancellationToken)
        {
            // A null model skips the repository call and still reports success with null Data.
            // Otherwise Data is the entity's ID as it stands after UpdateAsync.
            ADW_BotRAGModel? entity = model?.ToADW_BotRAGModel();
            if (entity is not null)
            {
                await this._aDW_BotRAGModelRepository.UpdateAsync(entity, cancellationToken);
            }
            return new JsonResponse
            {
                IsSuccess = true,
                Data = entity?.ADW_BotRAGModelID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is reported once the repository call returns. There is no catch, so
            // exceptions reach the caller.
            await this._aDW_BotRAGModelRepository.DeleteAsync(x => x.ADW_BotRAGModelID == id, cancellationToken);
            return new JsonResponse
            {
                IsSuccess = true
            };
        }

        public async Task<JsonResponse> GetListAsync(bool resultasExpandoList, CancellationToken cancellationToken)
        {
            var lstRAGModels =  await this._aDW_BotRAGModelRepository.GetAsync(x => true, cancellationToken).ToListAsync();
            // The expando branch turns the entities into a DataTable and then into dynamic rows
            // plus a column type code map for report consumers.
            if (resultasExpandoList)
            {
                DataTable dtRAGModels = ListConverter.ToDataTable(lstRAGModels);

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = new RtReportExpandoDataResponseModel()
                    {
                        Data = ListConverter.ToListDynamic(dtRAGModels),
                        DicColumnTypeCode = ListConverter.ToDicTypeCode(dtRAGModels),
                    }
                };
            }
             // This branch returns the plain entity list. StoreLatestRAGModelAsActiveAsync depends
             // on that, because it casts Data back to List<ADW_BotRAGModel>.
             return new JsonResponse
             {
                    IsSuccess = true,
                    Data = lstRAGModels
             };
        }
     

        public async Task<JsonResponse> GetActiveModelAsync(CancellationToken cancellationToken)
        {
            //Only one model is expected to be active at a time, but we will get the first one just in case
            var model = await _aDW_BotRAGModelRepository
                                .GetAsync(x => x.IsActive == true, cancellationToken)
                                .FirstOrDefaultAsync();

            // With no active row, the response is a failure with a message and no Data.
            if (model == null)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    Message = "Kein aktives Modell gefunden."
                };
            }

            // The entity itself is returned here, not an IO model.
            return new JsonResponse
            {
                IsSuccess = true,
                Data = model
            };
        }

        /// <summary>
        /// Existing active models are switched off before the incoming model is written, so the
        /// stored model ends up active. If the incoming model has the ID of a row that is already
        /// active, that row is set inactive first and then overwritten with the incoming state.
        /// </summary>
        public async Task<JsonResponse> StoreLatestRAGModelAsActiveAsync(ADW_BotRAGModelIOModel model, CancellationToken cancellationToken)
        {
            if (model == null)
            {
                // For a null model, the error text goes in Data rather than Message.
                return new JsonResponse
                {
                    IsSuccess = false,
                    Data = "Error: Model is null."
                };
            }

            // Deactivate other active models if the new model is active
            if (model.IsActive == true)
            {
                // The false argument is required here. With true, Data would be an expando
                // response, the cast would yield null, and no model would be switched off.
                var activeModelsResult = await GetListAsync(false, cancellationToken);
                if (activeModelsResult?.IsSuccess == true)
                {
                    var activeModels = activeModelsResult.Data as List<ADW_BotRAGModel>;
                    if (activeModels != null)
                    {
                        foreach (var activeModel in activeModels.Where(x => x.IsActive == true))
                        {
                            activeModel.IsActive = false;
                            // Each active model is written back on its own with IsActive false.
                            await this._aDW_BotRAGModelRepository.UpdateAsync(activeModel, cancellationToken);
                        }
                    }
                }
            }

            ADW_BotRAGModel? newActiveRAGModel = model?.ToADW_BotRAGModel();
            if (newActiveRAGModel is not null)
            {
                await _aDW_BotRAGModelRepository.UpdateAsync(newActiveRAGModel, cancellationToken);
            }

            return new JsonResponse
            {
                IsSuccess = true,
                Data = newActiveRAGModel?.ADW_BotRAGModelID
            };
        }

    }
}
