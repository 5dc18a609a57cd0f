/*
 * Holds one event text that purchase offer events point to, with an integer event type, an
 * optional culture code and an IsSystem flag. The constructor starts the back-collection of events
 * as an empty set.
 */
namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    using DRARIRA.AssetDesk.API.Core.Models;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    
    public class PurchaseOfferEventText : IEntity
    {
        public PurchaseOfferEventText()
        {
            this.PurchaseOfferEvents = new HashSet<PurchaseOfferEvent>();
        }
    
        [Key]
        public int PurchaseOfferEventTextID { get; set; }
        public int OfferEventType { get; set; }
        public string OfferEventText { get; set; }
        /// <summary>
        /// A null CultureCodeID leaves the text with no culture code, and CultureCode is then null
        /// as well.
        /// </summary>
        public Nullable<int> CultureCodeID { get; set; }
        public bool IsSystem { get; set; }
        public System.DateTime LastUpdate { get; set; }
    
        public virtual CultureCode CultureCode { get; set; }
        public virtual ICollection<PurchaseOfferEvent> PurchaseOfferEvents { get; set; }
    }
}
