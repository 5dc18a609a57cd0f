/*
 * Holds user-defined values for one Employee, reached through EmployeeID. The ID is nullable, so a
 * row may have no employee.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class UserDefInfosEmployee:IEntity
    {
        public UserDefInfosEmployee()
        {
        }

        [Key]
        public int UserDefInfosEmployeeID { get; set; }
        public Nullable<int> EmployeeID { get; set; }

        public virtual Employee Employee { get; set; }
    }
}
