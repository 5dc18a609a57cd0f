/*
 * Links a row of user-defined info to a contract through a required, non-nullable ContractID.
 * ClassType links it to UserDefInfosContract.
 */
using DRARIRA.AssetDesk.API.BLL.Attributes;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    [ClassType(typeof(UserDefInfosContract))]
    public class UserDefInfosContractIOModel
    {
        #region "Public Properties"

        public int UserDefInfosContractID { get; set; }

        public int ContractID { get; set; }

        #endregion "Public Properties"
    }
}
