using DRARIRA.AssetDesk.API.Core.Models;

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    /// <summary>
    /// Vendor contact person, referenced by device commercial data and purchase orders.
    /// </summary>
    public class ContactPerson : IEntity
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ContactPerson"/> class.
        /// </summary>
        public ContactPerson()
        {
            // Both collections start empty so navigation never returns null.
            this.CommercialDevDatas = new HashSet<CommercialDevData>();
            this.PurchaseOrders = new HashSet<PurchaseOrder>();
        }

        [System.ComponentModel.DataAnnotations.Key]
        public int ContactPersonID { get; set; }

        /// <summary>
        /// Get or set the VendorID.
        /// </summary>
        public Nullable<int> VendorID { get; set; }

        /// <summary>
        /// Get or set the ContactName.
        /// </summary>
        public string ContactName { get; set; }
        
        /// <summary>
        /// Get or set the ContactTitle.
        /// </summary>
        public string ContactTitle { get; set; }
        
        /// <summary>
        /// Get or set the ContactPhone.
        /// </summary>
        public string ContactPhone { get; set; }
        
        /// <summary>
        /// Get or set the ContactFax.
        /// </summary>
        public string ContactFax { get; set; }
        
        /// <summary>
        /// Get or set the ContactMobile.
        /// </summary>
        public string ContactMobile { get; set; }
        
        /// <summary>
        /// Get or set the ContactEmail.
        /// </summary>
        public string ContactEmail { get; set; }

        public string ContactRemark { get; set; }

        /// <summary>
        /// Soft-delete flag; null, false and true are three separate values, so filters must decide
        /// how null is treated.
        /// </summary>
        public Nullable<bool> IsDeleted { get; set; }

        public System.DateTime LastUpdate { get; set; }

        public string LastUpdateUser { get; set; }

        public string LastUpdateLogOnUser { get; set; }

        public virtual Vendor Vendor { get; set; }

        public virtual ICollection<CommercialDevData> CommercialDevDatas { get; set; }

        public virtual ICollection<PurchaseOrder> PurchaseOrders { get; set; }
    }
}
