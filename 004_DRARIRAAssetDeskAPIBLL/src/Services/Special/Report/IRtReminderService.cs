/*
 * Declares a reminder read filtered by string keys mapped to TypeCode and value pairs, and
 * StoreIsReadAsync over a ReminderListDataModel list. Both return JsonResponse.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;

namespace DRARIRA.AssetDesk.API.BLL.Services.Special.Report
{
    public interface IRtReminderService : IScopedDependency
    {
        Task<JsonResponse> GetReminderAsync(Dictionary<string, KeyValuePair<TypeCode, object>> rtFilter, CancellationToken cancellationToken);
        Task<JsonResponse> StoreIsReadAsync(List<ReminderListDataModel> lstReminder, CancellationToken cancellationToken);
    }
}
