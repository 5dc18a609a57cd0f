/*
 * Holds a user account's details, tree-view preferences and assigned roles, and implements IUser
 * so the account can supply a security stamp. The stamp is only UserAdminID as text. It therefore
 * changes when the ID changes, and not when other fields such as the password or the roles change.
 */
using DRARIRA.AssetDesk.API.BLL.Attributes;
using DRARIRA.AssetDesk.API.Core.Models;
using System.Collections.Generic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    [ClassType(typeof(UserAdmin))]
    public class UserAdminIOModel : IUser
    {
        #region "Public Properties"

        public int UserAdminID { get; set; }

        public string UserName { get; set; } = string.Empty;

        public string UserPassword { get; set; } = string.Empty;

        public string UserFullName { get; set; } = string.Empty;

        public string Description { get; set; } = string.Empty;

        public bool InActive { get; set; }

        public bool? TREEShowCompanyCode { get; set; } = false;

        public bool? TREEShowCostCenterAsGroup { get; set; } = false;

        public string LayoutSkinName { get; set; } = string.Empty;

        /// <summary>
        /// A plain bool that starts false, unlike the nullable TREE flags, which may also be null.
        /// </summary>
        public bool MustReloadTree { get; set; } = false;

        public bool? IsHideDomain { get; set; } = false;

        public bool? IsPhotoViewActive { get; set; } = false;

        public DateTime LastUpdate { get; set; }

        public string ADguid { get; set; } = string.Empty;

        public string Email { get; set; } = string.Empty;

        public string Phone { get; set; } = string.Empty;

        public string UserPasswordForWeb { get; set; } = string.Empty;

        public string DepartmentName { get; set; } = string.Empty;

        public string ADUsername { get; set; } = string.Empty;

        public int? Rank { get; set; }

        public int? EmployeeID { get; set; }

        public int? TREEObjectViewType { get; set; }

        public int? TREEShowType { get; set; }

        public int? TREEViewType { get; set; }

        public int? TREEExcludeShowType { get; set; }

        public int? TREECurrentCompanyCodeID { get; set; }

        public int? CurrentCultureCodeID { get; set; }

        /// <summary>
        /// Has no initializer, so it is null until a caller fills it.
        /// </summary>
        public IEnumerable<UserRoleIOModel> UserRoles { get; set; }

        #endregion "Public Properties"

        #region "Implement IUser Members"

        /// <summary>
        /// Formats the ID as a string; for example, UserAdminID 42 gives "42".
        /// </summary>
        public string GetSecurityStamp()
        {
            return $"{UserAdminID}";
        }

        #endregion "Implement IUser Members"
    }
}
