/*
 * Holds user-defined values for one Room, reached through RoomID. The ID is nullable, so a row may
 * have no room.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class UserDefInfosRoom:IEntity
    {
        public UserDefInfosRoom()
        {
        }

        [Key]
        public int UserDefInfosRoomID { get; set; }
        public Nullable<int> RoomID { get; set; }

        public virtual Room Room { get; set; }
    }
}
