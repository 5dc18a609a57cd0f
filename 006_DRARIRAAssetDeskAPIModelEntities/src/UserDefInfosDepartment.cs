/*
 * Holds user-defined values for one Department, reached through DepartmentID. The ID is nullable,
 * so a row may have no department.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class UserDefInfosDepartment:IEntity
    {
        public UserDefInfosDepartment()
        {
        }

        [Key]
        public int UserDefInfosDepartmentID { get; set; }
        public Nullable<int> DepartmentID { get; set; }

        public virtual Department Department { get; set; }
    }
}
