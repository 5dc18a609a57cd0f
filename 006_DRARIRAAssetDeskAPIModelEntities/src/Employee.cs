/*
 * Represents a person with contact data, directory account fields and a place in the organization.
 * Eight nullable IDs each pair with an optional navigation of the same stem: Budget, Building,
 * CostCenter, Department, Floor, Location, Room and ServiceType. Nine collections hold related
 * rows, and the constructor starts each one empty. All text fields, and every date except
 * LastUpdate, are nullable; LastUpdate, IsCreateEmployeeInTree and IsSystem are not.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class Employee : IEntity
    {
        public Employee()
        {
            // Every collection gets an empty HashSet, so a new employee can take related rows at
            // once. The public setters still let any caller replace a whole set.
            Complaints = new HashSet<Complaint>();
            ContractMobiles = new HashSet<ContractMobile>();
            DeviceMDLogGroups = new HashSet<DeviceMDLogGroup>();
            PurchaseOffers = new HashSet<PurchaseOffer>();
            PurchaseOrders = new HashSet<PurchaseOrder>();
            PurchaserGroupEmployees = new HashSet<PurchaserGroupEmployee>();
            SWLicensess = new HashSet<SWLicenses>();
            UserAdmins = new HashSet<UserAdmin>();
            UserDefInfosEmployees = new HashSet<UserDefInfosEmployee>();
        }

        [Key]
        public int EmployeeID { get; set; }
        public int? CostCenterID { get; set; }
        /// <summary>
        /// BudgetID is a long, while the other seven IDs here are int.
        /// </summary>
        public long? BudgetID { get; set; }
        public int? RoomID { get; set; }
        public int? DepartmentID { get; set; }
        public int? FloorID { get; set; }
        public int? BuildingID { get; set; }
        public int? LocationID { get; set; }
        public int? ServiceTypeID { get; set; }
        public string? Name { get; set; }
        public string? Prename { get; set; }
        public string? UserName { get; set; }
        public string? Company { get; set; }
        public string? Phone { get; set; }
        public string? Fax { get; set; }
        public string? Mobile { get; set; }
        public string? Email { get; set; }
        public string? Remark { get; set; }
        public DateTime? DateIn { get; set; }
        public DateTime? DateOut { get; set; }
        public string? Personalnumber { get; set; }
        public bool? SuperPurchaser { get; set; }
        public string? Notice { get; set; }
        /// <summary>
        /// A raw byte array held directly on the employee, with no link to the EmailSignature
        /// entity type of the same name.
        /// </summary>
        public byte[]? EmailSignature { get; set; }
        /// <summary>
        /// Non-nullable, so a new employee starts with false here.
        /// </summary>
        public bool IsCreateEmployeeInTree { get; set; }
        public string? ADguid { get; set; }
        public string? ADDomain { get; set; }
        public bool? IsADDeactivated { get; set; }
        public DateTime? LastUpdateADL { get; set; }
        public string? ProxyPassword { get; set; }
        public int? PostBoxSize { get; set; }
        public string? Token { get; set; }
        public string? PIN { get; set; }
        /// <summary>
        /// Six nullable flags that this class gives no further meaning; null, true and false are
        /// distinct states for each.
        /// </summary>
        public bool? Option1 { get; set; }
        public bool? Option2 { get; set; }
        public bool? Option3 { get; set; }
        public bool? Option4 { get; set; }
        public bool? Option5 { get; set; }
        public bool? Option6 { get; set; }
        /// <summary>
        /// Non-nullable, while LastUpdateADL above is nullable; an unset LastUpdate reads as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime LastUpdate { get; set; }
        public string? LastUpdateUser { get; set; }
        public string? LastUpdateLogOnUser { get; set; }
        public bool IsSystem { get; set; }

        public virtual Budget? Budget { get; set; }
        public virtual Building? Building { get; set; }
        public virtual CostCenter? CostCenter { get; set; }
        public virtual Department? Department { get; set; }
        public virtual Floor? Floor { get; set; }
        public virtual Location? Location { get; set; }
        public virtual Room? Room { get; set; }
        public virtual ServiceType? ServiceType { get; set; }

        public virtual ICollection<Complaint> Complaints { get; set; }
        public virtual ICollection<ContractMobile> ContractMobiles { get; set; }
        public virtual ICollection<DeviceMDLogGroup> DeviceMDLogGroups { get; set; }
        public virtual ICollection<PurchaseOffer> PurchaseOffers { get; set; }
        public virtual ICollection<PurchaseOrder> PurchaseOrders { get; set; }
        public virtual ICollection<PurchaserGroupEmployee> PurchaserGroupEmployees { get; set; }
        /// <summary>
        /// Named SWLicensess, one s more than its element type SWLicenses.
        /// </summary>
        public virtual ICollection<SWLicenses> SWLicensess { get; set; }
        public virtual ICollection<UserAdmin> UserAdmins { get; set; }
        public virtual ICollection<UserDefInfosEmployee> UserDefInfosEmployees { get; set; }
    }
}
