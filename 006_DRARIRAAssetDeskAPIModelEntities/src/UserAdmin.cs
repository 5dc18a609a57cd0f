/*
 * An application user account holding a login name, two password fields, profile text, tree-view
 * preferences, layout and contact data, an optional Employee link, its roles and its apps. Role
 * membership goes through UserAdminToUserRole rows rather than a direct list of roles.
 * GetSecurityStamp turns part of this state into a fixed-length string that callers can compare
 * across time.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Security.Cryptography;
using System.Text;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class UserAdmin:IEntity,IUser
    {
        public UserAdmin()
        {
            // Both collections start as empty sets, so roles and apps can be added to a new user
            // without a null check.
            UserAdminToUserRoles = new HashSet<UserAdminToUserRole>();
            UserAppss = new HashSet<UserApps>();
        }

        [Key]
        public int UserAdminID { get; set; }
        public string UserName { get; set; }
        public string UserPassword { get; set; }
        public string UserFullName { get; set; }
        public string Description { get; set; }
        public bool InActive { get; set; }
        public bool MustReloadTree { get; set; }
        public System.DateTime LastUpdate { get; set; }
        public Nullable<int> Rank { get; set; }
        public Nullable<int> EmployeeID { get; set; }
        /// <summary>
        /// The TREE fields are nullable view preferences; null means nothing is stored, and this
        /// class defines no meaning for the numbers.
        /// </summary>
        public Nullable<int> TREEObjectViewType { get; set; }
        public Nullable<int> TREEShowType { get; set; }
        public Nullable<int> TREEViewType { get; set; }
        public Nullable<int> TREEExcludeShowType { get; set; }
        public Nullable<bool> TREEShowCompanyCode { get; set; }
        public Nullable<bool> TREEShowCostCenterAsGroup { get; set; }
        public Nullable<int> TREECurrentCompanyCodeID { get; set; }
        public string LayoutSkinName { get; set; }
        public Nullable<bool> IsHideDomain { get; set; }
        public Nullable<bool> IsPhotoViewActive { get; set; }
        public string ADguid { get; set; }
        public Nullable<int> CurrentCultureCodeID { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string UserPasswordForWeb { get; set; }

        public virtual Employee Employee { get; set; }
        public virtual ICollection<UserAdminToUserRole> UserAdminToUserRoles { get; set; }
        public virtual ICollection<UserApps> UserAppss { get; set; }

        /// <summary>
        /// Builds the stamp as a hash of the key, both password fields and the active flag,
        /// so it changes when a password changes or the account is deactivated.
        /// </summary>
        public string GetSecurityStamp()
        {
            // SHA256.Create returns a disposable object, so the using block releases it after the
            // single hash.
            using (var sha = SHA256.Create())
            {
                // Null strings interpolate as empty and bools as True or False. For example,
                // UserAdminID 7 with both passwords null and InActive false hashes the text
                // 7|||False. Fields outside this string, such as UserName or Email, do not affect
                // the stamp.
                var bytes = sha.ComputeHash(Encoding.UTF8.GetBytes($"{UserAdminID}|{UserPassword}|{UserPasswordForWeb}|{InActive}"));
                // SHA-256 gives 32 bytes, which Base64 encodes as 44 characters ending in one '=',
                // so every stamp has the same length.
                return Convert.ToBase64String(bytes);
            }
        }
    }
}
