/*
 * One change record: the object (RefType and RefID), the field (Name and IDValue), its old and new
 * text values, an EventType number, and who changed it and when.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class UserChangeHistory:IEntity
    {
        public UserChangeHistory()
        {
        }

        [Key]
        public int UserChangeHistoryID { get; set; }
        public int RefType { get; set; }
        /// <summary>
        /// RefID is long, so it can hold both int and long keys. With no navigation property, the
        /// changed object is found by matching RefType and RefID.
        /// </summary>
        public long RefID { get; set; }
        public string Name { get; set; }
        public string IDValue { get; set; }
        public string OldValue { get; set; }
        public string NewValue { get; set; }
        public int EventType { get; set; }
        public System.DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }
    }
}
