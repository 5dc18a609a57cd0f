/*
 * Links a role to a company code, optionally as read-only. The update model carries the links to
 * add and the links to delete as two separate lists.
 */
using DRARIRA.AssetDesk.API.BLL.Attributes;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    [ClassType(typeof(UserRoleToCompanyCode))]
    public class UserRoleToCompanyCodeIOModel
    {
        #region "Public Properties"

        public long UserRoleToCompanyCodeID { get; set; }

        public int CompanyCodeID { get; set; }

        public int UserRoleID { get; set; }

        public bool IsReadOnly { get; set; }

        #endregion "Public Properties"
    }

    public class UserRoleToCompanyCodeUpdateModel
    {
        public UserRoleToCompanyCodeUpdateModel()
        {
        }

        /// <summary>
        /// Both lists start null, since the empty constructor sets nothing.
        /// </summary>
        public List<UserRoleToCompanyCodeIOModel> AddedCompanyCodes { get; set; }

        public List<UserRoleToCompanyCodeIOModel> DeletedCompanyCodes { get; set; }
    }
}
