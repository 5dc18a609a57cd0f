/*
 * Holds one dated comment on a Complaint, with the user who wrote it and last-update data.
 */
using DRARIRA.AssetDesk.API.Core.Models;

using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class ComplaintEvent : IEntity
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ComplaintEvent"/> class.
        /// </summary>
        public ComplaintEvent()
        {
        }

        [System.ComponentModel.DataAnnotations.Key]
        public int ComplaintEventID { get; set; }

        /// <summary>
        /// ComplaintID can't be null; on an unset instance it reads 0.
        /// </summary>
        public int ComplaintID { get; set; }

        public string ComplaintEventComment { get; set; }
        
        /// <summary>
        /// Get or set the ComplaintEventDate.
        /// </summary>
        public System.DateTime ComplaintEventDate { get; set; }

        public string ComplaintEventUser { get; set; }

        /// <summary>
        /// ComplaintEventDate and LastUpdate are separate, non-nullable DateTimes, each
        /// DateTime.MinValue until set.
        /// </summary>
        public System.DateTime LastUpdate { get; set; }

        public string LastUpdateUser { get; set; }

        public string LastUpdateLogOnUser { get; set; }

        public virtual Complaint Complaint { get; set; }
    }
}
