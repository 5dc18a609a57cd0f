/*
 * Links a row of user-defined info to a device through the nullable DeviceID. ClassType links it
 * to UserDefInfosDevice.
 */
using DRARIRA.AssetDesk.API.BLL.Attributes;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    [ClassType(typeof(UserDefInfosDevice))]
    public class UserDefInfosDeviceIOModel
    {
        #region "Public Properties"

        public int UserDefInfosDeviceID { get; set; }

        public int? DeviceID { get; set; }

        #endregion "Public Properties"
    }
}
