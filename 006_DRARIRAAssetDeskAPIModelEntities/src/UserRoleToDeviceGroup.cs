/*
 * Gives a UserRole an ObjectRight number on one DeviceGroup. Both sides are required int keys,
 * each with a navigation property, and the row has its own long key.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class UserRoleToDeviceGroup:IEntity
    {
        public UserRoleToDeviceGroup()
        {
        }

        [Key]
        public long UserRoleToDeviceGroupID { get; set; }
        public int UserRoleID { get; set; }
        public int DeviceGroupID { get; set; }
        public int ObjectRight { get; set; }

        public virtual DeviceGroup DeviceGroup { get; set; }
        public virtual UserRole UserRole { get; set; }
    }
}
