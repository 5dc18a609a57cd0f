/*
 * Holds one percentage share that ties a distribution key, by its long ID, to a cost center and to
 * an optional budget.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class ObjectBookDistributionKeyPercentIOModel
    {
        public long ObjectBookDistributionKeyPercentID { get; set; }
        public long ObjectBookDistributionKeyID { get; set; }
        public int CostCenterID { get; set; }
        public long? BudgetID { get; set; }
        public double Percentage { get; set; }
    }
}
