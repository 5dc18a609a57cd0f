/*
 * Carries the header of a purchase order. It holds the company code, the required vendor and
 * employee, user name and order numbers, order, delivery and reminder dates, status and texts. It
 * also holds contact person details, invoice approval data, delivery and invoice addresses, and
 * update stamps.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class PurchaseOrderIOModel
    {
        public int PurchaseOrderID { get; set; }
        public int? CompanyCodeID { get; set; }
        /// <summary>
        /// VendorID is a non-nullable int here, unlike on PurchaseOfferVendorIOModel, so it reads 0
        /// when not set.
        /// </summary>
        public int VendorID { get; set; }
        public int EmployeeID { get; set; }
        public string UserName { get; set; } = string.Empty;
        public string InventoryNo { get; set; } = string.Empty;
        public string ExtOrderNumber { get; set; } = string.Empty;
        public DateTime? OrderDate { get; set; }
        public int? OrderStatus { get; set; }
        public DateTime? DeliveryDate { get; set; }
        public DateTime? LastDeliveryDate { get; set; }
        public DateTime? ReminderDate { get; set; }
        public string OrderText { get; set; } = string.Empty;
        public string OrderNotice { get; set; } = string.Empty;
        /// <summary>
        /// IsDeleted is nullable but starts as false, and it is null only if a caller assigns null.
        /// </summary>
        public bool? IsDeleted { get; set; } = false;
        public string TermsText { get; set; } = string.Empty;
        public int? ContactPersonID { get; set; }
        public string ContactPersonName { get; set; } = string.Empty;
        public string ContactPersonTitle { get; set; } = string.Empty;
        public string ContactPersonPhone { get; set; } = string.Empty;
        /// <summary>
        /// The invoice approval members are all optional and are not tied to OrderStatus by any
        /// code here.
        /// </summary>
        public int? InvoiceApprovalStatus { get; set; }
        public string InvoiceApprovalReason { get; set; } = string.Empty;
        public string InvoiceApprovalInvoiceNo { get; set; } = string.Empty;
        public DateTime? InvoiceApprovalInvoiceDate { get; set; }
        public DateTime LastUpdate { get; set; }
        public int? DeliveryAddressID { get; set; }
        public int? InvoiceAddressID { get; set; }
        public string LastUpdateUser { get; set; } = string.Empty;
        public string LastUpdateLogOnUser { get; set; } = string.Empty;
    }
}
