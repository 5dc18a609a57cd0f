/*
 * Maps records holding four ID properties between entity and IO model, for one object or for a
 * List. Each method creates new objects and copies CostTemplateToCostCenterID, CostTemplateID,
 * CostCenterID and BudgetID as is.
 */
using DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;









namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public static partial class Extensions
    {
    #region CostTemplateToCostCenter

        /// <summary>
        /// A null receiver throws NullReferenceException at the first property read. The IDs are
        /// not checked against each other or against any store.
        /// </summary>
        public static CostTemplateToCostCenterIOModel ToCostTemplateToCostCenterIOModel(this CostTemplateToCostCenter entity)
        {
            return new CostTemplateToCostCenterIOModel()

            {
                CostTemplateToCostCenterID = entity.CostTemplateToCostCenterID,
                CostTemplateID = entity.CostTemplateID,
                CostCenterID = entity.CostCenterID,
                BudgetID = entity.BudgetID,

}
            ;
        }

        /// <summary>
        /// Copies in reverse, so a round trip returns the same four IDs.
        /// </summary>
        public static CostTemplateToCostCenter ToCostTemplateToCostCenter(this CostTemplateToCostCenterIOModel model)
        {
            return new CostTemplateToCostCenter()

            {
                CostTemplateToCostCenterID = model.CostTemplateToCostCenterID,
                CostTemplateID = model.CostTemplateID,
                CostCenterID = model.CostCenterID,
                BudgetID = model.BudgetID,

}
            ;
        }

        /// <summary>
        /// Keeps element order and count. A null list throws ArgumentNullException from Select.
        /// </summary>
        public static List<CostTemplateToCostCenterIOModel> ToCostTemplateToCostCenterIOModel(this List<CostTemplateToCostCenter> entity)
        {
            return entity.Select(x => new CostTemplateToCostCenterIOModel()

            {
                CostTemplateToCostCenterID = x.CostTemplateToCostCenterID,
                CostTemplateID = x.CostTemplateID,
                CostCenterID = x.CostCenterID,
                BudgetID = x.BudgetID,

})
            .ToList();
        }

        /// <summary>
        /// Builds each entity inline rather than through the single-object overload, so a change to
        /// one mapping has to be repeated in the other.
        /// </summary>
        public static List<CostTemplateToCostCenter> ToCostTemplateToCostCenter(this List<CostTemplateToCostCenterIOModel> model)
        {
            return model.Select(x => new CostTemplateToCostCenter()

            {
                CostTemplateToCostCenterID = x.CostTemplateToCostCenterID,
                CostTemplateID = x.CostTemplateID,
                CostCenterID = x.CostCenterID,
                BudgetID = x.BudgetID,

})
            .ToList();
        }

        #endregion
    }
}
