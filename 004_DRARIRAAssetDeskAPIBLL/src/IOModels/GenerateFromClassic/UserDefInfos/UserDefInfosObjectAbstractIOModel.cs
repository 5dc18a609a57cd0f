/*
 * Links a row of user-defined info to the nullable DeviceID. ClassType links it to the
 * UserDefInfosObjectAbstract type.
 */
using DRARIRA.AssetDesk.API.BLL.Attributes;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    [ClassType(typeof(UserDefInfosObjectAbstract))]
    public class UserDefInfosObjectAbstractIOModel
    {
        #region "Public Properties"

        public int UserDefInfosObjectAbstractID { get; set; }

        public int? DeviceID { get; set; }

        #endregion "Public Properties"
    }
}
