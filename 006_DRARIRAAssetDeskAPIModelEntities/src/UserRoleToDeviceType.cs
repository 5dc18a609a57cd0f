/*
 * Gives a UserRole an ObjectRight number on one DeviceType. Both sides are required int keys, each
 * with a navigation property, and the row has its own long key.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class UserRoleToDeviceType:IEntity
    {
        public UserRoleToDeviceType()
        {
        }

        [Key]
        public long UserRoleToDeviceTypeID { get; set; }
        public int UserRoleID { get; set; }
        public int DeviceTypeID { get; set; }
        public int ObjectRight { get; set; }

        public virtual DeviceType DeviceType { get; set; }
        public virtual UserRole UserRole { get; set; }
    }
}
