/*
 * A join row pairing one UserAdmin with one UserRole by their integer keys, so a user can hold
 * many roles and a role many users.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class UserAdminToUserRole:IEntity
    {
        public UserAdminToUserRole()
        {
        }

        [Key]
        public long UserAdminToUserRoleID { get; set; }
        public int UserAdminID { get; set; }
        public int UserRoleID { get; set; }

        public virtual UserAdmin UserAdmin { get; set; }
        public virtual UserRole UserRole { get; set; }
    }
}
