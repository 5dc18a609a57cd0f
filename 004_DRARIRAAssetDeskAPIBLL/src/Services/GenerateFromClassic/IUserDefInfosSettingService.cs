/*
 * Defines the asynchronous contract for UserDefInfos setting records: a read, a lookup and a
 * delete that answer with a JsonResponse, plus one call that returns typed models.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using System.Data;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

public interface IUserDefInfosSettingService : IScopedDependency
{
    Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);
    Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);
    Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);

    /// <summary>
    /// Returns the models directly rather than a JsonResponse, taking a list of
    /// TypeOfTableUserDefInfos values and a System.Data DataTable as its inputs.
    /// </summary>
    Task<List<UserDefInfosSettingIOModel>> GetListUserDefInfosSetting(List<TypeOfTableUserDefInfos> lstTableUserDefInfos, DataTable dataTableForType, CancellationToken cancellationToken);
}
