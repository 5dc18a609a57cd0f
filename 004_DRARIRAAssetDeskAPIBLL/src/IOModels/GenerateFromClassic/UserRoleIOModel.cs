/*
 * Holds one user role and the users allocated to it. AllocatedUser is a flat view of one user-role
 * link, carrying the link ID, the user's ID, names, description and active state.
 */
using DRARIRA.AssetDesk.API.BLL.Attributes;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    [ClassType(typeof(UserRole))]
    public class UserRoleIOModel
    {
        #region "Public Properties"

        public int UserRoleID { get; set; }

        public string UserRoleName { get; set; } = string.Empty;

        public string Description { get; set; } = string.Empty;

        public bool IsSystem { get; set; }

        public string ADUser { get; set; } = string.Empty;

        public DateTime LastUpdate { get; set; }

        /// <summary>
        /// Has no initializer and stays null until a caller fills it.
        /// </summary>
        public List<AllocatedUser> AllocatedUsers { get; set; }

        #endregion "Public Properties"
    }

    public class AllocatedUser
    {
        public long UserAdminToUserRoleID { get; set; }

        public int UserAdminID { get; set; }

        public string UserName { get; set; }

        public string CompleteName { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// Stored as IsActive here, whereas UserAdminIOModel stores the opposite sense as InActive.
        /// </summary>
        public bool IsActive { get; set; }
    }
}
