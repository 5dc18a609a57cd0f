/*
 * Links a row of user-defined info to the nullable DeviceID. ClassType links it to the
 * UserDefInfosChattel type.
 */
using DRARIRA.AssetDesk.API.BLL.Attributes;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    [ClassType(typeof(UserDefInfosChattel))]
    public class UserDefInfosChattelIOModel
    {
        #region "Public Properties"

        public int UserDefInfosChattelID { get; set; }

        public int? DeviceID { get; set; }

        #endregion "Public Properties"
    }
}
