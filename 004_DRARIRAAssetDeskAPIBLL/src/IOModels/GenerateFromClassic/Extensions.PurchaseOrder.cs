/*
 * Maps purchase orders between the PurchaseOrder entity and PurchaseOrderIOModel, for a single
 * object and for a list, by copying twenty-nine properties by name with no conversion, defaults or
 * checks. The single and list methods share the names ToPurchaseOrderIOModel and ToPurchaseOrder,
 * and C# picks the overload from the receiver type, so a call on a List<PurchaseOrder> goes to the
 * list version. The list versions repeat the single-object initializer inside a Select lambda
 * instead of calling it, so all four initializers have to be edited together when a property
 * changes.
 */
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public static partial class Extensions
    {
        /// <summary>
        /// Creates one new PurchaseOrderIOModel from one entity. The audit fields LastUpdate,
        /// LastUpdateUser and LastUpdateLogOnUser and the IsDeleted flag are passed through like
        /// any other value, so the model shows deleted orders exactly as stored, and nothing here
        /// filters them. A null entity throws NullReferenceException at the first property read,
        /// because an extension method call on null still runs the body.
        /// </summary>
        public static PurchaseOrderIOModel ToPurchaseOrderIOModel(this PurchaseOrder entity)
        {
            return new PurchaseOrderIOModel()
            {
                PurchaseOrderID = entity.PurchaseOrderID,
                CompanyCodeID = entity.CompanyCodeID,
                VendorID = entity.VendorID,
                EmployeeID = entity.EmployeeID,
                UserName = entity.UserName,
                InventoryNo = entity.InventoryNo,
                ExtOrderNumber = entity.ExtOrderNumber,
                OrderText = entity.OrderText,
                OrderNotice = entity.OrderNotice,
                OrderDate = entity.OrderDate,
                OrderStatus = entity.OrderStatus,
                DeliveryDate = entity.DeliveryDate,
                LastDeliveryDate = entity.LastDeliveryDate,
                ReminderDate = entity.ReminderDate,
                IsDeleted = entity.IsDeleted,
                TermsText = entity.TermsText,
                ContactPersonID = entity.ContactPersonID,
                ContactPersonName = entity.ContactPersonName,
                ContactPersonTitle = entity.ContactPersonTitle,
                ContactPersonPhone = entity.ContactPersonPhone,
                InvoiceApprovalStatus = entity.InvoiceApprovalStatus,
                InvoiceApprovalReason = entity.InvoiceApprovalReason,
                InvoiceApprovalInvoiceDate = entity.InvoiceApprovalInvoiceDate,
                InvoiceApprovalInvoiceNo = entity.InvoiceApprovalInvoiceNo,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
                DeliveryAddressID = entity.DeliveryAddressID,
                InvoiceAddressID = entity.InvoiceAddressID,
            };
        }

        /// <summary>
        /// Reverse of ToPurchaseOrderIOModel. It builds a fresh PurchaseOrder from the model and
        /// does not update an existing entity. Any entity property outside these twenty-nine keeps
        /// the value its parameterless constructor gives it, so code that saves the result cannot
        /// rely on this method to carry over other data on the order.
        /// </summary>
        public static PurchaseOrder ToPurchaseOrder(this PurchaseOrderIOModel model)
        {
            return new PurchaseOrder()
            {  
                PurchaseOrderID = model.PurchaseOrderID,
                CompanyCodeID = model.CompanyCodeID,
                VendorID = model.VendorID,
                EmployeeID = model.EmployeeID,
                UserName = model.UserName,
                InventoryNo = model.InventoryNo,
                ExtOrderNumber = model.ExtOrderNumber,
                OrderText = model.OrderText,
                OrderNotice = model.OrderNotice,
                OrderDate = model.OrderDate,
                OrderStatus = model.OrderStatus,
                DeliveryDate = model.DeliveryDate,
                LastDeliveryDate = model.LastDeliveryDate,
                ReminderDate = model.ReminderDate,
                IsDeleted = model.IsDeleted,
                TermsText = model.TermsText,
                ContactPersonID = model.ContactPersonID,
                ContactPersonName = model.ContactPersonName,
                ContactPersonTitle = model.ContactPersonTitle,
                ContactPersonPhone = model.ContactPersonPhone,
                InvoiceApprovalStatus = model.InvoiceApprovalStatus,
                InvoiceApprovalReason = model.InvoiceApprovalReason,
                InvoiceApprovalInvoiceDate = model.InvoiceApprovalInvoiceDate,
                InvoiceApprovalInvoiceNo = model.InvoiceApprovalInvoiceNo,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser,
                DeliveryAddressID = model.DeliveryAddressID,
                InvoiceAddressID = model.InvoiceAddressID,
            };
        }

        /// <summary>
        /// Projects each entity with the same assignments as the single-object method and
        /// materializes the result with ToList. The returned list is new, holds one model per
        /// entity in input order, and is not affected by later adds or removes on the source list.
        /// For example, three orders in give three models out, and an empty list gives an empty
        /// list, not null.
        /// </summary>
        public static List<PurchaseOrderIOModel> ToPurchaseOrderIOModel(this List<PurchaseOrder> entity)
        {
            return entity.Select(x => new PurchaseOrderIOModel()
            {
                PurchaseOrderID = x.PurchaseOrderID,
                CompanyCodeID = x.CompanyCodeID,
                VendorID = x.VendorID,
                EmployeeID = x.EmployeeID,
                UserName = x.UserName,
                InventoryNo = x.InventoryNo,
                ExtOrderNumber = x.ExtOrderNumber,
                OrderText = x.OrderText,
                OrderNotice = x.OrderNotice,
                OrderDate = x.OrderDate,
                OrderStatus = x.OrderStatus,
                DeliveryDate = x.DeliveryDate,
                LastDeliveryDate = x.LastDeliveryDate,
                ReminderDate = x.ReminderDate,
                IsDeleted = x.IsDeleted,
                TermsText = x.TermsText,
                ContactPersonID = x.ContactPersonID,
                ContactPersonName = x.ContactPersonName,
                ContactPersonTitle = x.ContactPersonTitle,
                ContactPersonPhone = x.ContactPersonPhone,
                InvoiceApprovalStatus = x.InvoiceApprovalStatus,
                InvoiceApprovalReason = x.InvoiceApprovalReason,
                InvoiceApprovalInvoiceDate = x.InvoiceApprovalInvoiceDate,
                InvoiceApprovalInvoiceNo = x.InvoiceApprovalInvoiceNo,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
                DeliveryAddressID = x.DeliveryAddressID,
                InvoiceAddressID = x.InvoiceAddressID,
            }).ToList();

        }

        /// <summary>
        /// List form of ToPurchaseOrder, with the same mapping per element. A null list makes
        /// Select throw ArgumentNullException before any element is read. A null element fails with
        /// NullReferenceException partway through, and then no list is returned.
        /// </summary>
        public static List<PurchaseOrder> ToPurchaseOrder(this List<PurchaseOrderIOModel> model)
        {
            return model.Select(x => new PurchaseOrder()
            {
                PurchaseOrderID = x.PurchaseOrderID,
                CompanyCodeID = x.CompanyCodeID,
                VendorID = x.VendorID,
                EmployeeID = x.EmployeeID,
                UserName = x.UserName,
                InventoryNo = x.InventoryNo,
                ExtOrderNumber = x.ExtOrderNumber,
                OrderText = x.OrderText,
                OrderNotice = x.OrderNotice,
                OrderDate = x.OrderDate,
                OrderStatus = x.OrderStatus,
                DeliveryDate = x.DeliveryDate,
                LastDeliveryDate = x.LastDeliveryDate,
                ReminderDate = x.ReminderDate,
                IsDeleted = x.IsDeleted,
                TermsText = x.TermsText,
                ContactPersonID = x.ContactPersonID,
                ContactPersonName = x.ContactPersonName,
                ContactPersonTitle = x.ContactPersonTitle,
                ContactPersonPhone = x.ContactPersonPhone,
                InvoiceApprovalStatus = x.InvoiceApprovalStatus,
                InvoiceApprovalReason = x.InvoiceApprovalReason,
                InvoiceApprovalInvoiceDate = x.InvoiceApprovalInvoiceDate,
                InvoiceApprovalInvoiceNo = x.InvoiceApprovalInvoiceNo,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
                DeliveryAddressID = x.DeliveryAddressID,
                InvoiceAddressID = x.InvoiceAddressID,
            }).ToList();

        }

    }

}
