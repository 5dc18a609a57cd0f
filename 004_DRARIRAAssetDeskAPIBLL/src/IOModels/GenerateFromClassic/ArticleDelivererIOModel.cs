/*
 * Links a vendor to an article with the vendor's article number, an optional price, price quantity
 * and currency, and two flags.
 */
using System;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
public class ArticleDelivererIOModel
{
    public int ArticleDelivererID { get; set; }
    public int VendorID { get; set; }
    public int ArticleID { get; set; }
    public string ArticleNo { get; set; } = string.Empty;
    /// <summary>
    /// Price and PriceQuantity are separate nullable values; no unit price is derived from them
    /// here.
    /// </summary>
    public int? PriceQuantity { get; set; }
    public decimal? Price { get; set; }
    public string Currency { get; set; } = string.Empty;
    public bool? IsPreferredVendor { get; set; } = false;
    public bool? IsPriceQuantityPU { get; set; } = false;
    public DateTime LastUpdate { get; set; }
    public string LastUpdateUser { get; set; } = string.Empty;
    public string LastUpdateLogOnUser { get; set; } = string.Empty;
}
