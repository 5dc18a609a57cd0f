/*
 * Contract for admin registration, login, logout, password check and change, and setting a lockout
 * end date. Four of its six members return a JsonResponse.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
using DRARIRA.AssetDesk.API.BLL.IOModels.Special;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Data;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;
using Microsoft.AspNetCore.Http;
using System.Threading;
using UserFromClassicEntity = DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic.UserAdmin;

namespace DRARIRA.AssetDesk.API.BLL.Services
{
    public interface IAuthenticationService : IScopedDependency
    {
        Task<JsonResponse> RegisterAsync(UserAdminIOModel model, CancellationToken cancellationToken);
        Task<JsonResponse> LoginAsync(UserLoginIOModel model, CancellationToken cancellationToken);
        Task<JsonResponse> LogoutAsync(CancellationToken cancellationToken);
        /// <summary>
        /// Returns a bare bool and takes no cancellation token, unlike the other members.
        /// </summary>
        Task<bool> CheckPassword(UserAdminIOModel user, string password);
        Task<JsonResponse> ChangePasswordAsync(ChangePasswordIOModel model, CancellationToken cancellationToken);

        /// <summary>
        /// Takes the UserAdmin entity through the UserFromClassicEntity alias rather than an IO
        /// model, and returns a plain Task with no response.
        /// </summary>
        Task SetLockoutEndDateAsync(UserFromClassicEntity user, CancellationToken cancellationToken);
    }
}
