/*
 * Persistable link from one ObjectBookTemp to an employee given only as an integer EmployeeID,
 * with no navigation to the employee.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic;

public class ObjectBookTempEmployee : IEntity
{
    public ObjectBookTempEmployee()
    {
    }

    [Key]
    public int ObjectBookTempEmployeeID { get; set; }
    public int ObjectBookTempID { get; set; }
    public int EmployeeID { get; set; }

    public virtual ObjectBookTemp ObjectBookTemp { get; set; } = null!;
}
