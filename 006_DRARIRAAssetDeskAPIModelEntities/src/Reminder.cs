/*
 * Holds one reminder with a type, optional subtype and reference ID, text fields, expiry and
 * remind dates, read and mail flags, and audit data. It declares no navigation properties.
 */
namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    using DRARIRA.AssetDesk.API.Core.Models;
    using System;
    using System.ComponentModel.DataAnnotations;
    
    public class Reminder : IEntity
    {
        [Key]
        public int ReminderID { get; set; }
        public Nullable<int> RefID { get; set; }
        public int ReminderType { get; set; }
        public Nullable<int> ReminderSubType { get; set; }
        public string ReferenceNo { get; set; }
        public string PartnerName { get; set; }
        public string Content { get; set; }
        public Nullable<System.DateTime> ExpDate { get; set; }
        public Nullable<System.DateTime> RemindDate { get; set; }
        public bool IsRead { get; set; }
        public Nullable<bool> IsSendMail { get; set; }
        public Nullable<System.DateTime> CreateDate { get; set; }
        /// <summary>
        /// Unlike most entities here, LastUpdate is nullable. The logon property is spelled
        /// LastUpdateLogonUser, so code that matches audit fields by name must use that exact
        /// spelling.
        /// </summary>
        public Nullable<System.DateTime> LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogonUser { get; set; }
    }
}
