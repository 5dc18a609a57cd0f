/*
 * Links a role to an abstract object by AbstractRefType and AbstractRefID, with an int right and
 * an IsDeleted flag. The transfer model bundles a list of such links with an optional
 * AbstractRefIDToOverwrite.
 */
using DRARIRA.AssetDesk.API.BLL.Attributes;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    [ClassType(typeof(UserRoleToAbstract))]
    public class UserRoleToAbstractIOModel
    {
        #region "Public Properties"

        public long UserRoleToAbstractID { get; set; }

        public int UserRoleID { get; set; }

        public int AbstractRefType { get; set; }

        public long AbstractRefID { get; set; }

        public int AbstractRight { get; set; }

        public bool IsDeleted { get; set; }

        #endregion "Public Properties"
    }

    public class UserRoleToAbstractTransferModel
    {
        public UserRoleToAbstractTransferModel()
        {
        }

        /// <summary>
        /// Has no initializer, so the list is null until set.
        /// </summary>
        public List<UserRoleToAbstractIOModel> LstUserRoleToAbstractInfo { get; set; }
        public int? AbstractRefIDToOverwrite { get; set; }
    }
}
