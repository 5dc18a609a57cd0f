/*
 * Holds user-defined values for one ServiceType. ServiceTypeID is a plain int, so each row must
 * name a service type.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class UserDefInfosServiceType:IEntity
    {
        public UserDefInfosServiceType()
        {
        }

        [Key]
        public int UserDefInfosServiceTypeID { get; set; }
        public int ServiceTypeID { get; set; }

        public virtual ServiceType ServiceType { get; set; }
    }
}
