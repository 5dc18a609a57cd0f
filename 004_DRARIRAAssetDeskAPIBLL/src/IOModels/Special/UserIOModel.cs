/*
 * Account models. UserIOModel carries a user's identity, lockout state, activity flags, rights
 * list, employee link and Tkn with its expiry. The login, register and change password models
 * carry the credentials that come in from a client, and the login and register models are checked
 * with data annotations.
 */
using System.ComponentModel.DataAnnotations;
using DRARIRA.AssetDesk.API.BLL.Resources;


namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special
{
    public class UserIOModel
    {
        public int UserID { get; set; }

        public string UserName { get; set; } = string.Empty;

        public string? PhoneNumber { get; set; }

        public string? Email { get; set; }

        /// <summary>
        /// LockoutEnabled and IsActive start true, so a new instance is active with lockout enabled
        /// unless set otherwise.
        /// </summary>
        public bool LockoutEnabled { get; set; } = true;

        public int AccessFailedCount { get; set; }

        public DateTime? LockoutDate { get; set; }

        public DateTime? LockoutEndDate { get; set; }

        public bool IsRegistered { get; set; }

        public bool IsActive { get; set; } = true;

        public List<int> RightsList { get; set; } = new List<int>();

        public string? UserFullName { get; set; }

        public string? Description { get; set; }

        public string? Tkn { get; set; }

        /// <summary>
        /// Non-nullable, so an unset value reads DateTime.MinValue.
        /// </summary>
        public DateTime ExpiredTime { get; set; }

        public int? EmployeeID { get; set; }

        public string? EmployeeFullName { get; set; }
    }

    public class UserLoginIOModel
    {
        /// <summary>
        /// A failed Required check takes its message from the named resource in LocalizationRESX
        /// rather than a fixed text.
        /// </summary>
        [Required(ErrorMessageResourceName = "Login_usernameRequired", ErrorMessageResourceType = typeof(LocalizationRESX))]
        public string Username { get; set; } = null!;

        [Required(ErrorMessageResourceName = "Login_passwordRequired", ErrorMessageResourceType = typeof(LocalizationRESX))]
        public string Password { get; set; } = null!;
    }

    public class UserRegisterIOModel
    {
        [Required(ErrorMessageResourceName = "Login_usernameRequired", ErrorMessageResourceType = typeof(LocalizationRESX))]
        public string Username { get; set; } = null!;
        [Required(ErrorMessageResourceName = "Login_passwordRequired", ErrorMessageResourceType = typeof(LocalizationRESX))]
        public string Password { get; set; } = null!;
        /// <summary>
        /// Compare fails validation when RePassword differs from Password; its message is a fixed
        /// text, not a resource lookup.
        /// </summary>
        [Compare("Password", ErrorMessage = "Die Passwörter stimmen nicht überein!")]
        [Required(ErrorMessageResourceName = "Login_passwordRequired", ErrorMessageResourceType = typeof(LocalizationRESX))]
        public string RePassword { get; set; } = null!;
        public string? Email { get; set; }
        public string? PhoneNumber { get; set; }
    }

    public class ChangePasswordIOModel
    {
        public int UserID { get; set; }
        public string NewPassword { get; set; } = string.Empty;
    }
}
