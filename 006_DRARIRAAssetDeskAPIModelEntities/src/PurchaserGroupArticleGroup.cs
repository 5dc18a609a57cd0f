/*
 * Links one article group to one purchaser group through required int IDs. The row has its own key
 * and audit fields and navigation properties to both ends.
 */
namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    using DRARIRA.AssetDesk.API.Core.Models;
    using System;
    using System.ComponentModel.DataAnnotations;
    
    public class PurchaserGroupArticleGroup : IEntity
    {
        [Key]
        public int PurchaserGroupArticleGroupID { get; set; }
        public int PurchaserGroupID { get; set; }
        public int ArticleGroupID { get; set; }
        public System.DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }
    
        public virtual ArticleGroup ArticleGroup { get; set; }
        public virtual PurchaserGroup PurchaserGroup { get; set; }
    }
}
