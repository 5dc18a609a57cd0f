/*
 * Maps purchase order events between PurchaseOrderEvent and PurchaseOrderEventIOModel, for single
 * items and lists, copying eleven properties by name. The IDs an event carries, namely
 * PurchaseOrderID, PurchaseOrderEventTextID and the RefType and RefID pair, are copied without
 * lookup or check, so the model holds only those IDs. The list methods keep input order and never
 * sort by SequenceNo or EventDate, so a caller that needs events in sequence has to order them
 * itself.
 */
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public static partial class Extensions
    {
        /// <summary>
        /// Returns a new model on each call, and a null entity throws NullReferenceException.
        /// EventDate and LastUpdate are copied separately, so the model keeps both values exactly
        /// as the entity holds them.
        /// </summary>
        public static PurchaseOrderEventIOModel ToPurchaseOrderEventIOModel(this PurchaseOrderEvent entity)
        {
            return new PurchaseOrderEventIOModel()
            {
                PurchaseOrderEventID = entity.PurchaseOrderEventID,
                PurchaseOrderID = entity.PurchaseOrderID,
                PurchaseOrderEventTextID = entity.PurchaseOrderEventTextID,
                SequenceNo = entity.SequenceNo,
                OrderEventUser = entity.OrderEventUser,
                RefType = entity.RefType,
                RefID = entity.RefID,
                EventDate = entity.EventDate,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
            };
        }

        public static PurchaseOrderEvent ToPurchaseOrderEvent(this PurchaseOrderEventIOModel model)
        {
            return new PurchaseOrderEvent()
            {  
                PurchaseOrderEventID = model.PurchaseOrderEventID,
                PurchaseOrderID = model.PurchaseOrderID,
                PurchaseOrderEventTextID = model.PurchaseOrderEventTextID,
                SequenceNo = model.SequenceNo,
                OrderEventUser = model.OrderEventUser,
                RefType = model.RefType,
                RefID = model.RefID,
                EventDate = model.EventDate,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser,
            };
        }

        /// <summary>
        /// For example, entities with SequenceNo 3, 1, 2 come back as models with SequenceNo 3, 1,
        /// 2 in that same order, because Select and ToList only project and materialize. An empty
        /// list gives an empty list.
        /// </summary>
        public static List<PurchaseOrderEventIOModel> ToPurchaseOrderEventIOModel(this List<PurchaseOrderEvent> entity)
        {
            return entity.Select(x => new PurchaseOrderEventIOModel()
            {
                PurchaseOrderEventID = x.PurchaseOrderEventID,
                PurchaseOrderID = x.PurchaseOrderID,
                PurchaseOrderEventTextID = x.PurchaseOrderEventTextID,
                SequenceNo = x.SequenceNo,
                OrderEventUser = x.OrderEventUser,
                RefType = x.RefType,
                RefID = x.RefID,
                EventDate = x.EventDate,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            }).ToList();

        }

        /// <summary>
        /// Inverse list mapping with the same eleven assignments per element. A null list makes
        /// Select throw ArgumentNullException.
        /// </summary>
        public static List<PurchaseOrderEvent> ToPurchaseOrderEvent(this List<PurchaseOrderEventIOModel> model)
        {
            return model.Select(x => new PurchaseOrderEvent()
            {
                PurchaseOrderEventID = x.PurchaseOrderEventID,
                PurchaseOrderID = x.PurchaseOrderID,
                PurchaseOrderEventTextID = x.PurchaseOrderEventTextID,
                SequenceNo = x.SequenceNo,
                OrderEventUser = x.OrderEventUser,
                RefType = x.RefType,
                RefID = x.RefID,
                EventDate = x.EventDate,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            }).ToList();

        }

    }

}
