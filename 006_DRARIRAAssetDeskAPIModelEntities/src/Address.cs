/*
 * Holds one address with type, active and preferred flags, postal and contact fields, an optional
 * country and audit fields, plus collections of purchase offers and orders. The constructor gives
 * both collections empty HashSets so a new address can collect them at once.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class Address : IEntity
    {
        public Address()
        {
            PurchaseOffers = new HashSet<PurchaseOffer>();
            PurchaseOrders = new HashSet<PurchaseOrder>();
        }

        [Key]
        public int AddressID { get; set; }

        public int AddressType { get; set; }

        public bool IsActive { get; set; }

        public bool IsPreferred { get; set; }

        /// <summary>
        /// The owner is given by a type number plus a nullable ID with no navigation, so resolving
        /// it needs code that knows the type numbers; a null ID leaves the address unattached.
        /// </summary>
        public int ConnectedNodeType { get; set; }

        public int? ConnectedNodeID { get; set; }

        public int? CountryID { get; set; }

        public string CompanyName { get; set; }

        public string AdditionalAddressInfo { get; set; }

        public string Street { get; set; }

        public string ZipCode { get; set; }

        public string City { get; set; }

        public string Postbox { get; set; }

        public string ContactPerson { get; set; }

        public string Phone { get; set; }

        public string Mobile { get; set; }

        public string Fax { get; set; }

        public string EMail { get; set; }

        public DateTime LastUpdate { get; set; }

        public string LastUpdateUser { get; set; }

        public string LastUpdateLogOnUser { get; set; }

        public string AdditionalAddressInfo2 { get; set; }

        public virtual Country Country { get; set; }

        public virtual ICollection<PurchaseOffer> PurchaseOffers { get; set; }

        public virtual ICollection<PurchaseOrder> PurchaseOrders { get; set; }
    }
}
