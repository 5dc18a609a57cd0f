/*
 * One app entry with a title, command and arguments, optionally tied to a UserAdmin through
 * UserAdminID.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class UserApps:IEntity
    {
        public UserApps()
        {
        }

        [Key]
        public int UserAppsID { get; set; }
        public int UserAppRefType { get; set; }
        public string Title { get; set; }
        public string Command { get; set; }
        public string Arguments { get; set; }
        /// <summary>
        /// UserAdminID is nullable, so an entry can exist without an owning user.
        /// </summary>
        public Nullable<int> UserAdminID { get; set; }
        public System.DateTime LastUpdate { get; set; }

        public virtual UserAdmin UserAdmin { get; set; }
    }
}
