/*
 * Links a UserRole to one CompanyCode through two required int keys, each with a navigation
 * property, and adds an IsReadOnly flag that is false unless set.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class UserRoleToCompanyCode:IEntity
    {
        public UserRoleToCompanyCode()
        {
        }

        [Key]
        public long UserRoleToCompanyCodeID { get; set; }
        public int CompanyCodeID { get; set; }
        public int UserRoleID { get; set; }
        public bool IsReadOnly { get; set; }

        public virtual CompanyCode CompanyCode { get; set; }
        public virtual UserRole UserRole { get; set; }
    }
}
