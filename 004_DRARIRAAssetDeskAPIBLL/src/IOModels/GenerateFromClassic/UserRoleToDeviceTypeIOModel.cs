/*
 * Grants a role an int ObjectRight on one device type, with a long key of its own. ClassType links
 * it to UserRoleToDeviceType.
 */
using DRARIRA.AssetDesk.API.BLL.Attributes;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    [ClassType(typeof(UserRoleToDeviceType))]
    public class UserRoleToDeviceTypeIOModel
    {
        #region "Public Properties"

        public long UserRoleToDeviceTypeID { get; set; }

        public int UserRoleID { get; set; }

        public int DeviceTypeID { get; set; }

        public int ObjectRight { get; set; }

        #endregion "Public Properties"
    }
}
