/*
 * Links one role to one log group by their IDs, with a long key of its own. ClassType links it to
 * UserRoleToLogGroup.
 */
using DRARIRA.AssetDesk.API.BLL.Attributes;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    [ClassType(typeof(UserRoleToLogGroup))]
    public class UserRoleToLogGroupIOModel
    {
        #region "Public Properties"

        public long UserRoleToLogGroupID { get; set; }

        public int LogGroupID { get; set; }

        public int UserRoleID { get; set; }

        #endregion "Public Properties"
    }
}
