/*
 * Names one finance type by FinanceTypeID, the key DisposedObjectsIOModel.FinanceTypeID can hold,
 * with change stamps.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class FinanceTypeIOModel
    {
        public int FinanceTypeID { get; set; }
        public string FinanceTypeName { get; set; } = string.Empty;
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; } = string.Empty;
        public string LastUpdateLogOnUser { get; set; } = string.Empty;
    }
}
