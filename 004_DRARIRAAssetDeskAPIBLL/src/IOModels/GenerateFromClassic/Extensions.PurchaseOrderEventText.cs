/*
 * Converts purchase order event texts between PurchaseOrderEventText and
 * PurchaseOrderEventTextIOModel, one object or a list at a time, copying six properties by name.
 * OrderEventText and CultureCodeID are copied together, so each object holds one text with its
 * culture ID, and no culture fallback or lookup happens here. IsSystem and LastUpdate are copied
 * like any other value in both directions.
 */
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public static partial class Extensions
    {
        /// <summary>
        /// A null entity throws NullReferenceException at the first property read, and each call
        /// returns a new model.
        /// </summary>
        public static PurchaseOrderEventTextIOModel ToPurchaseOrderEventTextIOModel(this PurchaseOrderEventText entity)
        {
            return new PurchaseOrderEventTextIOModel()
            {
                PurchaseOrderEventTextID = entity.PurchaseOrderEventTextID,
                OrderEventType = entity.OrderEventType,
                OrderEventText = entity.OrderEventText,
                CultureCodeID = entity.CultureCodeID,
                IsSystem = entity.IsSystem,
                LastUpdate = entity.LastUpdate,
            };
        }

        public static PurchaseOrderEventText ToPurchaseOrderEventText(this PurchaseOrderEventTextIOModel model)
        {
            return new PurchaseOrderEventText()
            {  
                PurchaseOrderEventTextID = model.PurchaseOrderEventTextID,
                OrderEventType = model.OrderEventType,
                OrderEventText = model.OrderEventText,
                CultureCodeID = model.CultureCodeID,
                IsSystem = model.IsSystem,
                LastUpdate = model.LastUpdate,
            };
        }

        public static List<PurchaseOrderEventTextIOModel> ToPurchaseOrderEventTextIOModel(this List<PurchaseOrderEventText> entity)
        {
            return entity.Select(x => new PurchaseOrderEventTextIOModel()
            {
                PurchaseOrderEventTextID = x.PurchaseOrderEventTextID,
                OrderEventType = x.OrderEventType,
                OrderEventText = x.OrderEventText,
                CultureCodeID = x.CultureCodeID,
                IsSystem = x.IsSystem,
                LastUpdate = x.LastUpdate,
            }).ToList();

        }

        /// <summary>
        /// Each model becomes a new entity in input order. An empty list gives an empty list, and a
        /// null list makes Select throw ArgumentNullException.
        /// </summary>
        public static List<PurchaseOrderEventText> ToPurchaseOrderEventText(this List<PurchaseOrderEventTextIOModel> model)
        {
            return model.Select(x => new PurchaseOrderEventText()
            {
                PurchaseOrderEventTextID = x.PurchaseOrderEventTextID,
                OrderEventType = x.OrderEventType,
                OrderEventText = x.OrderEventText,
                CultureCodeID = x.CultureCodeID,
                IsSystem = x.IsSystem,
                LastUpdate = x.LastUpdate,
            }).ToList();

        }

    }

}
