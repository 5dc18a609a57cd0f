/*
 * Pairs an EmployeeID with a RefType number; both start at 0.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class EmployeeRefIOModel
    {
        public int EmployeeID { get; set; }
        public int RefType { get; set; }
    }
}
