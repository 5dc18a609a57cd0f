/*
 * Holds user-defined values for one SWCatalogToObject row. Both IDs are long and the foreign key
 * is required, so each row names one such link.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class UserDefInfosSWCatToObject:IEntity
    {
        public UserDefInfosSWCatToObject()
        {
        }

        [Key]
        public long UserDefInfosSWCatToObjectID { get; set; }
        public long SWCatalogToObjectID { get; set; }

        public virtual SWCatalogToObject SWCatalogToObject { get; set; }
    }
}
