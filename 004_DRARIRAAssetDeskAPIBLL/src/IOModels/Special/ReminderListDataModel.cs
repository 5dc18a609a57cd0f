/*
 * Flat row for a reminder list, combining the reminder's own fields such as type, subtype, reason,
 * dates and read state with contract, partner, device and employee details that are all nullable,
 * so a row may carry only some of them.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.Special
{
    public class ReminderListDataModel
    {
        public int ReminderID { get; set; }

        public int ReminderType { get; set; }

        public int ReminderSubtype { get; set; }

        public string PartnerName { get; set; } = null!;

        public string Reason { get; set; } = null!;

        public string Remark { get; set; } = null!;

        public string Description { get; set; } = null!;

        /// <summary>
        /// ExpDate, RemindDate and IsRead are nullable, so a missing value stays null rather than
        /// reading DateTime.MinValue or false.
        /// </summary>
        public DateTime? ExpDate { get; set; }

        public DateTime? RemindDate { get; set; }

        public bool? IsRead { get; set; }

        public int? RefID { get; set; }

        /// <summary>
        /// Declared nullable yet initialised with null!, which leaves these strings null by
        /// default, just as a plain default would.
        /// </summary>
        public string? ContractNo { get; set; } = null!;

        public string? ResponsibleEmployee { get; set; } = null!;

        public DateTime? ValidFrom { get; set; }

        public DateTime? ValidTo { get; set; }

        public string? Contract_ContractDuration { get; set; } = null!;

        public int? ContractGroupID { get; set; }

        public string? ContractGroupName { get; set; } = null!;

        public string? ContentDescription { get; set; } = null!;

        public string? ReferenceNo { get; set; } = null!;

        public string? Hostname { get; set; }

        public DateTime? PurchaseDate { get; set; }

        public string? Debitor { get; set; } = null!;
        public string? Vendor { get; set; } = null!;

        public string? Employee { get; set; } = null!;
    }
}
