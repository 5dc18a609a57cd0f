/*
 * Links a row of user-defined info to a floor through the nullable FloorID. ClassType links it to
 * UserDefInfosFloor.
 */
using DRARIRA.AssetDesk.API.BLL.Attributes;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    [ClassType(typeof(UserDefInfosFloor))]
    public class UserDefInfosFloorIOModel
    {
        #region "Public Properties"

        public int UserDefInfosFloorID { get; set; }

        public int? FloorID { get; set; }

        #endregion "Public Properties"
    }
}
