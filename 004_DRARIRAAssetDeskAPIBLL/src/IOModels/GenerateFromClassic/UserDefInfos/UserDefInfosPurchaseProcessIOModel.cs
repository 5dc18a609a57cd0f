/*
 * Links a row of user-defined info to a purchase process through a required, non-nullable
 * PurchaseProcessID. ClassType links it to UserDefInfosPurchaseProcess.
 */
using DRARIRA.AssetDesk.API.BLL.Attributes;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    [ClassType(typeof(UserDefInfosPurchaseProcess))]
    public class UserDefInfosPurchaseProcessIOModel
    {
        #region "Public Properties"

        public int UserDefInfosPurchaseProcessID { get; set; }

        public int PurchaseProcessID { get; set; }

        #endregion "Public Properties"
    }
}
