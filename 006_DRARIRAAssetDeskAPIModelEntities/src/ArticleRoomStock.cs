/*
 * Holds one link between an Article and a Room under its own key, with an IsStandard flag and
 * navigation properties for both ends.
 */
using DRARIRA.AssetDesk.API.Core.Models;

using System.ComponentModel.DataAnnotations.Schema;

namespace DRARIRA.AssetDesk.API.Model.Entities.GenerateFromClassic
{
    public class ArticleRoomStock : IEntity
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ArticleRoomStock"/> class.
        /// </summary>
        public ArticleRoomStock()
        {
        }

        [System.ComponentModel.DataAnnotations.Key]
        public int ArticleRoomStockID { get; set; }

        /// <summary>
        /// ArticleID and RoomID are plain ints, so neither can be null; on a new instance they read
        /// 0.
        /// </summary>
        public int ArticleID { get; set; }

        public int RoomID { get; set; }

        public bool IsStandard { get; set; }

        public virtual Article Article { get; set; }

        public virtual Room Room { get; set; }
    }
}
