/*
 * Carries a role's chosen log-group tree nodes as two lists, direct rights and rights with
 * children, both starting empty. UserRoleID is long here.
 */
using System.Collections.Generic;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class UserRoleToLogGroupUpdateModel
    {
        public long UserRoleID { get; set; }
        public List<long> LstTreeNodeIDDirectRight { get; set; } = new List<long>();
        public List<long> LstTreeNodeIDWithChildRight { get; set; } = new List<long>();
    }
}
