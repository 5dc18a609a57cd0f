/*
 * Links a row of user-defined info to a service type through a required ServiceTypeID. ClassType
 * links it to UserDefInfosServiceType.
 */
using DRARIRA.AssetDesk.API.BLL.Attributes;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    [ClassType(typeof(UserDefInfosServiceType))]
    public class UserDefInfosServiceTypeIOModel
    {
        #region "Public Properties"

        public int UserDefInfosServiceTypeID { get; set; }

        public int ServiceTypeID { get; set; }

        #endregion "Public Properties"
    }
}
