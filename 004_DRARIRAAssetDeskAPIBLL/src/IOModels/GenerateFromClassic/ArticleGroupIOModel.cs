/*
 * Article group record: a name, optional budget cost type and group type keys, a revenue account,
 * a system entry flag, and four nullable delivery defaults.
 */
using System;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
public class ArticleGroupIOModel
{
    public int ArticleGroupID { get; set; }
    public string ArticleGroupName { get; set; } = string.Empty;
    public long? BudgetCostTypeID { get; set; }
    public int? ArticleGroupTypeID { get; set; }
    public string RevenueAccount { get; set; } = string.Empty;
    public bool? SystemEntry { get; set; } = false;
    /// <summary>
    /// All delivery defaults are nullable ints, so unset means null rather than 0. SystemEntry
    /// starts as false.
    /// </summary>
    public int? DeliveryCreateAs { get; set; }
    public int? DeliveryObjectTypeID { get; set; }
    public int? DeliveryCostCenterID { get; set; }
    public int? DeliveryComponentRefID { get; set; }
    public DateTime LastUpdate { get; set; }
    public string LastUpdateUser { get; set; } = string.Empty;
    public string LastUpdateLogOnUser { get; set; } = string.Empty;
}
