/*
 * Links a row of user-defined info to a software catalog entry through a required SWCatalogID.
 * ClassType links it to UserDefInfosSWCatalog.
 */
using DRARIRA.AssetDesk.API.BLL.Attributes;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    [ClassType(typeof(UserDefInfosSWCatalog))]
    public class UserDefInfosSWCatalogIOModel
    {
        #region "Public Properties"

        public int UserDefInfosSWCatalogID { get; set; }

        public int SWCatalogID { get; set; }

        #endregion "Public Properties"
    }
}
