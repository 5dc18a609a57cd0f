/*
 * Holds one price list row: an integer key, a number and name, an optional validity window, audit
 * fields, and three child collections. The constructor fills each collection with an empty set, so
 * a new instance can be populated without null checks.
 */
namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    using DRARIRA.AssetDesk.API.Core.Models;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    
    public class PriceList : IEntity
    {
        public PriceList()
        {
            this.CommercialDevDatas = new HashSet<CommercialDevData>();
            this.ObjectBookTemps = new HashSet<ObjectBookTemp>();
            // PriceListItem does not override Equals, so this set compares by reference. Adding
            // the same instance twice keeps one entry, while two separate objects with the same
            // key both stay.
            this.PriceListItems = new HashSet<PriceListItem>();
        }
    
        [Key]
        public int PriceListID { get; set; }
        public string PriceListNumber { get; set; }
        public string PriceListName { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// ValidFrom and ValidTo are each nullable, and nothing in this class checks that ValidFrom
        /// comes before ValidTo.
        /// </summary>
        public Nullable<System.DateTime> ValidFrom { get; set; }
        public Nullable<System.DateTime> ValidTo { get; set; }
        public Nullable<System.DateTime> CreateDate { get; set; }
        public string CreateUser { get; set; }
        public System.DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }
    
        public virtual ICollection<CommercialDevData> CommercialDevDatas { get; set; }
        public virtual ICollection<ObjectBookTemp> ObjectBookTemps { get; set; }
        public virtual ICollection<PriceListItem> PriceListItems { get; set; }
    }
}
