/*
 * Links a row of user-defined info to a software license entry through a required SWLicensesID.
 * ClassType links it to UserDefInfosSWLicenses.
 */
using DRARIRA.AssetDesk.API.BLL.Attributes;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    [ClassType(typeof(UserDefInfosSWLicenses))]
    public class UserDefInfosSWLicensesIOModel
    {
        #region "Public Properties"

        public int UserDefInfosSWLicensesID { get; set; }

        public int SWLicensesID { get; set; }

        #endregion "Public Properties"
    }
}
