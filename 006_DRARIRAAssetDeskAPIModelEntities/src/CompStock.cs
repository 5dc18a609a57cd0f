/*
 * Tracks the stock of one Article in one Room, optionally from a Vendor, with amount, reserved
 * amount, bin location and last purchase data. It holds its StockBooks.
 */
using DRARIRA.AssetDesk.API.Core.Models;

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class CompStock : IEntity
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CompStock"/> class.
        /// </summary>
        public CompStock()
        {
            // StockBooks starts as an empty HashSet, so bookings can be added to a new instance
            // directly.
            this.StockBooks = new HashSet<StockBook>();
        }

        [System.ComponentModel.DataAnnotations.Key]
        public int CompStockID { get; set; }

        public int ArticleID { get; set; }

        public int RoomID { get; set; }

        public Nullable<int> VendorID { get; set; }

        /// <summary>
        /// Amount and ReservedAmount are nullable doubles. Nothing here keeps ReservedAmount at or
        /// below Amount, and lifted subtraction returns null if either is null.
        /// </summary>
        public Nullable<double> Amount { get; set; }

        public string BinLocation { get; set; }

        public Nullable<bool> IsUsed { get; set; }

        public string ArticleNoExt { get; set; }

        public Nullable<decimal> LastUnitPrice { get; set; }

        public Nullable<System.DateTime> LastPurchaseDate { get; set; }

        public System.DateTime LastUpdate { get; set; }

        public string LastUpdateUser { get; set; }

        public string LastUpdateLogOnUser { get; set; }

        public Nullable<double> ReservedAmount { get; set; }

        public virtual Article Article { get; set; }

        public virtual Room Room { get; set; }

        public virtual Vendor Vendor { get; set; }

        public virtual ICollection<StockBook> StockBooks { get; set; }
    }
}
