/*
 * Carries the header of a purchase offer. It holds the company code, an optional purchase order
 * link, the employee and user name, dates, status, texts, delivery address and update stamps.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class PurchaseOfferIOModel
    {
        public int PurchaseOfferID { get; set; }
        public int? CompanyCodeID { get; set; }
        public int? PurchaseOrderID { get; set; }
        public int EmployeeID { get; set; }
        public string UserName { get; set; } = string.Empty;
        public string InventoryNo { get; set; } = string.Empty;
        public DateTime? OfferDate { get; set; }
        public int? OfferStatus { get; set; }
        public DateTime? PeriodDate { get; set; }
        public string OfferText { get; set; } = string.Empty;
        public string OfferNotice { get; set; } = string.Empty;
        public DateTime LastUpdate { get; set; }
        /// <summary>
        /// IsDeleted is nullable but starts as false, and it is null only if a caller assigns null.
        /// </summary>
        public bool? IsDeleted { get; set; } = false;
        public int? DeliveryAddressID { get; set; }
        public string LastUpdateUser { get; set; } = string.Empty;
        public string LastUpdateLogOnUser { get; set; } = string.Empty;
    }
}
