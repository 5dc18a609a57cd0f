/*
 * Reads reminders and stores their read flags. The public GetReminderAsync runs four stored
 * procedures in a fixed order with the same filter and joins their rows into one list; the private
 * overload builds the parameters for a single procedure. StoreIsReadAsync loads every stored
 * reminder, changes IsRead only where the incoming value differs, queues those updates without
 * saving each one, and commits them with one SaveAll at the end.
 */
using System.Data;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Response;
using Microsoft.EntityFrameworkCore;
using Microsoft.Data.SqlClient;
using DRARIRA.AssetDesk.API.Core.Authentication;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.CommonFunct.Classes;
using DRARIRA.AssetDesk.API.BLL.Extentions;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;

namespace DRARIRA.AssetDesk.API.BLL.Services.Special.Report
{
    public class RtReminderService : IRtReminderService, IScopedDependency
    {
        private readonly IRepository<Reminder> _reminderRepository;
        /// <summary>
        /// Nullable; the private GetReminderAsync dereferences it with the null-forgiving operator.
        /// </summary>
        private ICurrentContextService? _currentContextService;

        public RtReminderService(IRepository<Reminder> reminderRepository,
                                     ICurrentContextService currentContextService)
        {
            _reminderRepository = reminderRepository ?? throw new ArgumentNullException(nameof(reminderRepository));
            _currentContextService = currentContextService;
        }

        /// <summary>
        /// The calls run one after another, so the rows come back grouped in the order contract,
        /// device, purchase, sale, with no de-duplication across groups.
        /// </summary>
        public async Task<JsonResponse> GetReminderAsync(Dictionary<string, KeyValuePair<TypeCode, object?>> rtFilter, CancellationToken cancellationToken)
        {
            List<ReminderListDataModel> lstReminder = new List<ReminderListDataModel>();

            lstReminder.AddRange(await GetReminderAsync(rtFilter, cancellationToken, "PA_REMINDER_Contract_SelectCommand"));
            lstReminder.AddRange(await GetReminderAsync(rtFilter, cancellationToken, "PA_REMINDER_Device_SelectCommand"));
            lstReminder.AddRange(await GetReminderAsync(rtFilter, cancellationToken, "PA_REMINDER_Purchase_SelectCommand"));
            lstReminder.AddRange(await GetReminderAsync(rtFilter, cancellationToken, "PA_REMINDER_Sale_SelectCommand"));
                       
            return new JsonResponse { IsSuccess = true, Data = lstReminder};
        }

        /// <summary>
        /// Distinguished from the public overload by the extra procedure name; every call reads the
        /// current user ID again.
        /// </summary>
        private async Task<List<ReminderListDataModel>> GetReminderAsync(Dictionary<string, KeyValuePair<TypeCode, object?>> rtFilter, CancellationToken cancellationToken, string stpName)
        {
            long currentUserId = _currentContextService!.GetCurrentUserId();

            // A fresh list is built for each of the four procedures, so FillSQLParameter adds the
            // filter entries to a list that holds only @UserAdminID.
            List<SqlParameter> xParams = new List<SqlParameter>
            {
                new("@UserAdminID",currentUserId)
            };

            FilterHelper.FillSQLParameter(xParams, rtFilter);

            DataTable dtReport = await _reminderRepository.ExecuteFromStoredProcedure(stpName, xParams.ToArray());

            List<ReminderListDataModel> rtReminderData = ListConverter.ToList<ReminderListDataModel>(dtReport);

            return rtReminderData;
        }

        public async Task<JsonResponse> StoreIsReadAsync(List<ReminderListDataModel> lstReminder, CancellationToken cancellationToken)
        {
            // An empty list loads nothing, skips SaveAll and still reports success; a null list
            // throws at Count.
            if (lstReminder.Count > 0)
            {
                // The x => true predicate loads every reminder row, not just those in the request.
                // The matching below is then done in memory, with one linear search per incoming
                // item.
                var reminderListCurrent = await _reminderRepository.GetAsync(x => true, cancellationToken).ToListAsync();

                foreach (var item in lstReminder)
                {
                    // Unknown IDs are skipped without error. With duplicate IDs the last one wins:
                    // items {5, true} then {5, false} set the flag to true and then back to false.
                    Reminder? reminderCurrent = reminderListCurrent.Where(x => x.ReminderID == item.ReminderID).FirstOrDefault();

                    if (reminderCurrent != null)
                    {
                        // A null incoming IsRead counts as false, so a stored true paired with
                        // null is changed to false.
                        if (reminderCurrent.IsRead != item.IsRead.GetValueOrDefault())
                        {
                            reminderCurrent.IsRead = item.IsRead.GetValueOrDefault();
                            // Passed false here, and the changes are committed by the single
                            // SaveAll after the loop.
                            await _reminderRepository.UpdateAsync(reminderCurrent, cancellationToken, false);
                        }
                    }
                }

                // Called even when no reminder differed.
                await _reminderRepository.SaveAll();
            }
           
            return new JsonResponse { IsSuccess = true };
        }
    }
}
