/*
 * Links a row of user-defined info to a building through the nullable BuildingID. ClassType links
 * it to UserDefInfosBuilding.
 */
using DRARIRA.AssetDesk.API.BLL.Attributes;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    [ClassType(typeof(UserDefInfosBuilding))]
    public class UserDefInfosBuildingIOModel
    {
        #region "Public Properties"

        public int UserDefInfosBuildingID { get; set; }

        public int? BuildingID { get; set; }

        #endregion "Public Properties"
    }
}
