/*
 * Links an article to an assigned article by two plain int IDs, with audit fields; there are no
 * navigations, and nothing here stops both IDs from being equal.
 */
using DRARIRA.AssetDesk.API.Core.Models;
using System.ComponentModel.DataAnnotations;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class ArticleBOM : IEntity
    {
        public ArticleBOM()
        {
        }

        [Key]
        public int ArticleBOMID { get; set; }

        public int ArticleID { get; set; }

        public int ArticleAssignedID { get; set; }

        public DateTime LastUpdate { get; set; }

        public string LastUpdateUser { get; set; }

        public string LastUpdateLogOnUser { get; set; }
    }
}
