/*
 * Flat employee record: optional keys for cost center, budget and each placement level, name and
 * contact texts, directory fields, optional flags and change stamps. Most strings start empty and
 * the bool? flags start false, so unset values read as empty or false rather than null.
 */
namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic
{
    public class EmployeeIOModel
    {
        public int EmployeeID { get; set; }
        /// <summary>
        /// Every link key here is nullable; BudgetID is a long while the other keys are ints.
        /// </summary>
        public int? CostCenterID { get; set; }
        public long? BudgetID { get; set; }
        public int? RoomID { get; set; }
        public int? DepartmentID { get; set; }
        public int? FloorID { get; set; }
        public int? BuildingID { get; set; }
        public int? LocationID { get; set; }
        public int? ServiceTypeID { get; set; }
        public string Name { get; set; } = string.Empty;
        public string Prename { get; set; } = string.Empty;
        public string UserName { get; set; } = string.Empty;
        public string Company { get; set; } = string.Empty;
        public string Phone { get; set; } = string.Empty;
        public string Fax { get; set; } = string.Empty;
        public string Mobile { get; set; } = string.Empty;
        public string Email { get; set; } = string.Empty;
        public DateTime? DateIn { get; set; }
        public DateTime? DateOut { get; set; }
        public string Remark { get; set; } = string.Empty;
        public string Personalnumber { get; set; } = string.Empty;
        public bool? SuperPurchaser { get; set; } = false;
        public string Notice { get; set; } = string.Empty;
        public byte[]? EmailSignature { get; set; }
        /// <summary>
        /// ADguid is stored as a string, so no format is checked here; it starts empty.
        /// </summary>
        public string ADguid { get; set; } = string.Empty;
        public string ADDomain { get; set; } = string.Empty;
        public bool? IsADDeactivated { get; set; } = false;
        /// <summary>
        /// A plain bool starting false, as is IsSystem at the end.
        /// </summary>
        public bool IsCreateEmployeeInTree { get; set; }
        public string ProxyPassword { get; set; } = string.Empty;
        public string Token { get; set; } = string.Empty;
        public string PIN { get; set; } = string.Empty;
        /// <summary>
        /// Has no initializer, so unlike the strings around it this starts null.
        /// </summary>
        public string StoreMovementReason { get; set; }
        public DateTime? LastUpdateADL { get; set; }
        public int? PostBoxSize { get; set; }
        /// <summary>
        /// Option1 to Option6 are bool? flags, each starting false; null appears only when
        /// assigned.
        /// </summary>
        public bool? Option1 { get; set; } = false;
        public bool? Option2 { get; set; } = false;
        public bool? Option3 { get; set; } = false;
        public bool? Option4 { get; set; } = false;
        public bool? Option5 { get; set; } = false;
        public bool? Option6 { get; set; } = false;
        /// <summary>
        /// Not nullable, so an unset value reads DateTime.MinValue.
        /// </summary>
        public DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; } = string.Empty;
        public string LastUpdateLogOnUser { get; set; } = string.Empty;
        public bool IsSystem { get; set; }

    }
}
