/*
 * Holds a country key and name. The constructor seeds four inverse collections empty: addresses,
 * company codes, purchase offer vendors and vendors. Only LastUpdate is stored for auditing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using DRARIRA.AssetDesk.API.Core.Models;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class Country : IEntity
    {
        public Country()
        {
            // The property is named Addresss, so any code or mapping that refers to it by name
            // must use that exact spelling.
            Addresss = new HashSet<Address>();
            CompanyCodes = new HashSet<CompanyCode>();
            PurchaseOfferVendors = new HashSet<PurchaseOfferVendor>();
            Vendors = new HashSet<Vendor>();
        }

        [Key]
        public int CountryID { get; set; }
        public string CountryKey { get; set; }
        public string CountryName { get; set; }
        public DateTime LastUpdate { get; set; }

        public virtual ICollection<Address> Addresss { get; set; }
        public virtual ICollection<CompanyCode> CompanyCodes { get; set; }
        public virtual ICollection<PurchaseOfferVendor> PurchaseOfferVendors { get; set; }
        public virtual ICollection<Vendor> Vendors { get; set; }
    }
}
