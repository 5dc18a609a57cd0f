/*
 * Article master record with no behaviour. It holds group and optional catalog keys, numbering,
 * descriptive strings, stock levels, a tax key, capability flags and delivery defaults, ending
 * with the audit trio.
 */
using System;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
public class ArticleIOModel
{
    public int ArticleID { get; set; }
    public int ArticleGroupID { get; set; }
    public int? SWCatalogID { get; set; }
    public string ArticleNo { get; set; } = string.Empty;
    public string ManuPartNumber { get; set; } = string.Empty;
    public string ArticleName { get; set; } = string.Empty;
    public string Description { get; set; } = string.Empty;
    public string Comment { get; set; } = string.Empty;
    public string Manufacturer { get; set; } = string.Empty;
    public bool ArtNoByGenerator { get; set; }
    public int? UnitID { get; set; }
    /// <summary>
    /// Stock quantities are double, so fractional amounts fit, for example a MinStockLevel of 2.5.
    /// Null means no value rather than 0.
    /// </summary>
    public double? MinStockLevel { get; set; }
    public double? NominalStock { get; set; }
    public double? OrderSize { get; set; }
    /// <summary>
    /// Nullable flags start false rather than null. ArtNoByGenerator and IsTempSaleArticle are
    /// plain bool and can never be null.
    /// </summary>
    public bool? InformMinStockFallBelow { get; set; } = false;
    public bool? IsDummy { get; set; } = false;
    public bool IsTempSaleArticle { get; set; }
    public int? TaxKey { get; set; }
    public bool? IsCanOrder { get; set; } = false;
    public bool? IsSaleable { get; set; } = false;
    public bool? IsStockable { get; set; } = false;
    public bool? IsDiscountable { get; set; } = false;
    public bool? IsStorableInEveryStock { get; set; } = false;
    public bool? IsCanOrderedAtEveryDeliverer { get; set; } = false;
    public bool? IsDeactivated { get; set; } = false;
    /// <summary>
    /// These four delivery fields match the same-named ones on ArticleGroupIOModel in name and
    /// type.
    /// </summary>
    public int? DeliveryCreateAs { get; set; }
    public int? DeliveryObjectTypeID { get; set; }
    public int? DeliveryCostCenterID { get; set; }
    public int? DeliveryComponentRefID { get; set; }
    public DateTime LastUpdate { get; set; }
    public string LastUpdateUser { get; set; } = string.Empty;
    public string LastUpdateLogOnUser { get; set; } = string.Empty;
}
