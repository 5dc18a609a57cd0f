/*
 * Holds user-defined values for one PurchaseProcess. PurchaseProcessID is a plain int, so each row
 * must name a purchase process.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class UserDefInfosPurchaseProcess:IEntity
    {
        public UserDefInfosPurchaseProcess()
        {
        }

        [Key]
        public int UserDefInfosPurchaseProcessID { get; set; }
        public int PurchaseProcessID { get; set; }

        public virtual PurchaseProcess PurchaseProcess { get; set; }
    }
}
