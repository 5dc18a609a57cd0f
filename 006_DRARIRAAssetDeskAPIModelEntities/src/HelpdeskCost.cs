/*
 * Stores one cost line for a ticket: service date, description, cost center text, unit cost,
 * amount and total. Optional device, host and employee references are held as plain values, with
 * no navigation properties.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class HelpdeskCost : IEntity
    {
        public HelpdeskCost()
        {
        }

        [Key]
        public int HelpdeskCostID { get; set; }
        public DateTime DateService { get; set; }
        public long TicketNumber { get; set; }
        public string? Description { get; set; }
        public string? CostCenter { get; set; }
        public int? CompanyCodeID { get; set; }
        public string? Note { get; set; }
        public decimal UnitCost { get; set; }
        public decimal Amount { get; set; }
        /// <summary>
        /// No member derives TotalCost: with UnitCost 12.50 and Amount 3 set, TotalCost stays 0
        /// until it is assigned.
        /// </summary>
        public decimal TotalCost { get; set; }
        public int? DeviceID { get; set; }
        public string? DomainName { get; set; }
        public string? HostName { get; set; }
        public int Status { get; set; }
        public DateTime CreateDate { get; set; }
        /// <summary>
        /// An int, not a bool, with DateDeleted as a separate nullable date.
        /// </summary>
        public int IsDeleted { get; set; }
        public DateTime? DateProcessed { get; set; }
        public int? EmployeeID { get; set; }
        public string? ProcessRemark { get; set; }
        public DateTime? DateDeleted { get; set; }
    }
}
