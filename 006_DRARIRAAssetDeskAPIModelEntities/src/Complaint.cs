/*
 * Records one complaint, optionally tied to a purchase order, employee and device, with reason,
 * dates, status and reminder. It holds its ComplaintEvents.
 */
using DRARIRA.AssetDesk.API.Core.Models;

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class Complaint : IEntity
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Complaint"/> class.
        /// </summary>
        public Complaint()
        {
            // ComplaintEvents starts empty. ComplaintEvent carries a required ComplaintID and a
            // Complaint navigation, and neither side updates the other automatically.
            this.ComplaintEvents = new HashSet<ComplaintEvent>();
        }

        [System.ComponentModel.DataAnnotations.Key]
        public int ComplaintID { get; set; }

        public Nullable<int> PurchaseOrderID { get; set; }

        public Nullable<int> EmployeeID { get; set; }

        public Nullable<int> DeviceID { get; set; }
        
        /// <summary>
        /// Get or set the ComplaintNo.
        /// </summary>
        public string ComplaintNo { get; set; }

        public string ComplaintReason { get; set; }

        /// <summary>
        /// ComplaintDate, ComplaintFinishedDate and ReminderDate are nullable, and nothing here
        /// orders them.
        /// </summary>
        public Nullable<System.DateTime> ComplaintDate { get; set; }

        public Nullable<System.DateTime> ComplaintFinishedDate { get; set; }

        /// <summary>
        /// ComplaintStatus is a nullable int, and its meaning per value isn't defined in this
        /// class.
        /// </summary>
        public Nullable<int> ComplaintStatus { get; set; }

        public string Description { get; set; }

        public Nullable<System.DateTime> ReminderDate { get; set; }

        /// <summary>
        /// LastUpdate reads DateTime.MinValue until assigned.
        /// </summary>
        public System.DateTime LastUpdate { get; set; }

        public string LastUpdateUser { get; set; }

        public string LastUpdateLogOnUser { get; set; }

        public virtual Device Device { get; set; }

        public virtual Employee Employee { get; set; }

        public virtual PurchaseOrder PurchaseOrder { get; set; }

        public virtual ICollection<ComplaintEvent> ComplaintEvents { get; set; }
    }
}
