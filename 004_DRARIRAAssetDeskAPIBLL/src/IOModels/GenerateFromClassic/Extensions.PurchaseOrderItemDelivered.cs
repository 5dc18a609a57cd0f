/*
 * Converts PurchaseOrderItemDelivered entities to PurchaseOrderItemDeliveredIOModel objects and
 * back, and lists of entities to lists of models, copying ten properties by name. A delivery
 * carries both PurchaseOrderID and PurchaseOrderItemID, and the two are copied independently, so
 * nothing here checks that the item belongs to that order. Its audit data is the trio CreateDate,
 * CreateUser and CreateLogOnUser, which pass through like any other property.
 */
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public static partial class Extensions
    {
        /// <summary>
        /// DeliveryDate and CreateDate are copied as two separate values, and neither is set or
        /// derived here. A null entity throws NullReferenceException.
        /// </summary>
        public static PurchaseOrderItemDeliveredIOModel ToPurchaseOrderItemDeliveredIOModel(this PurchaseOrderItemDelivered entity)
        {
            return new PurchaseOrderItemDeliveredIOModel()
            {
                PurchaseOrderItemDeliveredID = entity.PurchaseOrderItemDeliveredID,
                PurchaseOrderID = entity.PurchaseOrderID,
                PurchaseOrderItemID = entity.PurchaseOrderItemID,
                DeliveryCreateAs = entity.DeliveryCreateAs,
                DeliverySize = entity.DeliverySize,
                DeliveryNote = entity.DeliveryNote,
                DeliveryDate = entity.DeliveryDate,
                CreateDate = entity.CreateDate,
                CreateUser = entity.CreateUser,
                CreateLogOnUser = entity.CreateLogOnUser,
            };
        }

        public static PurchaseOrderItemDelivered ToPurchaseOrderItemDelivered(this PurchaseOrderItemDeliveredIOModel model)
        {
            return new PurchaseOrderItemDelivered()
            {  
                PurchaseOrderItemDeliveredID = model.PurchaseOrderItemDeliveredID,
                PurchaseOrderID = model.PurchaseOrderID,
                PurchaseOrderItemID = model.PurchaseOrderItemID,
                DeliveryCreateAs = model.DeliveryCreateAs,
                DeliverySize = model.DeliverySize,
                DeliveryNote = model.DeliveryNote,
                DeliveryDate = model.DeliveryDate,
                CreateDate = model.CreateDate,
                CreateUser = model.CreateUser,
                CreateLogOnUser = model.CreateLogOnUser,
            };
        }

        /// <summary>
        /// Returns a new list with one model per entity in input order. An empty list gives an
        /// empty list, and a null list makes Select throw ArgumentNullException.
        /// </summary>
        public static List<PurchaseOrderItemDeliveredIOModel> ToPurchaseOrderItemDeliveredIOModel(this List<PurchaseOrderItemDelivered> entity)
        {
            return entity.Select(x => new PurchaseOrderItemDeliveredIOModel()
            {
                PurchaseOrderItemDeliveredID = x.PurchaseOrderItemDeliveredID,
                PurchaseOrderID = x.PurchaseOrderID,
                PurchaseOrderItemID = x.PurchaseOrderItemID,
                DeliveryCreateAs = x.DeliveryCreateAs,
                DeliverySize = x.DeliverySize,
                DeliveryNote = x.DeliveryNote,
                DeliveryDate = x.DeliveryDate,
                CreateDate = x.CreateDate,
                CreateUser = x.CreateUser,
                CreateLogOnUser = x.CreateLogOnUser,
            }).ToList();

        }

    }

}
