/*
 * Pairs two article IDs, ArticleID and ArticleAssignedID, with audit fields. Nothing here stops
 * both from holding the same value.
 */
using System;

namespace DRARIRA.AssetDesk.API.BLL.IOModels.GenerateFromClassic;
public class ArticleBOMIOModel
{
    public int ArticleBOMID { get; set; }
    public int ArticleID { get; set; }
    public int ArticleAssignedID { get; set; }
    public DateTime LastUpdate { get; set; }
    public string LastUpdateUser { get; set; } = string.Empty;
    public string LastUpdateLogOnUser { get; set; } = string.Empty;
}
