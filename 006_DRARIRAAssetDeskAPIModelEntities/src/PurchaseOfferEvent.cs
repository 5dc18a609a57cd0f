/*
 * Records one event in a purchase offer's history. It links the offer to a text entry through
 * PurchaseOfferEventTextID and carries a sequence number, the acting user, the event date and an
 * optional RefType/RefID pair.
 */
namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    using DRARIRA.AssetDesk.API.Core.Models;
    using System;
    using System.ComponentModel.DataAnnotations;
    
    public class PurchaseOfferEvent : IEntity
    {
        [Key]
        public int PurchaseOfferEventID { get; set; }
        public int PurchaseOfferID { get; set; }
        public int PurchaseOfferEventTextID { get; set; }
        /// <summary>
        /// SequenceNo and EventDate are non-nullable, so an unset instance carries 0 and
        /// DateTime.MinValue rather than null.
        /// </summary>
        public int SequenceNo { get; set; }
        public string OfferEventUser { get; set; }
        public Nullable<int> RefType { get; set; }
        public Nullable<int> RefID { get; set; }
        public System.DateTime EventDate { get; set; }
        public System.DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }
    
        public virtual PurchaseOffer PurchaseOffer { get; set; }
        public virtual PurchaseOfferEventText PurchaseOfferEventText { get; set; }
    }
}
