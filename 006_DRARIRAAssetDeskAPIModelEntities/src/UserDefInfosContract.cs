/*
 * Holds user-defined values for one Contract. ContractID is a plain int, so each row must name a
 * contract.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public partial class UserDefInfosContract:IEntity
    {
        public UserDefInfosContract()
        {
        }

        [Key]
        public int UserDefInfosContractID { get; set; }
        public int ContractID { get; set; }

        public virtual Contract Contract { get; set; }
    }
}
