/*
 * Holds user-defined values for one SWCatalog entry. SWCatalogID is a plain int, so each row must
 * name a catalog entry.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class UserDefInfosSWCatalog:IEntity
    {
        public UserDefInfosSWCatalog()
        {
        }

        [Key]
        public int UserDefInfosSWCatalogID { get; set; }
        public int SWCatalogID { get; set; }

        public virtual SWCatalog SWCatalog { get; set; }
    }
}
