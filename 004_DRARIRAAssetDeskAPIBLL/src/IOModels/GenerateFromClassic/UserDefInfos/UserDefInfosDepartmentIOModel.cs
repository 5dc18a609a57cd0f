/*
 * Links a row of user-defined info to a department through the nullable DepartmentID. ClassType
 * links it to UserDefInfosDepartment.
 */
using DRARIRA.AssetDesk.API.BLL.Attributes;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    [ClassType(typeof(UserDefInfosDepartment))]
    public class UserDefInfosDepartmentIOModel
    {
        #region "Public Properties"

        public int UserDefInfosDepartmentID { get; set; }

        public int? DepartmentID { get; set; }

        #endregion "Public Properties"
    }
}
