/*
 * Links a row of user-defined info to a location through the nullable LocationID. ClassType links
 * it to UserDefInfosLocation.
 */
using DRARIRA.AssetDesk.API.BLL.Attributes;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    [ClassType(typeof(UserDefInfosLocation))]
    public class UserDefInfosLocationIOModel
    {
        #region "Public Properties"

        public int UserDefInfosLocationID { get; set; }

        public int? LocationID { get; set; }

        #endregion "Public Properties"
    }
}
