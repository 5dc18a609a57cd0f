/*
 * Stores one reminder entry for a contract, keyed by ContractAppointmentID and tied to its
 * contract through ContractID and the Contract navigation.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class ContractAppointment : IEntity
    {
        [Key]
        public int ContractAppointmentID { get; set; }
        public int ContractID { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public DateTime RemindDate { get; set; }
        /// <summary>
        /// These nullable bools have three states, so readers must handle null separately from
        /// false.
        /// </summary>
        public bool? AutoExtend { get; set; }
        public bool? Personalized { get; set; }
        public string EmailAddresses { get; set; }
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }

        public virtual Contract Contract { get; set; }
    }
}
