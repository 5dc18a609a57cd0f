/*
 * Links one employee to one object book temp record through two non-nullable integer IDs.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class ObjectBookTempEmployeeIOModel
    {
        public int ObjectBookTempEmployeeID { get; set; }
        public int ObjectBookTempID { get; set; }
        public int EmployeeID { get; set; }

}
}
