/*
 * CRUD service for text-and-vector records over an injected repository, returning every result
 * wrapped in a JsonResponse. Reads offer optional paging or a lookup by ID, and both map entities
 * to IO models. StoreAsync maps an IO model to an entity and passes it to UpdateAsync. DeleteAsync
 * removes records by ID.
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
    public class ADW_BotTextAndVectorService : IADW_BotTextAndVectorService, IScopedDependency
    {

        private readonly IRepository<ADW_BotTextAndVector> _aDW_BotTextAndVectorRepository;
        public ADW_BotTextAndVectorService(IRepository<ADW_BotTextAndVector> aDW_BotTextAndVectorRepository
            )
        {
            _aDW_BotTextAndVectorRepository = aDW_BotTextAndVectorRepository;
        }

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = this._aDW_BotTextAndVectorRepository.GetAsync(x => true, cancellationToken);
            // The count runs before paging on the unfiltered query, so TotalCount is the full row
            // count whatever page is fetched.
            var total = query.Count();
            List<ADW_BotTextAndVector> result;
            // A pageSize of -1 returns every row in no set order. The response reports PageIndex 0
            // and sets PageSize to the total.
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToADW_BotTextAndVectorIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }
            // Rows are ordered by ID so that pages don't overlap or shift between calls. pageIndex
            // is zero-based, so pageIndex 1 with pageSize 25 skips 25 rows and returns rows 26 to
            // 50.
            result = await query.OrderBy(x => x.ADW_BotTextAndVectorID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = result.ToADW_BotTextAndVectorIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var result = this._aDW_BotTextAndVectorRepository.GetAsync(x => x.ADW_BotTextAndVectorID == id, cancellationToken);
                // A missing ID still gives IsSuccess true with null Data. Only an exception
                // produces a failure, carrying UnexpectedError and the exception message.
                var ADW_BotTextAndVector = await result.FirstOrDefaultAsync();
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = ADW_BotTextAndVector is not null ? ADW_BotTextAndVector.ToADW_BotTextAndVectorIOModel() : null,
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

        public async Task<JsonResponse> StoreAsync(ADW_BotTextAndVectorIOModel model, CancellationToken cancellationToken)
        {
            // A null model means no repository call and a success response with null Data.
            // Otherwise Data is the entity's ID after UpdateAsync returns.
            ADW_BotTextAndVector? entity = model?.ToADW_BotTextAndVector();
            if (entity is not null)
            {
                await this._aDW_BotTextAndVectorRepository.UpdateAsync(entity, cancellationToken);
            }
            return new JsonResponse
            {
                IsSuccess = true,
                Data = entity?.ADW_BotTextAndVectorID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is reported once the repository call returns. Nothing is caught here, so
            // exceptions reach the caller.
            await this._aDW_BotTextAndVectorRepository.DeleteAsync(x => x.ADW_BotTextAndVectorID == id, cancellationToken);
            return new JsonResponse
            {
                IsSuccess = true
            };
        }
    }
}
