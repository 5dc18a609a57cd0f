/*
 * Links a row of user-defined info to a room through the nullable RoomID. ClassType links it to
 * UserDefInfosRoom.
 */
using DRARIRA.AssetDesk.API.BLL.Attributes;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    [ClassType(typeof(UserDefInfosRoom))]
    public class UserDefInfosRoomIOModel
    {
        #region "Public Properties"

        public int UserDefInfosRoomID { get; set; }

        public int? RoomID { get; set; }

        #endregion "Public Properties"
    }
}
