/*
 * Holds one vendor's terms for an article: the article's number at the vendor, price per quantity,
 * currency and a preferred flag, with audit fields.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class ArticleDeliverer : IEntity
    {
        public ArticleDeliverer()
        {
        }

        [Key]
        public int ArticleDelivererID { get; set; }

        /// <summary>
        /// Only the vendor has a navigation; ArticleID is a bare int.
        /// </summary>
        public int VendorID { get; set; }

        public int ArticleID { get; set; }

        public string ArticleNo { get; set; }

        public int? PriceQuantity { get; set; }

        /// <summary>
        /// Price and quantity are both nullable, and Currency is free text that nothing here
        /// checks.
        /// </summary>
        public decimal? Price { get; set; }

        public string Currency { get; set; }

        public bool? IsPreferredVendor { get; set; }

        public bool? IsPriceQuantityPU { get; set; }

        public DateTime LastUpdate { get; set; }

        public string LastUpdateUser { get; set; }

        public string LastUpdateLogOnUser { get; set; }

        public virtual Vendor Vendor { get; set; }
    }
}
