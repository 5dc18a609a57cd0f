/*
 * Links a row of user-defined info to an employee through the nullable EmployeeID. ClassType links
 * it to UserDefInfosEmployee.
 */
using DRARIRA.AssetDesk.API.BLL.Attributes;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    [ClassType(typeof(UserDefInfosEmployee))]
    public class UserDefInfosEmployeeIOModel
    {
        #region "Public Properties"

        public int UserDefInfosEmployeeID { get; set; }

        public int? EmployeeID { get; set; }

        #endregion "Public Properties"
    }
}
