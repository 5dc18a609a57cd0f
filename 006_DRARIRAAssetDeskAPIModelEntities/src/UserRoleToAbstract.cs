/*
 * Grants a UserRole an AbstractRight number on one object named by AbstractRefType and
 * AbstractRefID. That object has no navigation property, so it is matched by value.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class UserRoleToAbstract:IEntity
    {
        public UserRoleToAbstract()
        {
        }

        [Key]
        public long UserRoleToAbstractID { get; set; }
        public int UserRoleID { get; set; }
        public int AbstractRefType { get; set; }
        public long AbstractRefID { get; set; }
        public int AbstractRight { get; set; }

        public virtual UserRole UserRole { get; set; }
    }
}
