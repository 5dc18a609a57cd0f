/*
 * Sale price rule for an article group type and an optional article, with a calc type, a start
 * count, a markup and costs.
 */
using System;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
public class ArticleSalePriceIOModel
{
    public int ArticleSalePriceID { get; set; }
    public int ArticleGroupTypeID { get; set; }
    public int? ArticleID { get; set; }
    public int? CalcType { get; set; }
    public int? CountFrom { get; set; }
    /// <summary>
    /// PercentMarkup is double and Costs is decimal, so combining them needs an explicit
    /// conversion.
    /// </summary>
    public double? PercentMarkup { get; set; }
    public decimal? Costs { get; set; }
    public DateTime LastUpdate { get; set; }
    public string LastUpdateUser { get; set; } = string.Empty;
    public string LastUpdateLogOnUser { get; set; } = string.Empty;
}
