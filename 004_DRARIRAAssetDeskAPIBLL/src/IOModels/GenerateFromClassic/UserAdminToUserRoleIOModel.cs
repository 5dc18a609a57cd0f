/*
 * Links one user to one role by UserAdminID and UserRoleID, with a long key of its own. ClassType
 * links it to UserAdminToUserRole.
 */
using DRARIRA.AssetDesk.API.BLL.Attributes;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    [ClassType(typeof(UserAdminToUserRole))]
    public class UserAdminToUserRoleIOModel
    {
        #region "Public Properties"

        public long UserAdminToUserRoleID { get; set; }

        public int UserAdminID { get; set; }

        public int UserRoleID { get; set; }

        #endregion "Public Properties"
    }
}
