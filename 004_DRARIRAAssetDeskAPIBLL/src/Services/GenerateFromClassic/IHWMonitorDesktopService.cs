using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Response;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.BLL.Services.GenerateFromClassic;

/// <summary>
/// Defines the <see cref="IHWMonitorDesktopService" />
/// </summary>
public interface IHWMonitorDesktopService : IScopedDependency
{
    /// <summary>
    /// The GetAsync
    /// </summary>
    /// <param name="cancellationToken">The cancellationToken<see cref="CancellationToken"/></param>
    /// <param name="pageIndex">The pageIndex<see cref="int"/></param>
    /// <param name="pageSize">The pageSize<see cref="int"/></param>
    /// <returns>The <see cref="Task{JsonResponse}"/></returns>
    Task<JsonResponse> GetAsync(CancellationToken cancellationToken, int pageIndex, int pageSize);

    /// <summary>
    /// The GetByIdAsync
    /// </summary>
    /// <param name="id">The id<see cref="long"/></param>
    /// <param name="cancellationToken">The cancellationToken<see cref="CancellationToken"/></param>
    /// <returns>The <see cref="Task{JsonResponse}"/></returns>
    Task<JsonResponse> GetByIdAsync(long id, CancellationToken cancellationToken);

    /// <summary>
    /// The StoreAsync
    /// </summary>
    /// <param name="model">The model<see cref="HWMonitorDesktopIOModel"/></param>
    /// <param name="cancellationToken">The cancellationToken<see cref="CancellationToken"/></param>
    /// <returns>The <see cref="Task{JsonResponse}"/></returns>
    Task<JsonResponse> StoreAsync(HWMonitorDesktopIOModel model, CancellationToken cancellationToken);

    /// <summary>
    /// The DeleteAsync
    /// </summary>
    /// <param name="id">The id<see cref="long"/></param>
    /// <param name="cancellationToken">The cancellationToken<see cref="CancellationToken"/></param>
    /// <returns>The <see cref="Task{JsonResponse}"/></returns>
    Task<JsonResponse> DeleteAsync(long id, CancellationToken cancellationToken);

    /// <summary>
    /// The GetByAssetIdAsync
    /// </summary>
    /// <param name="assetid">The assetid<see cref="long"/></param>
    /// <param name="cancellationToken">The cancellationToken<see cref="CancellationToken"/></param>
    /// <returns>The <see cref="Task{JsonResponse}"/></returns>
    Task<JsonResponse> GetByAssetIdAsync(long assetid, CancellationToken cancellationToken);
}
