/*
 * Holds one user app entry, a title with a command and its arguments, typed by UserAppRefType.
 */
using DRARIRA.AssetDesk.API.BLL.Attributes;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    [ClassType(typeof(UserApps))]
    public class UserAppsIOModel
    {
        #region "Public Properties"

        public int UserAppsID { get; set; }

        public int UserAppRefType { get; set; }

        public string Title { get; set; } = string.Empty;

        public string Command { get; set; } = string.Empty;

        public string Arguments { get; set; } = string.Empty;

        /// <summary>
        /// Nullable, so an entry can have no user set.
        /// </summary>
        public int? UserAdminID { get; set; }

        public DateTime LastUpdate { get; set; }

        #endregion "Public Properties"
    }
}
