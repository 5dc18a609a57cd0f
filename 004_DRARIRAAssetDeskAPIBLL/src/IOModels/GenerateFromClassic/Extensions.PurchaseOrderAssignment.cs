/*
 * Copies the seven properties of a purchase order assignment between PurchaseOrderAssignment and
 * PurchaseOrderAssignmentIOModel, for single objects and for lists, in both directions.
 * AssignRefType and AssignRefID are passed through untouched, so whatever pairing of type and ID
 * the caller sets is kept as is. The list methods run the same initializer inside Select and
 * finish with ToList, which gives a new list of equal length and order.
 */
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public static partial class Extensions
    {
        /// <summary>
        /// A null entity throws NullReferenceException at the first property read. Otherwise each
        /// call returns a new model, so setting a property on it leaves the entity untouched.
        /// </summary>
        public static PurchaseOrderAssignmentIOModel ToPurchaseOrderAssignmentIOModel(this PurchaseOrderAssignment entity)
        {
            return new PurchaseOrderAssignmentIOModel()
            {
                PurchaseOrderAssignmentID = entity.PurchaseOrderAssignmentID,
                PurchaseOrderID = entity.PurchaseOrderID,
                AssignRefType = entity.AssignRefType,
                AssignRefID = entity.AssignRefID,
                LastUpdate = entity.LastUpdate,
                LastUpdateUser = entity.LastUpdateUser,
                LastUpdateLogOnUser = entity.LastUpdateLogOnUser,
            };
        }

        public static PurchaseOrderAssignment ToPurchaseOrderAssignment(this PurchaseOrderAssignmentIOModel model)
        {
            return new PurchaseOrderAssignment()
            {  
                PurchaseOrderAssignmentID = model.PurchaseOrderAssignmentID,
                PurchaseOrderID = model.PurchaseOrderID,
                AssignRefType = model.AssignRefType,
                AssignRefID = model.AssignRefID,
                LastUpdate = model.LastUpdate,
                LastUpdateUser = model.LastUpdateUser,
                LastUpdateLogOnUser = model.LastUpdateLogOnUser,
            };
        }

        public static List<PurchaseOrderAssignmentIOModel> ToPurchaseOrderAssignmentIOModel(this List<PurchaseOrderAssignment> entity)
        {
            return entity.Select(x => new PurchaseOrderAssignmentIOModel()
            {
                PurchaseOrderAssignmentID = x.PurchaseOrderAssignmentID,
                PurchaseOrderID = x.PurchaseOrderID,
                AssignRefType = x.AssignRefType,
                AssignRefID = x.AssignRefID,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            }).ToList();

        }

        /// <summary>
        /// Each model becomes a new entity that carries its PurchaseOrderID, so an assignment list
        /// for one order converts back with that link intact. An empty input gives an empty list.
        /// </summary>
        public static List<PurchaseOrderAssignment> ToPurchaseOrderAssignment(this List<PurchaseOrderAssignmentIOModel> model)
        {
            return model.Select(x => new PurchaseOrderAssignment()
            {
                PurchaseOrderAssignmentID = x.PurchaseOrderAssignmentID,
                PurchaseOrderID = x.PurchaseOrderID,
                AssignRefType = x.AssignRefType,
                AssignRefID = x.AssignRefID,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
            }).ToList();

        }

    }

}
