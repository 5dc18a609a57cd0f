/*
 * Maps PurchaseOrderItemBudget entities to PurchaseOrderItemBudgetIOModel objects and back, singly
 * or as lists, copying ten properties by name. Besides the IDs, the objects carry CostCenter,
 * CompanyCode and CompanyCodeName next to CostCenterID. These are copied as they stand and are not
 * looked up from the IDs. QuantityReserved and QuantityUsed are copied with no check between them,
 * so any pair of values passes through unchanged.
 */
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public static partial class Extensions
    {
        /// <summary>
        /// Returns a new model, and a null entity throws NullReferenceException. For example, an
        /// entity with QuantityReserved 5 and QuantityUsed 2 gives a model with 5 and 2, and no
        /// remaining amount is computed.
        /// </summary>
        public static PurchaseOrderItemBudgetIOModel ToPurchaseOrderItemBudgetIOModel(this PurchaseOrderItemBudget entity)
        {
            return new PurchaseOrderItemBudgetIOModel()
            {
                PurchaseOrderItemBudgetID = entity.PurchaseOrderItemBudgetID,
                PurchaseOrderItemID = entity.PurchaseOrderItemID,
                BudgetID = entity.BudgetID,
                BudgetValueID = entity.BudgetValueID,
                CostCenterID = entity.CostCenterID,
                CostCenter = entity.CostCenter,
                CompanyCode = entity.CompanyCode,
                CompanyCodeName = entity.CompanyCodeName,
                QuantityReserved = entity.QuantityReserved,
                QuantityUsed = entity.QuantityUsed,
            };
        }

        public static PurchaseOrderItemBudget ToPurchaseOrderItemBudget(this PurchaseOrderItemBudgetIOModel model)
        {
            return new PurchaseOrderItemBudget()
            {  
                PurchaseOrderItemBudgetID = model.PurchaseOrderItemBudgetID,
                PurchaseOrderItemID = model.PurchaseOrderItemID,
                BudgetID = model.BudgetID,
                BudgetValueID = model.BudgetValueID,
                CostCenterID = model.CostCenterID,
                CostCenter = model.CostCenter,
                CompanyCode = model.CompanyCode,
                CompanyCodeName = model.CompanyCodeName,
                QuantityReserved = model.QuantityReserved,
                QuantityUsed = model.QuantityUsed,
            };
        }

        /// <summary>
        /// Returns one model per entity in input order, and a new list even when the input is
        /// empty.
        /// </summary>
        public static List<PurchaseOrderItemBudgetIOModel> ToPurchaseOrderItemBudgetIOModel(this List<PurchaseOrderItemBudget> entity)
        {
            return entity.Select(x => new PurchaseOrderItemBudgetIOModel()
            {
                PurchaseOrderItemBudgetID = x.PurchaseOrderItemBudgetID,
                PurchaseOrderItemID = x.PurchaseOrderItemID,
                BudgetID = x.BudgetID,
                BudgetValueID = x.BudgetValueID,
                CostCenterID = x.CostCenterID,
                CostCenter = x.CostCenter,
                CompanyCode = x.CompanyCode,
                CompanyCodeName = x.CompanyCodeName,
                QuantityReserved = x.QuantityReserved,
                QuantityUsed = x.QuantityUsed,
            }).ToList();

        }

        /// <summary>
        /// Inverse list mapping. The result holds new entity objects, not the ones the models came
        /// from.
        /// </summary>
        public static List<PurchaseOrderItemBudget> ToPurchaseOrderItemBudget(this List<PurchaseOrderItemBudgetIOModel> model)
        {
            return model.Select(x => new PurchaseOrderItemBudget()
            {
                PurchaseOrderItemBudgetID = x.PurchaseOrderItemBudgetID,
                PurchaseOrderItemID = x.PurchaseOrderItemID,
                BudgetID = x.BudgetID,
                BudgetValueID = x.BudgetValueID,
                CostCenterID = x.CostCenterID,
                CostCenter = x.CostCenter,
                CompanyCode = x.CompanyCode,
                CompanyCodeName = x.CompanyCodeName,
                QuantityReserved = x.QuantityReserved,
                QuantityUsed = x.QuantityUsed,
            }).ToList();

        }

    }

}
