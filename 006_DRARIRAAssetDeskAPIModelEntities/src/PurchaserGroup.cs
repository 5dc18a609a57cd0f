/*
 * Defines a purchaser group with short and long names, a description and audit fields. It has
 * three link collections (articles, article groups and employees), which the constructor starts as
 * empty sets.
 */
namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    using DRARIRA.AssetDesk.API.Core.Models;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    
    public class PurchaserGroup : IEntity
    {
        public PurchaserGroup()
        {
            // Each link row is its own entity with its own key, so nothing here stops the same
            // article, article group or employee from being linked twice. The link classes do not
            // override Equals, so these sets compare by reference.
            this.PurchaserGroupArticles = new HashSet<PurchaserGroupArticle>();
            this.PurchaserGroupArticleGroups = new HashSet<PurchaserGroupArticleGroup>();
            this.PurchaserGroupEmployees = new HashSet<PurchaserGroupEmployee>();
        }
    
        [Key]
        public int PurchaserGroupID { get; set; }
        public string ShortName { get; set; }
        public string LongName { get; set; }
        public string Description { get; set; }
        public System.DateTime CreateDate { get; set; }
        public string CreateUser { get; set; }
        public System.DateTime LastUpdate { get; set; }
        public string LastUpdateUser { get; set; }
        public string LastUpdateLogOnUser { get; set; }
    
        public virtual ICollection<PurchaserGroupArticle> PurchaserGroupArticles { get; set; }
        public virtual ICollection<PurchaserGroupArticleGroup> PurchaserGroupArticleGroups { get; set; }
        public virtual ICollection<PurchaserGroupEmployee> PurchaserGroupEmployees { get; set; }
    }
}
