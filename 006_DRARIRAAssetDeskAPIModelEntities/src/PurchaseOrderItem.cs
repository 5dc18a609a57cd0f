/*
 * Models one line of a purchase order: its order and optional source offer, the required article
 * plus copied article text, ordered and delivered quantities, several prices and tax, and delivery
 * settings that include an optional cost center. Delivered-item records attach through a
 * collection the constructor starts empty.
 */
namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    using DRARIRA.AssetDesk.API.Core.Models;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    
    public class PurchaseOrderItem : IEntity
    {
        public PurchaseOrderItem()
        {
            this.PurchaseOrderItemDelivereds = new HashSet<PurchaseOrderItemDelivered>();
        }
    
        [Key]
        public int PurchaseOrderItemID { get; set; }
        public int PurchaseOrderID { get; set; }
        /// <summary>
        /// PurchaseOfferID is optional, so an order line can exist without an offer. When it is
        /// set, the line refers to a PurchaseOffer whose PurchaseOrderItems collection is the
        /// reverse side.
        /// </summary>
        public Nullable<int> PurchaseOfferID { get; set; }
        public Nullable<int> PositionNumber { get; set; }
        public int ArticleID { get; set; }
        public string ArticleName { get; set; }
        public string ArticleDescription { get; set; }
        public string ManuPartNumber { get; set; }
        public Nullable<int> SWCatalogID { get; set; }
        public string OrderText { get; set; }
        /// <summary>
        /// OrderSize and DeliverySize are nullable doubles, so an open quantity (10 ordered, 4
        /// delivered, 6 open) can only be computed after both nulls are handled. UnitPrice,
        /// PurchasePrice and PriceDeliverer are decimal and need an explicit cast before they can
        /// be mixed with these quantities.
        /// </summary>
        public Nullable<double> OrderSize { get; set; }
        public Nullable<double> DeliverySize { get; set; }
        public string ArticleUnitText { get; set; }
        public Nullable<decimal> UnitPrice { get; set; }
        public Nullable<decimal> PurchasePrice { get; set; }
        public Nullable<double> Tax { get; set; }
        public string ArticleNoExt { get; set; }
        public string ArticleGroup { get; set; }
        public string InvestmentNo { get; set; }
        public Nullable<decimal> PriceDeliverer { get; set; }
        public Nullable<int> PriceQuantityDeliverer { get; set; }
        public Nullable<bool> IsPriceQuantityPUDeliverer { get; set; }
        public Nullable<int> DeliveryCreateAs { get; set; }
        public Nullable<int> DeliveryObjectTypeID { get; set; }
        public Nullable<int> DeliveryCostCenterID { get; set; }
        public Nullable<int> DeliveryComponentRefID { get; set; }
        public System.DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }
    
        public virtual Article Article { get; set; }
        public virtual CostCenter CostCenter { get; set; }
        public virtual PurchaseOffer PurchaseOffer { get; set; }
        public virtual PurchaseOrder PurchaseOrder { get; set; }
        public virtual SWCatalog SWCatalog { get; set; }
        public virtual ICollection<PurchaseOrderItemDelivered> PurchaseOrderItemDelivereds { get; set; }
    }
}
