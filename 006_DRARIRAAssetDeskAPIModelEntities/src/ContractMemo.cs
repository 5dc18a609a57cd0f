/*
 * Holds one titled note for a contract, linked by ContractID and the Contract navigation, with the
 * usual last-update audit fields.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class ContractMemo : IEntity
    {
        [Key]
        public int ContractMemoID { get; set; }
        public int ContractID { get; set; }
        public string Title { get; set; }
        public string Notice { get; set; }
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }

        public virtual Contract Contract { get; set; }
    }
}
