/*
 * Converts lists of cost templates between entity and IO model form in both directions. Each
 * method walks the source list with Select and builds one new target object per element, assigning
 * all 34 listed properties directly. ToList then materialises the result, so the output keeps the
 * input's order and length.
 */
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;









namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public static partial class Extensions
    {
    #region CostTemplate

        /// <summary>
        /// Costs, TaxRate and the due-date and service-period fields are copied verbatim. Nothing
        /// here recalculates DueDateNext or reads LockAutoTaxRate; each value comes out exactly as
        /// it went in. An empty list gives an empty list. A null list throws ArgumentNullException
        /// from Select, and a null element throws NullReferenceException in the lambda.
        /// </summary>
        public static List<CostTemplateIOModel> ToCostTemplateIOModel(this List<CostTemplate> entity)
        {
            // ToList runs the projection at once, so the returned list does not change when
            // elements are later added to or removed from the source list.
            return entity.Select(x => new CostTemplateIOModel()

            {
                CostTemplateID = x.CostTemplateID,
                RefID = x.RefID,
                RefType = x.RefType,
                ServiceTypeID = x.ServiceTypeID,
                VendorID = x.VendorID,
                UnitID = x.UnitID,
                CurrentNumber = x.CurrentNumber,
                Description = x.Description,
                Costs = x.Costs,
                CostsNotDeductible = x.CostsNotDeductible,
                TaxRate = x.TaxRate,
                LockAutoTaxRate = x.LockAutoTaxRate,
                InvoiceNo = x.InvoiceNo,
                Notice = x.Notice,
                IsCostCenterFromRefID = x.IsCostCenterFromRefID,
                QuantityCostTemp = x.QuantityCostTemp,
                DueType = x.DueType,
                CalculationType = x.CalculationType,
                DueDay = x.DueDay,
                LastOfMonth = x.LastOfMonth,
                DueDateNext = x.DueDateNext,
                StartMonth = x.StartMonth,
                EndMonth = x.EndMonth,
                StartService = x.StartService,
                EndService = x.EndService,
                IsCounterEntryActive = x.IsCounterEntryActive,
                CounterEntryCostCenterID = x.CounterEntryCostCenterID,
                CounterEntryBudgetID = x.CounterEntryBudgetID,
                CounterEntryDeviceID = x.CounterEntryDeviceID,
                OutDate = x.OutDate,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
                SWCatalogToObjectID = x.SWCatalogToObjectID,

})
            .ToList();
        }

        /// <summary>
        /// Maps in the reverse direction with the same property list. The two lambdas must stay in
        /// step for a round trip to keep every value.
        /// </summary>
        public static List<CostTemplate> ToCostTemplate(this List<CostTemplateIOModel> model)
        {
            // Each IO model becomes a new entity that this method neither looks up nor attaches.
            // Reference IDs such as RefID, VendorID and CounterEntryCostCenterID are passed on
            // without any existence check.
            return model.Select(x => new CostTemplate()

            {
                CostTemplateID = x.CostTemplateID,
                RefID = x.RefID,
                RefType = x.RefType,
                ServiceTypeID = x.ServiceTypeID,
                VendorID = x.VendorID,
                UnitID = x.UnitID,
                CurrentNumber = x.CurrentNumber,
                Description = x.Description,
                Costs = x.Costs,
                CostsNotDeductible = x.CostsNotDeductible,
                TaxRate = x.TaxRate,
                LockAutoTaxRate = x.LockAutoTaxRate,
                InvoiceNo = x.InvoiceNo,
                Notice = x.Notice,
                IsCostCenterFromRefID = x.IsCostCenterFromRefID,
                QuantityCostTemp = x.QuantityCostTemp,
                DueType = x.DueType,
                CalculationType = x.CalculationType,
                DueDay = x.DueDay,
                LastOfMonth = x.LastOfMonth,
                DueDateNext = x.DueDateNext,
                StartMonth = x.StartMonth,
                EndMonth = x.EndMonth,
                StartService = x.StartService,
                EndService = x.EndService,
                IsCounterEntryActive = x.IsCounterEntryActive,
                CounterEntryCostCenterID = x.CounterEntryCostCenterID,
                CounterEntryBudgetID = x.CounterEntryBudgetID,
                CounterEntryDeviceID = x.CounterEntryDeviceID,
                OutDate = x.OutDate,
                LastUpdate = x.LastUpdate,
                LastUpdateUser = x.LastUpdateUser,
                LastUpdateLogOnUser = x.LastUpdateLogOnUser,
                SWCatalogToObjectID = x.SWCatalogToObjectID,

})
            .ToList();
        }

        #endregion
    }
}
