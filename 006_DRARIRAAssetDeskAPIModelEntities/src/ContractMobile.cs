/*
 * Stores one mobile card under a contract: card and phone numbers, tariff, provider, the PIN and
 * PUK codes as strings, and an optional employee.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class ContractMobile : IEntity
    {
        [Key]
        public int ContractMobileID { get; set; }
        public int ContractID { get; set; }
        /// <summary>
        /// Nullable, so a card need not belong to an employee; the Employee navigation is then
        /// null. The card always carries a ContractID, because that field is a non-nullable int.
        /// </summary>
        public int? EmployeeID { get; set; }
        public string CardNo { get; set; }
        public string MobileNo { get; set; }
        public string Tariff { get; set; }
        public string Provider { get; set; }
        public string ContractType { get; set; }
        public string PIN { get; set; }
        public string PUK { get; set; }
        public string PIN2 { get; set; }
        public string PUK2 { get; set; }
        public string ApplicationArea { get; set; }
        public string MasterCard { get; set; }
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogonUser { get; set; }

        public virtual Contract Contract { get; set; }
        public virtual Employee Employee { get; set; }
    }
}
