/*
 * Describes one local user account found on a Device: its name, comment, password-expiry and
 * disabled flags, a privileges string and audit stamps.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class SWOSLocalUser:IEntity
    {
        public SWOSLocalUser()
        {
        }

        [Key]
        public long SWOSLocalUserID { get; set; }
        public int DeviceID { get; set; }
        public string UserName { get; set; }
        public string Comment { get; set; }
        /// <summary>
        /// Both flags are plain bool, so an unset value reads as false rather than unknown.
        /// </summary>
        public bool PwdNeverExpires { get; set; }
        public bool Disabled { get; set; }
        /// <summary>
        /// Privileges is kept as one free-text string, and nothing in this class parses it.
        /// </summary>
        public string Privileges { get; set; }
        public System.DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }

        public virtual Device Device { get; set; }
    }
}
