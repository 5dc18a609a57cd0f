/*
 * Declares one call that takes cloud employee models, a setting id, a userId and a saveNow flag,
 * and returns a DifferenceObject list.
 */
using DRARIRA.AssetDesk.API.BLL.IOModels.Loader;
using DRARIRA.AssetDesk.API.Core.Autofac;

namespace DRARIRA.AssetDesk.API.BLL.Services.Loader
{
    public interface ICloudEmployeeService : IScopedDependency
    {
        Task<List<DifferenceObject>> SavetoDB(List<CloudEmployeeModel> employeeList, long settingId, string userId, bool saveNow);
    }
}
