using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    /// <summary>
    /// Reads and writes Reminder records, wrapping every outcome in a JsonResponse; saves carry the
    /// current user.
    /// </summary>
    public class ReminderService : IReminderService, IScopedDependency
    {
        private readonly IRepository<Reminder> _reminderRepository;
        private readonly ICurrentContextService _currentContextService;

        public ReminderService(
            IRepository<Reminder> reminderRepository,
            ICurrentContextService currentContextService)
        {
            _reminderRepository = reminderRepository;
            _currentContextService = currentContextService;
        }

        /// <summary>
        /// Get Reminders.
        /// </summary>
        /// <param name="cancellationToken">Token to cancel the operation.</param>
        /// <param name="pageIndex">The pageIndex that will start.</param>
        /// <example>"0"</example>
        /// <param name="pageSize">The pageSize that will have 10, 50, 100 or -1 all.</param>
        /// <example>"10"</example>
        /// <response code = "200" >Returns JSON of objects.</response>
        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // The filter matches every record; nothing runs until it is counted or listed below.
            var objects = _reminderRepository.GetAsync(x => true, cancellationToken);

            // Counted before paging so TotalCount covers all records, not just the returned page.
            int total = objects.Count();

            // -1 means no paging: the whole set comes back as page 0 with PageSize equal to the
            // total.
            if (pageSize == -1)
            {
                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = (await objects.ToListAsync()).ToReminderIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // Zero-based pages: index 2, size 10 skips 20 records and takes up to 10; past the end
            // gives an empty list, still a success.
            var returnObjects = await objects.OrderBy(x => x.ReminderID).Skip(pageSize * pageIndex).Take(pageSize).ToListAsync();

            return new JsonResponse
            {
                IsSuccess = true,
                Data = returnObjects.ToReminderIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        /// <summary>
        /// Get Reminder by Id.
        /// </summary>
        /// <param name="id">id is a long.</param>
        /// <example>1291</example>
        /// <param name="cancellationToken">Token to cancel the operation.</param>
        /// <response code = "200" >Returns JSON of objects.</response>
        /// <response code = "600" >Returns error in JSON format.</response>
        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // No match gives null, so Data is null and the call still succeeds.
                var myObject = await _reminderRepository.GetAsync(x => x.ReminderID == id, cancellationToken).FirstOrDefaultAsync().ConfigureAwait(false);
                var returnObject = myObject?.ToReminderIOModel();

                return new JsonResponse
                {
                    IsSuccess = true,
                    Data = returnObject
                };
            }
            catch (Exception ex)
            {
                // Failures are returned as a response carrying the exception message rather than
                // thrown.
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.ErrorGettingData,
                    Message = ex.Message
                };
            }
        }

        /// <summary>
        /// Create a Reminder.
        /// </summary>
        /// <param name="model">model is a class ReminderIOModel.</param>
        /// <param name="cancellationToken">Token to cancel the operation.</param>
        /// <response code = "200" >Returns JSON of ID.</response>
        public async Task<JsonResponse> StoreAsync(ReminderIOModel model, CancellationToken cancellationToken)
        {
            // A null model saves nothing and returns success with null Data.
            var reminder = model?.ToReminder();

            var userName = _currentContextService.GetCurrentUserName();
            if(reminder != null)
            {
                // Stamped before the save so the values are written with it; the time is local to
                // the server, and both user fields get the same name.
                reminder.LastUpdate = DateTime.Now;
                reminder.LastUpdateUser = userName;
                reminder.LastUpdateLogonUser = userName;

                await _reminderRepository.UpdateAsync(reminder, cancellationToken, true);
            }

            return new JsonResponse
            {
                IsSuccess = true,
                Data = reminder?.ReminderID
            };
        }

        /// <summary>
        /// Delete Reminder.
        /// </summary>
        /// <param name="id">Id is a long.</param>
        /// <example>1291</example>
        /// <param name="cancellationToken">Token to cancel the operation.</param>
        /// <response code = "200" >Returns JSON of success.</response>
        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Success is returned without reporting whether any record matched the id.
            await _reminderRepository.DeleteAsync(x => x.ReminderID == id, cancellationToken, true);

            return new JsonResponse()
            {
                IsSuccess = true
            };
        }
    }
}
