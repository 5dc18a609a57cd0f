/*
 * Groups articles under a name with a revenue account, a system flag, an optional budget cost type
 * and delivery defaults. The constructor starts its articles, asset numbers and purchaser-group
 * links as empty HashSets so a new group can collect them without null checks.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class ArticleGroup : IEntity
    {
        public ArticleGroup()
        {
            Articles = new HashSet<Article>();
            AssetNumbers = new HashSet<AssetNumber>();
            PurchaserGroupArticleGroups = new HashSet<PurchaserGroupArticleGroup>();
        }

        [Key]
        public int ArticleGroupID { get; set; }

        /// <summary>
        /// Nullable long, so a group can have no budget cost type.
        /// </summary>
        public long? BudgetCostTypeID { get; set; }

        public int? ArticleGroupTypeID { get; set; }

        public string ArticleGroupName { get; set; }

        public string RevenueAccount { get; set; }

        public bool? SystemEntry { get; set; }

        /// <summary>
        /// The same four nullable delivery fields as on Article.
        /// </summary>
        public int? DeliveryCreateAs { get; set; }

        public int? DeliveryObjectTypeID { get; set; }

        public int? DeliveryCostCenterID { get; set; }

        public int? DeliveryComponentRefID { get; set; }

        public DateTime LastUpdate { get; set; }

        public string LastUpdateUser { get; set; }

        public string LastUpdateLogOnUser { get; set; }

        public virtual BudgetCostType BudgetCostType { get; set; }

        public virtual ICollection<Article> Articles { get; set; }

        public virtual ICollection<AssetNumber> AssetNumbers { get; set; }

        public virtual ICollection<PurchaserGroupArticleGroup> PurchaserGroupArticleGroups { get; set; }
    }
}
