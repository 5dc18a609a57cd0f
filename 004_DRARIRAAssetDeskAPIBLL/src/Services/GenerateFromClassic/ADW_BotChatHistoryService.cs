/*
 * Reads, pages, stores and deletes bot chat history records through a repository, and wraps every
 * outcome in a JsonResponse. Extension methods convert between entities and IO models in both
 * directions. The per-user methods get the user ID from the current context service, so they find
 * a caller's history by UserAdminID rather than by record ID. StoreByUserAdminIDAsync reuses the
 * first record found for the user. Messages are held there as UTF-8 JSON bytes, and new ones are
 * appended to the stored list.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.Public;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.CommonFunct.Classes;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class ADW_BotChatHistoryService : IADW_BotChatHistoryService, IScopedDependency
    {
        private readonly IRepository<ADW_BotChatHistory> _aDW_BotChatHistoryRepository;
        private readonly ICurrentContextService _currentContextService;

        public ADW_BotChatHistoryService(IRepository<ADW_BotChatHistory> aDW_BotChatHistoryRepository, ICurrentContextService currentContextService)
        {
            _aDW_BotChatHistoryRepository = aDW_BotChatHistoryRepository;
            _currentContextService = currentContextService;
        }

        /// <summary>
        /// A pageSize of -1 returns every row unpaged, with PageSize reporting the total. Otherwise
        /// pageIndex is zero-based: pageIndex 2 with pageSize 10 skips 20 rows and returns rows 21
        /// to 30.
        /// </summary>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            var query = _aDW_BotChatHistoryRepository.GetAsync(x => true, cancellationToken);

            // The count is taken on the whole query before paging, so TotalCount reflects all rows
            // rather than the current page.
            int total = query.Count();

            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await query.ToListAsync()).ToADW_BotChatHistoryIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // Ordering by ID keeps page boundaries stable, so consecutive Skip/Take calls neither
            // overlap nor miss rows.
            var items = await query
                .OrderBy(x => x.ADW_BotChatHistoryID)
                .Skip(pageSize * pageIndex)
                .Take(pageSize)
                .ToListAsync();

            var result = new JsonResponse
            {
                IsSuccess = true,
                Data = items.ToADW_BotChatHistoryIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };

            return result;
        }

        /// <summary>
        /// An unknown id still succeeds, with null Data. Only a thrown exception produces IsSuccess
        /// false, the ExceptionApi code and the exception's message.
        /// </summary>
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                var entity = await _aDW_BotChatHistoryRepository.GetAsync(x => x.ADW_BotChatHistoryID == id, cancellationToken).FirstOrDefaultAsync();
                var model = entity?.ToADW_BotChatHistoryIOModel();
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = model,
                };
            }
            catch (Exception e)
            {
                return new JsonResponse
                {
                    IsSuccess = false,
                    ErrorCode = Core.Enums.ErrorCodes.ExceptionApi,
                    Message = e.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(ADW_BotChatHistoryIOModel model, CancellationToken cancellationToken)
        {
            // A null model yields a null entity, so nothing is written and the response succeeds
            // with null Data.
            var entity = model?.ToADW_BotChatHistory();
            if (entity != null)
            {
                await _aDW_BotChatHistoryRepository.UpdateAsync(entity, cancellationToken);
            }

            // The ID is read from the entity after UpdateAsync has completed.
            return new JsonResponse { IsSuccess = true, Data = entity?.ADW_BotChatHistoryID };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is reported once the call returns, without checking whether any row matched
            // the id.
            await _aDW_BotChatHistoryRepository.DeleteAsync(x => x.ADW_BotChatHistoryID == id, cancellationToken);
            return new JsonResponse { IsSuccess = true };
        }

        public async Task<JsonResponse> GetByUserAdminIDAsync(CancellationToken cancellationToken)
        {
            long userAdminID = _currentContextService.GetCurrentUserId();
            // Only the first record for the current user is returned. A user with none gets null
            // Data.
            var entity = await _aDW_BotChatHistoryRepository.GetAsync(x => x.UserAdminID == userAdminID, cancellationToken).FirstOrDefaultAsync();
            return new JsonResponse
            {
                IsSuccess = true,
                Data = entity?.ToADW_BotChatHistoryIOModel()
            };
        }

        public async Task<JsonResponse> StoreByUserAdminIDAsync(ADW_BotChatHistoryIOModel model, CancellationToken cancellationToken)
        {
            // With no model or no messages there is nothing to append, so the method returns
            // success without reading or writing storage.
            if (model?.ChatMessage == null)
            {
                return new JsonResponse { IsSuccess = true };
            }

            var entity = model?.ToADW_BotChatHistory();
            if (entity != null)
            {
                long userAdminID = _currentContextService.GetCurrentUserId();
                // An existing record for this user receives the merged messages. Otherwise the
                // incoming entity is stamped with the user ID and saved as it is.
                var entity_current = await _aDW_BotChatHistoryRepository.GetAsync(x => x.UserAdminID == userAdminID, cancellationToken).FirstOrDefaultAsync();
                if (entity_current != null)
                {
                    List<BotChatMessage>? chatMessagesCurrent = null;
                    if (entity_current.ChatMessage != null)
                    {
                        string messageJSONCurrent = Encoding.UTF8.GetString(entity_current.ChatMessage);
                        chatMessagesCurrent = new JsonSerialization().Deserialize<List<BotChatMessage>>(messageJSONCurrent);
                    }

                    // A null or empty stored payload is treated as an empty list, so the append
                    // below starts the history fresh.
                    if (chatMessagesCurrent == null)
                    {
                        chatMessagesCurrent = new List<BotChatMessage>();
                    }

                    List<BotChatMessage>? chatMessagesUpd = null;
                    if (entity.ChatMessage != null)
                    {
                        string messageJSONUpd = Encoding.UTF8.GetString(entity.ChatMessage);
                        chatMessagesUpd = new JsonSerialization().Deserialize<List<BotChatMessage>>(messageJSONUpd);
                    }

                    // Incoming messages go after the stored ones: stored [a, b] plus incoming [c]
                    // becomes [a, b, c], which is serialized back into the existing record. If the
                    // incoming bytes give no list, nothing is saved and the final return applies.
                    if (chatMessagesUpd != null)
                    {
                        chatMessagesCurrent.AddRange(chatMessagesUpd);
                        var chatMessageStr = new JsonSerialization().Serialize(chatMessagesCurrent);
                        entity_current.ChatMessage = Encoding.UTF8.GetBytes(chatMessageStr);
                        await _aDW_BotChatHistoryRepository.UpdateAsync(entity_current, cancellationToken);
                        return new JsonResponse { IsSuccess = true, Data = entity_current?.ADW_BotChatHistoryID };
                    }
                }
                else
                {
                    // Convert.ToInt32 narrows the long user ID and throws OverflowException for
                    // values outside the int range.
                    entity.UserAdminID = Convert.ToInt32(userAdminID);
                    await _aDW_BotChatHistoryRepository.UpdateAsync(entity, cancellationToken);
                    return new JsonResponse { IsSuccess = true, Data = entity?.ADW_BotChatHistoryID };
                }
            }

            // Reached when the model converts to a null entity, or when an existing record's
            // incoming messages do not deserialize. The response carries no ID.
            return new JsonResponse { IsSuccess = true };
        }
    }
}
