/*
 * Grants a role an int ObjectRight on one device group, with a long key of its own. ClassType
 * links it to UserRoleToDeviceGroup.
 */
using DRARIRA.AssetDesk.API.BLL.Attributes;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    [ClassType(typeof(UserRoleToDeviceGroup))]
    public class UserRoleToDeviceGroupIOModel
    {
        #region "Public Properties"

        public long UserRoleToDeviceGroupID { get; set; }

        public int UserRoleID { get; set; }

        public int DeviceGroupID { get; set; }

        public int ObjectRight { get; set; }

        #endregion "Public Properties"
    }
}
