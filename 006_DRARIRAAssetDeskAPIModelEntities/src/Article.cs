/*
 * Holds one stock article: number, names, stock levels, sale and order flags, tax key, delivery
 * defaults and audit fields. It links to a group and, optionally, to a catalog entry and a unit.
 * The constructor creates all nine child collections as empty HashSets, so code can add stock,
 * prices, order items or components to a new article without null checks.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class Article : IEntity
    {
        public Article()
        {
            ArticleRoomStocks = new HashSet<ArticleRoomStock>();
            ArticleSalePrices = new HashSet<ArticleSalePrice>();
            CommercialDevDatas = new HashSet<CommercialDevData>();
            CompStocks = new HashSet<CompStock>();
            DeviceComps = new HashSet<DeviceComp>();
            DeviceForeruns = new HashSet<DeviceForerun>();
            PurchaseOfferItems = new HashSet<PurchaseOfferItem>();
            PurchaseOrderItems = new HashSet<PurchaseOrderItem>();
            PurchaserGroupArticles = new HashSet<PurchaserGroupArticle>();
        }

        [Key]
        public int ArticleID { get; set; }

        /// <summary>
        /// ArticleGroupID is a plain int, so an article always carries a group number, while
        /// SWCatalogID and UnitID are nullable and may be empty.
        /// </summary>
        public int ArticleGroupID { get; set; }

        public int? SWCatalogID { get; set; }

        public int? UnitID { get; set; }

        public string ArticleNo { get; set; }

        /// <summary>
        /// A flag kept beside ArticleNo; this class does not generate the number itself.
        /// </summary>
        public bool ArtNoByGenerator { get; set; }

        public string ManuPartNumber { get; set; }

        public string ArticleName { get; set; }

        /// <summary>
        /// Stock figures are nullable doubles, so "not set" differs from 0 and fractional
        /// quantities fit; nothing here keeps MinStockLevel below NominalStock.
        /// </summary>
        public double? MinStockLevel { get; set; }

        public double? NominalStock { get; set; }

        public double? OrderSize { get; set; }

        public string Description { get; set; }

        public string Comment { get; set; }

        public string Manufacturer { get; set; }

        /// <summary>
        /// Most behaviour flags are bool? with null as a third state; IsTempSaleArticle is plain
        /// bool and defaults to false.
        /// </summary>
        public bool? InformMinStockFallBelow { get; set; }

        public bool? IsDummy { get; set; }

        public bool? IsCanOrder { get; set; }

        public bool? IsSaleable { get; set; }

        public bool? IsStockable { get; set; }

        public bool IsTempSaleArticle { get; set; }

        public bool? IsDiscountable { get; set; }

        public bool? IsStorableInEveryStock { get; set; }

        public bool? IsCanOrderedAtEveryDeliverer { get; set; }

        public int? TaxKey { get; set; }

        public bool? IsDeactivated { get; set; }

        /// <summary>
        /// These four delivery fields are all nullable and match those on ArticleGroup; this class
        /// does not merge them with the group's values.
        /// </summary>
        public int? DeliveryCreateAs { get; set; }

        public int? DeliveryObjectTypeID { get; set; }

        public int? DeliveryCostCenterID { get; set; }

        public int? DeliveryComponentRefID { get; set; }

        public DateTime LastUpdate { get; set; }

        public string LastUpdateUser { get; set; }

        public string LastUpdateLogOnUser { get; set; }

        public virtual ArticleGroup ArticleGroup { get; set; }

        public virtual SWCatalog SWCatalog { get; set; }

        public virtual Unit Unit { get; set; }

        public virtual ICollection<ArticleRoomStock> ArticleRoomStocks { get; set; }

        public virtual ICollection<ArticleSalePrice> ArticleSalePrices { get; set; }

        public virtual ICollection<CommercialDevData> CommercialDevDatas { get; set; }

        public virtual ICollection<CompStock> CompStocks { get; set; }

        public virtual ICollection<DeviceComp> DeviceComps { get; set; }

        public virtual ICollection<DeviceForerun> DeviceForeruns { get; set; }

        public virtual ICollection<PurchaseOfferItem> PurchaseOfferItems { get; set; }

        public virtual ICollection<PurchaseOrderItem> PurchaseOrderItems { get; set; }

        public virtual ICollection<PurchaserGroupArticle> PurchaserGroupArticles { get; set; }
    }
}
