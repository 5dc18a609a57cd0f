/*
 * Serves contract appointments to callers as JsonResponse envelopes. It handles paged or full
 * listing, lookup by ID or by contract, single and batch saves, and deletion. Reads go through the
 * appointment repository's GetAsync query and are turned into IO models by
 * ToContractAppointmentIOModel. Saves go the other way through ToContractAppointment, stamp the
 * current user name and local time, and call UpdateAsync. Deletion also uses the reminder
 * repository, clearing the appointment's reminders before the appointment itself. Only
 * GetByIdAsync catches exceptions; the other methods let them reach the caller.
 */
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.EntityFrameworkCore;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic
{
    public class ContractAppointmentService : IContractAppointmentService, IScopedDependency
    {
        private readonly IRepository<ContractAppointment> _contractAppointmentRepository;
        private readonly IRepository<Reminder> _reminderRepository;
        private readonly ICurrentContextService _currentContextService;

        public ContractAppointmentService(
           IRepository<ContractAppointment> contractAppointmentRepository,
           IRepository<Reminder> reminderRepository,
           ICurrentContextService currentContextService)
        {
            _contractAppointmentRepository = contractAppointmentRepository;
            _reminderRepository = reminderRepository;
            _currentContextService = currentContextService;
        }

        #region CRUD

        public async Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize)
        {
            // The full unfiltered query is counted before paging, so TotalCount covers all
            // appointments and not just the returned page.
            var items = _contractAppointmentRepository.GetAsync(x => true, cancellationToken, null);
            var total = items.Count();

            // A pageSize of -1 means no paging: every row is returned, PageIndex is reported as 0
            // and PageSize as the total.
            if (pageSize == -1)
            {
                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = (await items.ToListAsync()).ToContractAppointmentIOModel(),
                    PageIndex = 0,
                    PageSize = total,
                    TotalCount = total
                };
            }

            // Ordering by ID keeps pages stable between calls, and pageIndex is zero-based: with
            // pageIndex 2 and pageSize 10, Skip skips 20 rows and Take returns rows 21 to 30.
            List<ContractAppointment>? lstData = await items
                         .OrderBy(x => x.ContractAppointmentID)
                         .Skip(pageSize * pageIndex)
                         .Take(pageSize)
                         .ToListAsync();

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = lstData.ToContractAppointmentIOModel(),
                PageIndex = pageIndex,
                PageSize = pageSize,
                TotalCount = total
            };
        }

        public async Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken)
        {
            try
            {
                // A missing ID is not an error: item is null and the response is successful with
                // null Data.
                ContractAppointment? item = await _contractAppointmentRepository.GetAsync(x => x.ContractAppointmentID == id, cancellationToken, null).FirstOrDefaultAsync();

                return new JsonResponse()
                {
                    IsSuccess = true,
                    Data = item?.ToContractAppointmentIOModel()
                };
            }
            catch (Exception exception)
            {
                // Any exception from the query becomes a failed response with the common error
                // code and the exception message, instead of propagating.
                return new JsonResponse()
                {
                    IsSuccess = false,
                    ErrorCode = ErrorCodes.Exception_Common_ErrorCode,
                    Message = exception.Message
                };
            }
        }

        public async Task<JsonResponse> StoreAsync(ContractAppointmentIOModel model, CancellationToken cancellationToken)
        {
            // A null model yields a null record, so nothing is written and the response is still
            // successful with null Data.
            ContractAppointment? record = model?.ToContractAppointment();
            var username = _currentContextService.GetCurrentUserName();

            if (record != null)
            {
                // Audit fields are overwritten with the server's local time and the current user
                // name, whatever the model carried.
                record.LastUpdate = DateTime.Now;
                record.LastUpdateUser = username;
                record.LastUpdateLogOnUser = username;

                await _contractAppointmentRepository.UpdateAsync(record, cancellationToken);
            }

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = record?.ContractAppointmentID
            };
        }

        public async Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken)
        {
            // Reminders of type Contract and subtype Appointment whose RefID is this appointment
            // are removed first, so none are left referring to the deleted appointment. The
            // response is successful even when nothing matched.
            await _reminderRepository.DeleteAsync(x => x.ReminderType == (int)TypeOfReminderType.Contract && x.ReminderSubType == (int)TypeOfContractReminderRefType.Appointment && x.RefID == id, cancellationToken);
            await _contractAppointmentRepository.DeleteAsync(x => x.ContractAppointmentID == id, cancellationToken);

            return new JsonResponse()
            {
                IsSuccess = true
            };
        }

        public async Task<JsonResponse> GetByContractIdAsync(long contractid, CancellationToken cancellationToken)
        {
            // A contract with no appointments gives an empty list, not a failure.
            List<ContractAppointment>? lstData = await _contractAppointmentRepository.GetAsync(x => x.ContractID == contractid, cancellationToken).ToListAsync();

            return new JsonResponse()
            {
                IsSuccess = true,
                Data = lstData.ToContractAppointmentIOModel()
            };
        }

        public async Task<JsonResponse> StoreAsync(List<ContractAppointmentIOModel> lstModel, CancellationToken cancellationToken)
        {
            List<ContractAppointment>? records = lstModel?.ToContractAppointment();
            var username = _currentContextService.GetCurrentUserName();

            if (records != null && records.Count > 0)
            {
                // Records are stamped and updated one at a time, with DateTime.Now read per
                // record. An exception on one record stops the loop after the earlier records have
                // already gone to UpdateAsync.
                foreach (var record in records)
                {
                    record.LastUpdate = DateTime.Now;
                    record.LastUpdateUser = username;
                    record.LastUpdateLogOnUser = username;

                    await _contractAppointmentRepository.UpdateAsync(record, cancellationToken);
                }
            }

            return new JsonResponse()
            {
                IsSuccess = true
            };
        }

        #endregion
    }
}
