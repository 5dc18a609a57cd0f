/*
 * Records one member name inside one admin group name for a single Device, keyed by a long ID,
 * with the Device reached through DeviceID.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class SWOSAdminGroupMember:IEntity
    {
        public SWOSAdminGroupMember()
        {
        }

        [Key]
        public long SWOSAdminGroupMemberID { get; set; }
        public int DeviceID { get; set; }
        public string MemberName { get; set; }
        public string AdminGroupName { get; set; }
        /// <summary>
        /// LastUpdate and the two user strings are audit stamps set by whatever code saves the row;
        /// nothing in this class fills them.
        /// </summary>
        public System.DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }

        public virtual Device Device { get; set; }
    }
}
