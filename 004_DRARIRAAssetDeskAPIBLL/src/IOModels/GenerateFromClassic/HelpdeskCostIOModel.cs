/*
 * Records one service cost line: date, ticket number, unit cost, amount and total, cost center and
 * host texts, status, and creation, processing and deletion fields.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class HelpdeskCostIOModel
    {
        public int HelpdeskCostID { get; set; }
        public DateTime DateService { get; set; }
        public long TicketNumber { get; set; }
        public int? CompanyCodeID { get; set; }
        /// <summary>
        /// UnitCost, Amount and TotalCost are decimals set independently; nothing here computes
        /// TotalCost, so a UnitCost of 2.50 and an Amount of 4 leave TotalCost at 0 until it is set
        /// to 10.00.
        /// </summary>
        public decimal UnitCost { get; set; }
        public decimal Amount { get; set; }
        public decimal TotalCost { get; set; }
        public string Description { get; set; } = string.Empty;
        public string CostCenter { get; set; } = string.Empty;
        public int? DeviceID { get; set; }
        public string Note { get; set; } = string.Empty;
        public string DomainName { get; set; } = string.Empty;
        public string HostName { get; set; } = string.Empty;
        public int Status { get; set; }
        public string ProcessRemark { get; set; } = string.Empty;
        public DateTime CreateDate { get; set; }
        /// <summary>
        /// IsDeleted is an int, not a bool, and DateDeleted is nullable; nothing here keeps the two
        /// in step.
        /// </summary>
        public int IsDeleted { get; set; }
        public DateTime? DateProcessed { get; set; }
        public int? EmployeeID { get; set; }
        public DateTime? DateDeleted { get; set; }

    }
}
