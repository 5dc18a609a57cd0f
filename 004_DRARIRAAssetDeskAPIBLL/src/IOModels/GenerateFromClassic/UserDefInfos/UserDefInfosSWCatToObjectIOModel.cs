/*
 * Links a row of user-defined info to a SWCatalogToObject entry. Both keys are long and required.
 * ClassType links it to UserDefInfosSWCatToObject.
 */
using DRARIRA.AssetDesk.API.BLL.Attributes;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    [ClassType(typeof(UserDefInfosSWCatToObject))]
    public class UserDefInfosSWCatToObjectIOModel
    {
        #region "Public Properties"

        public long UserDefInfosSWCatToObjectID { get; set; }

        public long SWCatalogToObjectID { get; set; }

        #endregion "Public Properties"
    }
}
