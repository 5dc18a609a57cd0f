/*
 * Links a row of user-defined info to the nullable DeviceID. ClassType links it to the
 * UserDefInfosGeneral type.
 */
using DRARIRA.AssetDesk.API.BLL.Attributes;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    [ClassType(typeof(UserDefInfosGeneral))]
    public class UserDefInfosGeneralIOModel
    {
        #region "Public Properties"

        public int UserDefInfosGeneralID { get; set; }

        public int? DeviceID { get; set; }

        #endregion "Public Properties"
    }
}
