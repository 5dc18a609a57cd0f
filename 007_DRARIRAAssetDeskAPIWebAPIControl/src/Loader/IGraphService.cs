using DRARIRA.AssetDesk.API.BLL.IOModels.Loader;
using DRARIRA.AssetDesk.API.Core.Autofac;
using DRARIRA.AssetDesk.API.Core.Enums;
using DRARIRA.AssetDesk.API.Core.Response;
using System.Threading;
using System.Threading.Tasks;

namespace DRARIRA.AssetDesk.API.WebAPI.Controllers.Loader
{
	/// <summary>
	/// I-Graph Service interface for graph queries
	/// </summary>
	public interface IGraphService : IScopedDependency
	{
		/// <summary>
		/// Get Users in CloudEmployeesIOModel
		/// </summary>
		/// <returns>CloudEmployeesIOModel</returns>
		Task<JsonResponse<CloudEmployeesIOModel>> GetUsersAsync(int settingId, CancellationToken cancellationToken);
	}
}
