using DRARIRA.AssetDesk.API.BLL.IOModels.Special;

namespace DRARIRA.AssetDesk.API.BLL.Services
{
    public partial class AuthenticationService
    {
        /// <summary>
        /// Finds the user by its id, else by the login's user name (without domain) or e-mail. The
        /// department name comes from the user's employee.
        /// </summary>
        private UserAdminIOModel GetUserFromDB(UserLoginIOModel model, string domainUsername, int? userAdminID)
        {
            var user = userAdminID != null
                ? _useradminRepository.Get(x => x.UserAdminID == userAdminID)
                : _useradminRepository.Get(x => x.UserName == domainUsername || (x.Email != null && x.Email == model.Username));
            if (user == null)
            {
                return null;
            }

            var result = user.ToUserAdminIOModel();
            var departmentID = _employeeRepository.Get(x => x.EmployeeID == user.EmployeeID, x => x.DepartmentID);
            result.DepartmentName = _departmentRepository.Get(x => x.DepartmentID == departmentID, x => x.DepartmentName) ?? string.Empty;
            return result;
        }
    }
}
