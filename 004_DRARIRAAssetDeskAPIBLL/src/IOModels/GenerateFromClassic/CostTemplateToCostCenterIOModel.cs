namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    /// <summary>
    /// <para>Imported to ASDK v3.2 from v3.0 at 2024. 10. 09.</para>
    /// </summary>
    public class CostTemplateToCostCenterIOModel
    {
        #region Properties

        /// <summary>
        /// 
        /// </summary>
        public int CostTemplateToCostCenterID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int CostTemplateID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int CostCenterID { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public long? BudgetID { get; set; }

        #endregion
    }
}
