/*
 * Describes one line of a price list, tied to its parent by PriceListID and to a service type by
 * ServiceTypeID, with an optional unit price, tax rate and markup.
 */
namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    using DRARIRA.AssetDesk.API.Core.Models;
    using System;
    using System.ComponentModel.DataAnnotations;
    
    public class PriceListItem : IEntity
    {
        [Key]
        public int PriceListItemID { get; set; }
        public int PriceListID { get; set; }
        public int ServiceTypeID { get; set; }
        public string PriceListItemNumber { get; set; }
        public string PriceListItemName { get; set; }
        /// <summary>
        /// CalcType is a plain int with no enum here, and it is 0 when never set.
        /// </summary>
        public int CalcType { get; set; }
        /// <summary>
        /// UnitPriceValue and TotalPriceMarkup are decimal but TaxRate is double. Combining them
        /// needs an explicit cast such as (decimal)TaxRate.Value, because C# has no implicit
        /// conversion between double and decimal.
        /// </summary>
        public Nullable<decimal> UnitPriceValue { get; set; }
        public Nullable<double> TaxRate { get; set; }
        public Nullable<decimal> TotalPriceMarkup { get; set; }
        public System.DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }
    
        public virtual PriceList PriceList { get; set; }
        public virtual ServiceType ServiceType { get; set; }
    }
}
